using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The growth part's jobs (titles, portrait, mounts, ...) against the game-server stand-in (its own process),
/// each played by touch in the start (its own process) from the login chain on; the results are read from the
/// start's screen output and the server's log.
/// </summary>
[Collection("Engine")]
public class GrowthTests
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

    /// <summary>Runs the commands after the login chain with the server; gives the screens and the server's log.</summary>
    static string[] Play(string account, string commands, int screens, out string log)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            output = StartRun.RunUntil(Login(account) + commands, StartRun.CopyData(), server: server);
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
    public void ATitleIsActivatedAndWornTheCostumeSoulIsStrengthenedAndThePortraitShowsTheRole()
    {
        // The Iron Helm is awakened into a Steel Helm; then the bag's title tab opens the title list: the
        // Awakened title (own a Steel Helm) comes first with an Activate button; activating it (TITLE_ACTIVE,
        // checked by the server on the role's equipment) owns it, wearing it (TITLE_SET) marks it worn. The
        // Bladesmith title needs 10 Blade Shards of the 7 held: shown short in red, with no Activate button.
        // The title window's fashion tab opens the fashion window, whose costume soul is strengthened once and
        // refused for too few coins the second time; the head opens the portrait.
        string log;
        string[] screens = Play("grower",
            "click beibao\nframes 30\nclick weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/awakebtn\nframes 30\n" +
            "click qianghua_new_ui_window/icon_equip0\nframes 20\nclick EquipDescrib_ui_window/Btn\nframes 60\nscreen\n" +
            "click EquipDescrib_ui_window/0_path\nframes 60\nscreen\nclick fuben_level_ui_window/btn_back\nframes 20\n" +
            "click fuben_ui_window/back_btn/back_btn\nframes 30\nclick EquipDescrib_ui_window/bgBtn\nframes 20\n" +
            "click qianghua_new_ui_window/btn_awake\nframes 100\n" +
            "click weapon_main_ui_window/step5\nframes 30\nclick title_enter_ui_window/btn_enter\nframes 30\nscreen\n" +
            "click title_main_ui_window/btn_activate\nframes 30\nscreen\n" +
            "click title_main_ui_window/btn_equip\nframes 30\nscreen\nclick title_main_ui_window/btn_hide\nframes 30\n" +
            "click title_main_ui_window/titleItem_5\nframes 10\nscreen\n" +
            "click title_main_ui_window/btn_back\nframes 10\nclick title_enter_ui_window/btn_attr\nframes 20\nscreen\n" +
            "click title_tips_ui_window/closebtn\nframes 10\nclick title_enter_ui_window/step2\nframes 30\nscreen\n" +
            "click clothes_main_ui_window/bottom_frame/ico\nframes 30\nscreen\nclick equip_tips_ui_window/bg_blk\nframes 10\n" +
            "click clothes_main_ui_window/detailBtn\nframes 20\nscreen\nclick attr_tips_ui_window/closebtn\nframes 10\n" +
            "click clothes_main_ui_window/btn_strong_index\nframes 30\nscreen\n" +
            "click clothes_main_ui_window/btn_strong\nframes 60\nscreen\n" +
            "click clothes_main_ui_window/btn_strong\nframes 30\nscreen\n" +
            "click ico_head\nframes 10\nscreen\n",
            14, out log);
        // The awakening's material (icon_equip0, the Iron Ore) opens its details; Btn (text 450) its way to get it: the
        // levels of its CopyId, Woods Edge open, Bandit Camp and its hard level greyed; Woods Edge touched opens the
        // dungeon window at that level.
        string win = Window(screens[1], "EquipDescrib_ui_window");
        Assert.Contains("  button Btn\n  label Label: Get it\n", win);
        Assert.Contains("  label title: [ffffff]Iron Ore\n  button 0_path\n  label label: [26d4df]Bamboo Woods Woods Edge[0eef48] 普通\n" +
            "  button 1_path\n  label label: [a1a1a1]Bamboo Woods Bandit Camp 普通\n  button 2_path\n  label label: [a1a1a1]Bamboo Woods Bandit Camp 精英\n" +
            "  button backBtn\n  button item1\n", win);
        Assert.Equal("", Window(screens[1], "fuben_ui_window"));
        // The awakening's attributes to unlock (a row of attrlabel) under their title (jihuo, text 103030).
        Assert.Contains("  label attrlabel: \n  label jihuo: [a1a1a1][To unlock]\\n\n", Window(screens[1], "qianghua_new_ui_window"));
        Assert.Contains("  label txt_level_title: Woods Edge\n", Window(screens[2], "fuben_level_ui_window"));

        win = Window(screens[3], "title_main_ui_window");
        Assert.Contains("  label label: [ffffff]([05d300]0[ffffff]/6)\n", win);
        Assert.Contains("  label label: Own a Steel Helm\n  label name_tip: Steel Helm\n", win);
        Assert.Contains("  button btn_activate\n", win);

        win = Window(screens[4], "title_main_ui_window");
        Assert.Contains("  label label: [ffffff]([05d300]1[ffffff]/6)\n", win);
        Assert.DoesNotContain("btn_activate", win);
        Assert.Contains("  button btn_equip\n", win);
        Assert.Contains("  label value: 30\n", Window(screens[4], "title_enter_ui_window"));
        Assert.Contains("title: Ann activated 301", log);

        win = Window(screens[5], "title_main_ui_window");
        Assert.DoesNotContain("btn_equip", win);
        Assert.Contains("  label txt_equiped: Worn\n", win);
        Assert.Contains("  label label_cur: Worn\n", win);
        Assert.Contains("title: Ann wears 301", log);
        // btn_hide hides the worn title (TITLE_HIDE).
        Assert.Contains("title: Ann hides the worn title", log);
        Assert.Contains("  label attr_left: Max HP +[05d300]50\n", Window(screens[5], "title_enter_ui_window"));

        // Too few shards: the need in red, nothing to activate; the server was asked nothing for it.
        win = Window(screens[6], "title_main_ui_window");
        Assert.Contains("  label label: Hold 10 Blade Shards\n", win);
        Assert.Contains("  label name: [f6b202]Blade Shard\n  label num: [ff0e0e]7[f6b202]/10\n", win);
        Assert.DoesNotContain("btn_activate", win);
        Assert.DoesNotContain("activate 302", log);
        Assert.DoesNotContain("activated 302", log);
        // The title tab's btn_attr: the worn titles' score and attributes.
        Assert.Contains("  label txt_score: 30\n  label attr_left: Max HP +[05d300]50\n", Window(screens[7], "title_tips_ui_window"));

        // The fashion tab: the profession's starter costume worn, the costumes' combat value (the soul at
        // level 1: its score 50 by the level's 1000/1000).
        win = Window(screens[8], "clothes_main_ui_window");
        Assert.Contains("  label name: Ann Lv.1\n  label value: 50\n  button detailBtn\n  button ico\n  label name: Longnv\n", win);
        Assert.Contains("  button 0_clothesShowItem\n  label name: Longnv\n  label clothes_wear: Worn\n", win);
        // The worn costume's icon opens its tips.
        Assert.Contains("  label label_name: [ffffff]Longnv\n  button closebtn\n  label zdl: 0\n  label labelType: [26d4df]Costume\n",
            Window(screens[9], "equip_tips_ui_window"));
        // The costumes' detailBtn: their attributes (attr_tips_ui_window, text 400025).
        Assert.Contains("  label title_label: [d1ddec]Costume attributes\n", Window(screens[10], "attr_tips_ui_window"));

        // The soul's strengthen tab: level 1, its factor 100 % and the next 120 %, for 300 coins and 2 Iron Ore.
        win = Window(screens[11], "clothes_main_ui_window");
        Assert.Contains("  label lv: LV.1\n", win);
        Assert.Contains("  label num: [f6f5ff]100%\n", win);
        Assert.Contains("  label num: [0de244]120%\n", win);
        Assert.Contains("  label num: 300\n  button money2\n  label name: [cedfe7]Iron Ore\n  label num: [0de244]2[26d4df]/2\n", win);

        // Strengthened (AVATAR_STRENGTH): level 2, the coins and ore gone, the combat value up; the next
        // level's 800 coins shown red.
        win = Window(screens[12], "clothes_main_ui_window");
        Assert.Contains("  label value: 60\n", win);
        Assert.Contains("  label lv: LV.2\n", win);
        Assert.Contains("  label num: [f51414]800\n  button money2\n  label name: [cedfe7]Iron Ore\n  label num: [f51414]0[26d4df]/2\n", win);
        Assert.Contains("  label num_label: 700\n", win);
        Assert.Contains("avatar: Ann strengthened to 2, coins 700", log);

        // Too few coins: the window offers the gold tree and asks the server nothing; the level stays.
        Assert.Equal("", Window(screens[12], "yaoqianshu_ui_window"));
        Assert.Contains("[window] yaoqianshu_ui_window\n", screens[13]);
        Assert.Contains("  label lv: LV.2\n", Window(screens[13], "clothes_main_ui_window"));
        Assert.DoesNotContain("strengthened to 3", log);

        win = Window(screens[14], "myid_ui_window");
        Assert.Contains("  label lv_label: 1\n  label playerNameLabel: Ann\n", win);
        Assert.Contains("  label value: S1\n  label value: Not in a guild\n", win);
    }

    [Fact]
    public void TheWingIsStrengthenedStarByStarUntilItsMaterialRunsShortAndAConstellationStarIsLit()
    {
        // The bag's wing tab (step3) shows the Down Wings at star 1 (0/30 experience) with the next star's
        // Blade Shards (7 held, 3 needed). Each strengthen (AVATAR_STRENGTH, avatar_type 2) takes 3 shards for
        // 15 experience: the first fills half the bar, the second raises the star (life and attack up, the
        // combat value 20 -> 30); the third, with 1 shard left, is refused by the window without asking the server.
        // Hiding the wing and closing the window sends the choice (AVATAR_WING_HIDE); opened again, the window
        // starts from it (the worn order's mark gone).
        string log;
        string[] screens = Play("winger",
            "click beibao\nframes 30\nclick weapon_main_ui_window/step3\nframes 30\n" +
            "click swings_main_ui_window/material_root\nframes 30\nscreen\nclick EquipDescrib_ui_window/Btn\nframes 10\n" +
            "click swings_main_ui_window/btn_strong\nframes 40\nscreen\n" +
            "click swings_main_ui_window/btn_strong\nframes 40\nscreen\n" +
            "click swings_main_ui_window/btn_strong\nframes 10\nscreen\n" +
            "click swings_main_ui_window/hideWing\nframes 5\nclick swings_main_ui_window/back_btn/back_btn\nframes 10\n" +
            "click beibao\nframes 30\nclick weapon_main_ui_window/step3\nframes 30\nscreen\n" +
            "click swings_main_ui_window/back_btn/back_btn\nframes 10\nclick weapon_main_ui_window/back_btn/back_btn\nframes 10\n" +
            "click main_ui_window/btn_shenshou\nframes 30\nscreen\n" +
            "click constellation_main_ui_window/more_btn\nframes 30\nscreen\nclick fujiangbro_tips_ui_window/closebtn\nframes 10\n" +
            "click constellation_main_ui_window/btn_unlock\nframes 300\nscreen\n" +
            "click constellation_main_ui_window/btn_once\nframes 30\nscreen\n" +
            "click money_notenough_ui_window/bg_blk\nframes 10\nclick constellation_main_ui_window/money_add_btn\nframes 30\nscreen\n",
            10, out log);
        string win = Window(screens[1], "swings_main_ui_window");
        Assert.Contains("  label value: 20\n", win);
        Assert.Contains("  button 0_swing_item\n  label txt_avaliable: \n", win);
        Assert.Contains("  label txt_wing_name: [ffffff]Down Wings\n  label txt_order: 1\n  label star_num: fs\n", win);
        Assert.Contains("  label before: Life:  100\n  label after: [0eef48]150\n", win);
        Assert.Contains("  label num: [19d42b]7[48b4f2]/3\n  label value: 0/30\n", win);
        Assert.Contains("  label btn_title: Strengthen\n", win);

        // The material (material_root) opens its details, only shown (EquipDescrib_ui_window): OK closes them.
        win = Window(screens[1], "EquipDescrib_ui_window");
        Assert.Contains("  label EquipName: [4be432]Blade Shard\n", win);
        Assert.Contains("  label equiplabel_num: [f6b202]Owned: [19d42b]7[f6b202]\n", win);
        Assert.Contains("  label Btn: OK\n  button Btn\n", win);
        Assert.DoesNotContain("EquipDescrib_ui_window", screens[2]);

        win = Window(screens[2], "swings_main_ui_window");
        Assert.Contains("  label num: [19d42b]4[48b4f2]/3\n  label value: 15/30\n", win);
        Assert.Contains("wing: Ann at level 1 order 0 exp 15, 4 of 200101 left", log);

        win = Window(screens[3], "swings_main_ui_window");
        Assert.Contains("  label value: 30\n", win);
        Assert.Contains("  label star_num: fsfs\n", win);
        Assert.Contains("  label before: Life:  150\n  label after: [0eef48]200\n", win);
        Assert.Contains("  label num: [f51414]1[48b4f2]/3\n  label value: 0/40\n", win);
        Assert.Contains("wing: Ann at level 2 order 0 exp 0, 1 of 200101 left", log);

        // Too few shards: the tip, the star stays, the server was asked nothing more.
        Assert.Contains("  label txt_info: Not enough materials\n", Window(screens[4], "tips_ui_window"));
        Assert.Contains("  label star_num: fsfs\n", Window(screens[4], "swings_main_ui_window"));
        Assert.DoesNotContain("wing: Ann cannot", log);
        Assert.Equal(2, log.Split("wing: Ann at").Length - 1);

        Assert.Contains("wing: Ann hides the wing", log);
        win = Window(screens[5], "swings_main_ui_window");
        Assert.Contains("  label star_num: fsfs\n", win);
        Assert.DoesNotContain("txt_avaliable", win);

        // The HUD's btn_shenshou opens the constellations: the Azure Dragon locked, 10 of the 15 Star Stones to
        // unlock it. btn_unlock (ARTIFACT_REFINING) lights its first star: level 1 (Band 1), its attributes, the
        // stones and coins paid, the next feed's cost (10 stones, 5 left: in red); that feed is refused by the
        // window (the stones' not-enough window), the server asked nothing more.
        win = Window(screens[6], "constellation_main_ui_window");
        Assert.Contains("  label num_label: 15\n  label gold_num_label: 1000\n  button money_add_btn\n  label name: [f6f5ff]Azure Dragon\n" +
            "  label label: 10 to unlock\n  button btn_unlock\n", win);
        win = Window(screens[8], "constellation_main_ui_window");
        Assert.Contains("  label num_label: 5\n  label gold_num_label: 900\n", win);
        Assert.Contains("  label name: [f6f5ff]Azure Dragon Band 1\n  label single_att_label: Life+40\\nAttack+10\\n\n", win);
        Assert.Contains("  label num: [f51414]x10\n  label GNum: [48b4f2]x100\n  button btn_once\n", win);
        Assert.DoesNotContain("btn_unlock", win);
        Assert.Contains("constellation: Ann raised 1 to level 1 exp 0, 5 stones left", log);
        Assert.Equal("", Window(screens[8], "money_notenough_ui_window"));
        Assert.Contains("  label head: Not enough Star Stones\n", Window(screens[9], "money_notenough_ui_window"));
        // The totals' more_btn shows the constellations' bonuses in the bonds' tip; the coins' money_add_btn opens the
        // gold tree.
        Assert.Contains("  label label: Constellation bonuses\n  label cardBroLabelItem: [370f03]Life  [0b7200]+20\\n\\n[370f03]Attack  [0b7200]+5\\n\\n\n"
            + "  button checkout\n  label label: OK\n", Window(screens[7], "fujiangbro_tips_ui_window"));
        Assert.Contains("  label txt_times: 2/2\n", Window(screens[10], "yaoqianshu_ui_window"));
        Assert.Equal(1, log.Split("constellation: Ann").Length - 1);
    }

    [Fact]
    public void AFormationPlaceIsUpgradedUntilTheBooksRunShortAndAMountIsActivatedMadeAFavouriteAndRidden()
    {
        // The HUD's btn_phalanx opens the formation: three empty places (+10 % each) at the places' level 3, no
        // combat value. upgradeBtn1 opens the place upgrade (30 formation books an upgrade, 50 of 100 experience): two
        // upgrades raise place 1 to level 2 (+15 %), a third goes to place 2; with 10 books left the window
        // refuses the fourth (the not-enough window, nothing asked).
        // Back in the city, ten gold draws spend 900 of the 1000 coins; the HUD's btn_mount opens the mounts: the Swift Horse the role owns for 7 days, to
        // activate (btn_equip), the Black Steed not owned; the combat value counts the worn Swift Saddle's 10. Activating it (MOUNT_UP_DOWN 5) starts its time and adds
        // its score to the mounts' combat value; btn_sheweipianhao makes it a favourite (3); taking the last
        // favourite out is refused by the window with a tip, the server asked nothing. The Black Steed, not
        // owned, offers neither. The city's ride button then rides the favourite and gets off again.
        // An upgrade's tip and its bar run from the server's answer (PHALANX_SPACE_UP), whose handling logs the
        // formation's DataEye event: waited for, not counted in frames.
        const string Upgraded = "#until [DataEye] join \n";
        // A Gilded Helm of the ten draws (about one draw in six) stops their result at equipGet_ui_window until its btn_certain.
        string Orange = string.Concat(System.Linq.Enumerable.Repeat("click equipGet_ui_window/btn_certain\nframes 30\n", 10));
        string log;
        string[] screens = Play("grower2",
            "click main_ui_window/btn_phalanx\nframes 20\nscreen\n" +
            "click phalanx_ui_window/upgradeBtn1\nframes 20\nscreen\n" +
            "click phalanx_upgrade_ui_window/btn1\n" + Upgraded + "frames 10\nscreen\nframes 50\nclick phalanx_upgrade_ui_window/btn1\n" + Upgraded + "frames 60\n" +
            "click phalanx_upgrade_ui_window/btn1\n" + Upgraded + "frames 60\nscreen\n" +
            "click phalanx_upgrade_ui_window/btn1\nframes 20\nscreen\n" +
            "click money_notenough_ui_window/bg_blk\nframes 10\nclick phalanx_upgrade_ui_window/closebtn\nframes 10\n" +
            "click phalanx_ui_window/back_btn/back_btn\nframes 10\n" +
            "click ico_baozang\nframes 30\nclick lottery_ui_window/btn_gold\nframes 30\nclick lottery_sec_ui_window/draw_ten\nframes 300\n" + Orange +
            "click lotteryResult_ui_window/btn_certain\nframes 30\nclick lottery_sec_ui_window/bg\nframes 30\nclick lottery_ui_window/back_btn/back_btn\nframes 30\n" +
            "click main_ui_window/btn_mount\nframes 20\nscreen\n" +
            "click zuoqi_main_ui_window/btn_equip\nframes 20\nscreen\n" +
            "click zuoqi_main_ui_window/btn_sheweipianhao\nframes 20\nscreen\n" +
            "click zuoqi_main_ui_window/btn_sheweipianhao\nframes 10\nscreen\n" +
            "click zuoqi_main_ui_window/2002_mountShowItem\nframes 10\nscreen\n" +
            "click zuoqi_main_ui_window/btn_pack_index\nframes 10\nclick zuoqi_main_ui_window/packItem_0\nframes 20\n" +
            "click equip_tips_ui_window/jinglianbtn\nframes 20\nclick jinglian_tips_ui_window/salebtn_kaishi\nframes 100\nscreen\n" +
            "click jinglian_tips_ui_window/salebtn\nframes 60\nscreen\n" +
            "click zuoqi_main_ui_window/packItem_0\nframes 20\nclick equip_tips_ui_window/jinglianbtn\nframes 20\n" +
            "click jinglian_tips_ui_window/salebtn_kaishi\nframes 100\nclick jinglian_tips_ui_window/salebtn\nframes 30\nscreen\n" +
            "click jinglian_tips_ui_window/salebtn2\nframes 10\n" +
            "click zuoqi_main_ui_window/back_btn/back_btn\nframes 10\nclick juxianzhuang_ui_window/mount_btn\nframes 120\n" +
            "click juxianzhuang_ui_window/mount_btn\nframes 30\nscreen\n",
            14, out log);
        string win = Window(screens[1], "phalanx_ui_window");
        Assert.Contains("  label label1: Crane Wing\n  label num: [0eef48]3\n  label label2: Places' level\n  label txt_add_power: 0\n", win);
        Assert.Contains("  button item1\n  label label: \n  label num: +10%\n  button item2\n  label label: \n  label num: +10%\n", win);
        Assert.Contains("  label label1: No suit formed\n", win);

        win = Window(screens[2], "phalanx_upgrade_ui_window");
        Assert.Contains("  label phalanx_name: Crane Wing (places' level 3)\n", win);
        Assert.Contains("  label num: +10%\n  label label: \n  label num: +15%\n  label value: Experience 0.00%\n  label label: 100\n", win);
        Assert.Contains("  label label_btn_title: [f6f5ff]30\n", win);

        // The upgrade's tip: the experience won.
        Assert.Contains("  label label: Experience +50\n", Window(screens[3], "phalanx_upgrade_ui_window"));
        Assert.DoesNotContain("[NO LABEL]", string.Join("", screens, 0, 6));

        // Upgraded (PHALANX_SPACE_UP): the books went, place 1 is at level 2 and the next is place 2.
        Assert.Contains("phalanx: Ann upgraded place 1 to level 1 exp 50, books 70", log);
        Assert.Contains("phalanx: Ann upgraded place 1 to level 2 exp 0, books 40", log);
        Assert.Contains("phalanx: Ann upgraded place 2 to level 1 exp 50, books 10", log);
        win = Window(screens[4], "phalanx_ui_window");
        Assert.Contains("  label num: [0eef48]4\n", win);
        Assert.Contains("  button item1\n  label label: \n  label num: +15%\n", win);
        Assert.Contains("  label num: 10\n", win);
        Assert.Contains("  label label_btn_title: [f82b2b]30\n", Window(screens[4], "phalanx_upgrade_ui_window"));

        // Too few books: the not-enough window, the server asked nothing more.
        Assert.Equal("", Window(screens[4], "money_notenough_ui_window"));
        Assert.Contains("[window] money_notenough_ui_window\n  label head: Not enough formation books\n  label txt_num: Get more formation books:\n", screens[5]);
        Assert.Equal(3, log.Split("phalanx: Ann upgraded").Length - 1);
        Assert.DoesNotContain("cannot upgrade", log);

        Assert.Equal("", Window(screens[6], "phalanx_ui_window"));
        win = Window(screens[6], "zuoqi_main_ui_window");
        Assert.Contains("  label name: Swift Horse\n  label value: 10\n  button btn_equip\n", win);
        Assert.Contains("  label name: Swift Horse\n  label txt_avaliable: \n  label txt_notice: Owned 7 days\n", win);
        Assert.Contains("  label name: Black Steed\n  label txt_present: [f51414]Not owned\n", win);
        Assert.DoesNotContain("btn_sheweipianhao", win);

        win = Window(screens[7], "zuoqi_main_ui_window");
        Assert.Contains("  label name: Swift Horse\n  label value: 50\n  button btn_sheweipianhao\n  label txt_title: Make favourite\n", win);
        Assert.Contains("  label time_countdown: [f6b202]Time left:", win);
        Assert.DoesNotContain("btn_equip", win);
        Assert.Contains("mount: Ann did 5 on mount 2001, favourites \n", log.Replace("\r", ""));

        Assert.Contains("  label txt_title: No longer favourite\n", Window(screens[8], "zuoqi_main_ui_window"));
        Assert.Contains("mount: Ann did 3 on mount 2001, favourites 2001", log);

        // The last favourite: the tip, the favourite stays, the server asked nothing.
        Assert.Contains("  label txt_info: Keep at least one favourite\n", Window(screens[9], "tips_ui_window"));
        Assert.Contains("  label txt_title: No longer favourite\n", Window(screens[9], "zuoqi_main_ui_window"));
        Assert.DoesNotContain("did 4", log);
        Assert.DoesNotContain("mount: Ann cannot 4 mount", log);

        win = Window(screens[10], "zuoqi_main_ui_window");
        Assert.Contains("  label name: Black Steed\n  label value: 50\n  button detailBtn\n", win);

        // The mount equipment bag (btn_pack_index): a Swift Saddle's tips offer quenching (jinglianbtn) into the
        // worn one of its slot (Life+50 and two empty slots, the first empty one chosen). Quenched
        // (MEQUIP_QUENCHING): the piece goes, its best attribute (Attack+20) is won; keeping it (MEQUIP_QUENCHING_AFTER)
        // costs 60 coins. The second Saddle's quench is won too, but keeping it with 40 coins left is refused.
        win = Window(screens[11], "jinglian_tips_ui_window");
        Assert.Contains("  button property1\n  label label: [4be432]Life+50\n  button property2\n", win);
        Assert.Contains("  label nowAttr: [ffffff]Empty\n  label newAttr: [3fa7ff]Attack+20\n", win);
        Assert.Contains("  button salebtn\n  label label2: 60\n", win);
        Assert.Contains("mount: Ann quenched slot 2 of 830101 with case 1, got its slot 1", log);
        Assert.Contains("mount: Ann kept attribute 9002 in slot 2, coins 40", log);
        Assert.Equal("", Window(screens[12], "jinglian_tips_ui_window"));
        Assert.Contains("  label num_label: 40\n", Window(screens[12], "zuoqi_main_ui_window"));
        Assert.Contains("mount: Ann quenched slot 3 of 830101 with case 2, got its slot 2", log);
        Assert.Contains("mount: Ann cannot keep slot 3 of 830101: too few coins", log);
        Assert.Contains("  label nowAttr: [ffffff]Empty\n", Window(screens[13], "jinglian_tips_ui_window"));

        // Back in the city, the ride button (mount_btn) rides the favourite Swift Horse after its call
        // (MOUNT_UP_DOWN 1); touched again, the role gets off (2).
        Assert.Equal("", Window(screens[14], "zuoqi_main_ui_window"));
        Assert.Contains("  button mount_btn\n", Window(screens[14], "juxianzhuang_ui_window"));
        int up = log.IndexOf("mount: Ann did 1 on mount 2001", StringComparison.Ordinal);
        Assert.True(up > 0, log);
        Assert.True(log.IndexOf("mount: Ann did 2 on mount 2001", StringComparison.Ordinal) > up, log);
    }

    [Fact]
    public void TheFormationPlacesAreRaisedAtOnceAndMountEquipmentIsWornTakenOffSoldAndResolved()
    {
        // The place upgrade's ten (btn/btn, PHALANX_AUTO_SPACE_UP) raises the places while the 100 books last: three
        // upgrades at once, 10 books left. The formation's details (detailBtn) list the rows' suits.
        // The mounts' bag: a Swift Saddle worn (MEQUIP_UP_DOWN 1: the worn one goes to the bag, the mounts' combat
        // value counts the new one's 50, its attributes' tip its Attack), then the worn one taken off (2: nothing worn, 0); a bag Saddle sold from its
        // tips (MEQUIP_AWAKE_UPGRADE 4: 50 coins), a Worn Saddle resolved (MEQUIP_RESLOVE: 3 Saddle Leathers) and
        // the green pieces sold by quality (btn_sell, MEQUIP_NEWSELL: the other Worn Saddle, 20 coins).
        string log;
        string[] screens = Play("grower3",
            "click main_ui_window/btn_phalanx\nframes 20\nclick phalanx_ui_window/upgradeBtn1\nframes 20\n" +
            "click phalanx_upgrade_ui_window/btn/btn\nframes 300\nscreen\n" +
            "click phalanx_upgrade_ui_window/closebtn\nframes 10\nclick phalanx_ui_window/detailBtn\nframes 20\nscreen\n" +
            "click phalanx_information_ui_window/closebtn\nframes 10\nclick phalanx_ui_window/back_btn/back_btn\nframes 10\n" +
            "click main_ui_window/btn_mount\nframes 20\nclick zuoqi_main_ui_window/btn_pack_index\nframes 10\n" +
            "click zuoqi_main_ui_window/packItem_0\nframes 20\nscreen\n" +
            "click equip_tips_ui_window/equipbtn\nframes 20\nscreen\n" +
            "click zuoqi_main_ui_window/detailBtn\nframes 20\nscreen\nclick attr_tips_ui_window/closebtn\nframes 10\n" +
            "click zuoqi_main_ui_window/equip1\nframes 20\nclick equip_tips_ui_window/unequipbtn\nframes 20\nscreen\n" +
            "click zuoqi_main_ui_window/packItem_0\nframes 20\nclick equip_tips_ui_window/salebtn\nframes 20\n" +
            "click error_ui_window/okBtn\nframes 30\nscreen\n" +
            "click zuoqi_main_ui_window/packItem_2\nframes 20\nclick equip_tips_ui_window/resolvebtn\nframes 20\nscreen\n" +
            "click error_ui_window/okBtn\nframes 30\nscreen\n" +
            "click wancheng_ui_window/bgBtn\nframes 10\nclick zuoqi_main_ui_window/btn_sell\nframes 20\n" +
            "click sale_quality_tips_ui_window/checkbox_green/checkbox\nframes 5\nclick sale_quality_tips_ui_window/YesBtn\nframes 20\n" +
            "click error_ui_window/okBtn\nframes 30\nscreen\n",
            10, out log);
        Assert.Contains("phalanx: Ann upgraded place 2 to level 1 exp 50, books 10", log);
        Assert.Equal(3, log.Split("phalanx: Ann upgraded").Length - 1);
        string win = Window(screens[1], "phalanx_ui_window");
        Assert.Contains("  label num: [0eef48]4\n", win);
        Assert.Contains("  button item1\n  label label: \n  label num: +15%\n", win);
        Assert.Contains("  label label: 10\n", Window(screens[1], "phalanx_upgrade_ui_window"));
        win = Window(screens[2], "phalanx_information_ui_window");
        Assert.Contains("  label label1: [ffffff]Front row[f51414](0/3)\n  label label2: [ffffff]Place 3 cards of ", win);

        win = Window(screens[3], "equip_tips_ui_window");
        Assert.Contains("  label label_name: [3fa7ff]Swift Saddle\n", win);
        Assert.Contains("  button salebtn\n  button equipbtn\n  label label: Wear\n", win);
        Assert.Contains("mount: Ann wears 830101 case 1, worn now: 830101", log);
        Assert.Contains("  label name: Swift Horse\n  label value: 50\n", Window(screens[4], "zuoqi_main_ui_window"));
        // The mounts' attributes (detailBtn, attr_tips_ui_window) count the piece worn.
        win = Window(screens[5], "attr_tips_ui_window");
        Assert.Contains("  label title_label: [d1ddec]Mount attributes\n", win);
        Assert.Contains("  label content: [d1ddec]Attack:   [19d42b] +20\n", win);
        Assert.Contains("mount: Ann takes off 830101 case 0, worn now: \n", log.Replace("\r", ""));
        Assert.Contains("  label name: Swift Horse\n  label value: 0\n", Window(screens[6], "zuoqi_main_ui_window"));

        Assert.Contains("  label txt_info: Sold 1 Swift Saddle for 50 coins\n", Window(screens[7], "tips_ui_window"));
        Assert.Contains("  label num_label: 1050\n", Window(screens[7], "zuoqi_main_ui_window"));
        Assert.Contains("  label content: Resolve Worn Saddle into 3 Saddle Leather?\n", Window(screens[8], "error_ui_window"));
        Assert.Contains("  label txt: [ffffff]3\n  label name: Saddle Leather\n", Window(screens[9], "wancheng_ui_window"));
        Assert.Contains("mount: Ann resolved into 3 leathers", log);
        Assert.Contains("  label txt_info: Sold 1 for 20 coins\n", Window(screens[10], "tips_ui_window"));
        Assert.Contains("  label num_label: 1070\n", Window(screens[10], "zuoqi_main_ui_window"));
        Assert.DoesNotContain("[NO LABEL]", string.Concat(screens));
    }

    [Fact]
    public void TheFormationRisesToItsNextLevelWithTheSmallGiftsBooks()
    {
        // The Small Gift brings 310 formation books (410 in all); the place upgrade's ten, without its animation
        // (skipAnim), raises every place to level 3 (360 books): upgradeBtn then shows the level's cost (50), and
        // PHALANX_LEVEL_UP raises the formation to Goose Line with a fourth place.
        string log;
        string[] screens = Play("former",
            "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\nclick pricebag_ui_window/okbtn\nframes 100\n" +
            "click wancheng_ui_window/bgBtn\nframes 10\nclick weapon_main_ui_window/back_btn/back_btn\nframes 10\n" +
            "click main_ui_window/btn_phalanx\nframes 20\nclick phalanx_ui_window/upgradeBtn1\nframes 20\n" +
            "click phalanx_upgrade_ui_window/skipAnim\nframes 5\nclick phalanx_upgrade_ui_window/btn/btn\n" +
            "#until books 110\nframes 200\nclick phalanx_upgrade_ui_window/btn/btn\n#until books 50\nframes 200\nscreen\n" +
            "click phalanx_ui_window/upgradeBtn\n#until raised the formation\nframes 10\nscreen\n",
            2, out log);
        string win = Window(screens[1], "phalanx_ui_window");
        Assert.Contains("  label label1: Crane Wing\n  label num: [0eef48]9\n", win);
        Assert.Contains("  button upgradeBtn\n  label cost: [f6f5ff]50\n", win);
        Assert.DoesNotContain("upgradeBtn1", win);
        Assert.Contains("phalanx: Ann raised the formation to level 2, books 0", log);
        win = Window(screens[2], "phalanx_ui_window");
        Assert.Contains("  label label1: Goose Line\n  label num: [0eef48]10\n", win);
        Assert.Contains("  button item4\n  label label: \n  label num: +10%\n", win);
        Assert.Contains("  button upgradeBtn1\n", win);
    }

    [Fact]
    public void AWornSaddleIsAdvancedIntoAGoldOnePromotedAndAwakened()
    {
        // Two Worn Saddles resolved bring 6 Saddle Leathers. The worn Swift Saddle's tips offer its advance
        // (jinjiebtn, its level-up row): mountEquipUp_ui_window's advance tab shows it and the Gilded Saddle it becomes
        // for 3 leathers and 100 coins; btnJinJie (MEQUIP_AWAKE_UPGRADE 2) replaces it. The worn Gilded Saddle (quality
        // 7) is offered the promotion (shengpin): the promotion tab, shengpinbtn (MEQUIP_PROMOTION) for 3 leathers
        // makes it +1. The window's awakening tab (tab1; the tips offer none) shows it and its awakened form, the Dragon
        // Saddle, for 200 coins; btn_awake (MEQUIP_AWAKE_UPGRADE 1) awakens it, fully (one stage).
        const string Resolve = "click zuoqi_main_ui_window/packItem_2\nframes 20\nclick equip_tips_ui_window/resolvebtn\nframes 20\n" +
            "click error_ui_window/okBtn\n#until resolved into\nframes 20\nclick wancheng_ui_window/bgBtn\nframes 10\n";
        string log;
        string[] screens = Play("saddler",
            "click main_ui_window/btn_mount\nframes 20\nclick zuoqi_main_ui_window/btn_pack_index\nframes 10\n" + Resolve + Resolve +
            "click zuoqi_main_ui_window/equip1\nframes 20\nclick equip_tips_ui_window/jinjiebtn\nframes 30\nscreen\n" +
            "click mountEquipUp_ui_window/CostItem\nframes 20\nclick EquipDescrib_ui_window/Btn\nframes 60\nscreen\n" +
            "click EquipDescrib_ui_window/backBtn\nframes 40\nclick EquipDescrib_ui_window/bgBtn\nframes 20\n" +
            "click mountEquipUp_ui_window/btnJinJie\n#until advanced\nframes 20\nscreen\n" +
            "click New_EquipAdvUp_ui_window/Btn\nframes 10\nclick mountEquipUp_ui_window/back_btn/back_btn\nframes 20\n" +
            "click zuoqi_main_ui_window/equip1\nframes 20\nscreen\nclick equip_tips_ui_window/shengpin\nframes 30\n" +
            "click mountEquipUp_ui_window/shengpinbtn\n#until promoted\nframes 20\nscreen\n" +
            "click New_EquipAdvUp_ui_window/Btn\nframes 10\nclick mountEquipUp_ui_window/tab1_btn\nframes 20\nscreen\n" +
            "click mountEquipUp_ui_window/icon_equip0\nframes 20\nclick EquipDescrib_ui_window/Btn\nframes 60\nscreen\n" +
            "click EquipDescrib_ui_window/combainBtn\n#until combined 1 of 200102\nframes 40\nscreen\n" +
            "click EquipDescrib_ui_window/combainBtn\n#until combined 1 of 200102\nframes 40\nclick EquipDescrib_ui_window/combainBtn\nframes 20\nscreen\n" +
            "click err_tips_ui_window/bg_blk\nframes 10\nclick EquipDescrib_ui_window/200101_equipItem\nframes 60\nscreen\n" +
            "click EquipDescrib_ui_window/item1\nframes 60\nclick EquipDescrib_ui_window/backBtn\nframes 40\nclick EquipDescrib_ui_window/bgBtn\nframes 20\n" +
            "click mountEquipUp_ui_window/btn_awake\n#until awakened\nframes 20\nscreen\n",
            11, out log);
        string win = Window(screens[1], "mountEquipUp_ui_window");
        Assert.Contains("  button tab2_btn\n", win);
        Assert.Contains("  label name: [3fa7ff]Swift Saddle\n", win);
        Assert.Contains("  label name: [3fa7ff]Gilded Saddle\n", win);
        Assert.Contains("  label num: 100\n  button CostItem\n  label num: [d1ddec]6/3\n  label name: [4be432]Saddle Leather\n", win);
        Assert.Contains("mount: Ann advanced 830101 into 830102, 3 of 830901 and coins 900 left", log);
        // The material (CostItem) opens its details; Btn (text 450) its way to get it: the level of its CopyId, Bandit
        // Camp's hard level, greyed while the role can't fight it.
        win = Window(screens[2], "EquipDescrib_ui_window");
        Assert.Contains("  label EquipName: [4be432]Saddle Leather\n", win);
        Assert.Contains("  button Btn\n  label Label: Get it\n", win);
        Assert.Contains("  label title: [4be432]Saddle Leather\n  button 0_path\n  label label: [a1a1a1]Bamboo Woods Bandit Camp 精英\n" +
            "  button backBtn\n  button item1\n", win);
        Assert.DoesNotContain("1_path", win);
        Assert.Equal("", Window(screens[3], "EquipDescrib_ui_window"));
        Assert.Contains("  label EquipName: [ffe400]Gilded Saddle\n", Window(screens[3], "New_EquipAdvUp_ui_window"));
        win = Window(screens[4], "equip_tips_ui_window");
        Assert.Contains("  label label_name: [ffe400]Gilded Saddle\n", win);
        Assert.Contains("  button unequipbtn\n  button shengpin\n", win);
        Assert.Contains("mount: Ann promoted 830102 to +1, 0 of 830901 left", log);
        win = Window(screens[5], "mountEquipUp_ui_window");
        Assert.Contains("  label name: [ffe400]+1 Gilded Saddle\n", win);
        Assert.Contains("  label pinjie: +1\n", win);
        win = Window(screens[6], "mountEquipUp_ui_window");
        Assert.Contains("  label name: [ffe400]+1 Gilded Saddle\n  label pinjie: +1\n  label label_star: ★★★\n  label name: [ffe400]+1 Dragon Saddle\n", win);
        Assert.Contains("  button icon_equip0\n  label label_star: \n  label txt_num: [f51414]0[d1ddec]/1\n  label name: [4be432]Blade Core\n", win);
        // The awakening's material, a Blade Core, opens its details; Btn its recipe (ResComposeList: 3 Blade Shards, 50
        // coins): combainBtn combines one (BAG_COMPOSE), twice; the third, with one shard left, is refused by the window
        // with its tip, the server asked nothing. The shard (its input, 200101_equipItem) shows its own way one step
        // deeper, the trace row its two steps.
        win = Window(screens[7], "EquipDescrib_ui_window");
        Assert.Contains("  label EquipName: [4be432]Blade Core\n", win);
        Assert.Contains("  label equiplabel_num: [f6b202]Owned: [f51414]0[f6b202]\n", win);
        Assert.Contains("  label title: [4be432]Blade Core\n  button 200101_equipItem\n  label input_equip_cost_1: [19d42b]7/[48b4f2]3\n" +
            "  label cost_gold: [ffffff]50[-]\n  button combainBtn\n", win);
        Assert.DoesNotContain("0_path", win);
        win = Window(screens[8], "EquipDescrib_ui_window");
        Assert.Contains("  label equiplabel_num: [f6b202]Owned: [19d42b]1[f6b202]\n", win);
        Assert.Contains("  label input_equip_cost_1: [19d42b]4/[48b4f2]3\n", win);
        Assert.Contains("  label name: [4be432]Blade Core X1\n", win);
        Assert.Equal(2, log.Split("bag: Ann combined 1 of 200102").Length - 1);
        Assert.DoesNotContain("cannot combine", log);
        Assert.Contains("  label content: Not enough Blade Shard to combine\n", Window(screens[9], "err_tips_ui_window"));
        win = Window(screens[9], "EquipDescrib_ui_window");
        Assert.Contains("  label equiplabel_num: [f6b202]Owned: [19d42b]2[f6b202]\n", win);
        Assert.Contains("  label input_equip_cost_1: [f51414]1/[48b4f2]3\n", win);
        win = Window(screens[10], "EquipDescrib_ui_window");
        Assert.Contains("  label nothing_label: \n", win);
        Assert.Contains("  button backBtn\n  button item1\n  button item2\n", win);
        Assert.DoesNotContain("combainBtn", win);
        Assert.Contains("mount: Ann awakened 830102 into 830103, coins 800 left", log);
        win = Window(screens[11], "mountEquipUp_ui_window");
        Assert.Contains("  label stage_label: Fully awakened\n", win);
        Assert.Contains("  button btn_awake_complete\n", win);
        Assert.Contains("  label EquipName: [ffe400]+1 Dragon Saddle\n", Window(screens[11], "New_EquipAdvUp_ui_window"));
    }

    [Fact]
    public void TheOrnamentsOpenFromTheBagAndOneIsStrengthenedToItsTop()
    {
        // The bag's step4 (EquipSystem, open from level 1) opens the ornaments: six at level 0 (CWS_INFO's shipin_Info),
        // adding nothing. btn_final (SHIPIN_STRENGT) raises the Jade Pendant to +1 for 100 coins: its life counts, the
        // ornaments' combat value 20. Pressed again at the top level: the tip, nothing asked. detailBtn lists the
        // ornaments' attributes.
        string log;
        string[] screens = Play("jeweller",
            "click beibao\nframes 30\nclick weapon_main_ui_window/step4\nframes 30\nscreen\n" +
            "click ornament_main_ui_window/btn_final\n#until strengthened\nframes 60\nscreen\n" +
            "click ornament_main_ui_window/btn_final\nframes 10\nscreen\n" +
            "click ornament_main_ui_window/detailBtn\nframes 20\nscreen\n" +
            "click attr_tips_ui_window/closebtn\nframes 10\nclick ornament_main_ui_window/btn_return\nframes 20\nscreen\n",
            5, out log);
        string win = Window(screens[1], "ornament_main_ui_window");
        Assert.Contains("  label value: 0\n  button equip1\n  button equip2\n", win);
        Assert.Contains("  label weapon_name: [3fa7ff]Jade Pendant\n", win);
        Assert.Contains("ornament: Ann strengthened 1001 to level 1, coins 900", log);
        win = Window(screens[2], "ornament_main_ui_window");
        Assert.Contains("  label value: 20\n  button equip1\n  label label: +1\n  label num: [4be432]+1\n", win);
        Assert.Contains("  label weapon_name: [3fa7ff]Jade Pendant+1\n  label old_Num: [f6f5ff]Life: 200\n", win);
        Assert.Contains("  label txt_info: Already at the top level\n", Window(screens[3], "tips_ui_window"));
        Assert.Equal(1, log.Split("SHIPIN_STRENGT").Length - 1);
        Assert.Contains("  label title_label: [d1ddec]Ornament attributes\n  label content: [d1ddec]Life:   [19d42b] +200\n",
            Window(screens[4], "attr_tips_ui_window"));
        Assert.DoesNotContain("[NO LABEL]", Window(screens[1], "ornament_main_ui_window") + Window(screens[2], "ornament_main_ui_window"));
        // btn_return closes the ornaments.
        Assert.Equal("", Window(screens[5], "ornament_main_ui_window"));
    }
}
