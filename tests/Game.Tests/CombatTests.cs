using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Combat stats: equipment built from its tables (upgrade chain, tier factors, level rules) and
/// AttrData's field-by-field sums and scaling of scrambled (EvalueInit) stats, and a creature's
/// layered Total (scaled base plus layers) kept in double for hit points and float for the rest.
/// </summary>
[Collection("Engine")]
public class CombatTests
{
    static zenrelin.ResWeapon Def(int level, int upgradeLevel, float attack)
    {
        zenrelin.ResWeapon w = new zenrelin.ResWeapon();
        w.ID = new zenrelin.WeaponId(501, level);
        w.type = (int)WeaponType.Weapon_RoleEquip;
        w.level = level;
        w.upgradelevel = upgradeLevel;
        w.attack = attack;
        return w;
    }

    static void Save<T>(string dir, T table)
    {
        Directory.CreateDirectory(dir);
        using (FileStream fs = File.Create(Path.Combine(dir, typeof(T).Name + ".bytes")))
        {
            ProtoBuf.Serializer.Serialize(fs, table);
        }
    }

    [Fact]
    public void RoleEquipmentFollowsItsUpgradeChainAndScalesByItsTier()
    {
        string root = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
        Application.SetPaths(root);
        zenrelin.ResWeaponList defs = new zenrelin.ResWeaponList();
        defs.list.Add(Def(0, 10, 100f));
        defs.list.Add(Def(10, 20, 201f));
        zenrelin.ResWeaponStrong tier = new zenrelin.ResWeaponStrong();
        tier.ID = new zenrelin.ResWeaponStrongId((int)WeaponType.Weapon_RoleEquip, 12);
        tier.attack = 1.5f;
        tier.equiplevel = 15;
        zenrelin.ResWeaponStrongList tiers = new zenrelin.ResWeaponStrongList();
        tiers.list.Add(tier);
        Save(root + "/Table", defs);
        Save(root + "/Table", tiers);
        new GameObject("ResourceSys").AddComponent<ResourceSys>().Init();

        Weapon sword = Weapon.CreateInstance(501, 12);

        Assert.Equal(301, sword.attack);
        Assert.Equal(10, sword.level);
        Assert.Equal(15, sword.realLevel);
        Assert.Null(Weapon.CreateInstance(501, 13));
        Assert.Null(Weapon.CreateInstance(501, 25));
        Assert.Null(Weapon.CreateInstance(502, 0));
        Directory.Delete(root, true);
    }

    static AttrData Stats(int hp, int attack, int defense, int crit)
    {
        AttrData d = new AttrData();
        d.m_maxHP = hp;
        d.m_attack = attack;
        d.m_defense = defense;
        d.m_crit = crit;
        return d;
    }

    [Fact]
    public void StatsAddSubtractAndScaleIntoANewObjectTruncatingTowardZero()
    {
        AttrData body = Stats(1000, 15, 40, 0);
        AttrData sword = Stats(0, 120, 0, 25);

        AttrData total = body + sword;
        AttrData halved = (body - sword) * 0.5f;

        Assert.Equal(new[] { 1000, 135, 40, 25 }, new[] { total.m_maxHP, total.m_attack, total.m_defense, total.m_crit });
        Assert.Equal(new[] { 500, -52, 20, -12 }, new[] { halved.m_maxHP, halved.m_attack, halved.m_defense, halved.m_crit });
        Assert.Equal(15, body.m_attack);
        Assert.Equal(25, sword.m_crit);
    }

    [Fact]
    public void CreatureTotalIsScaledBaseAndLayersKeptInDoubleOnlyForHitPoints()
    {
        CreatureData fighter = new CreatureData();

        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, 100);
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.OriginalScale, 0.2);
        // Layers as the game writes them (equipment, mount) all reach the total.
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Equip, 20);
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, 10);
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.ExtraRate, 0.1);
        // A buff's layer reaches the total too (CBuffSys takes it back out for the value without buffs).
        fighter.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.BuffEffect, 30);
        fighter.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Original, 123456789.5);
        fighter.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Original, 123456789.5);
        fighter.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, 1);

        Assert.Equal(198f, fighter.m_physicalAttack, 3);
        Assert.Equal(168f, fighter.GetFloatStaticData(CreatureAttributeType.PhysicalAttack), 3);
        Assert.Equal(246913579.0, fighter.m_maxHP);
        Assert.Equal(123456792f, fighter.m_crit);
    }

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    // A new role enters the main city, then the dungeon list (teamfuben_btn), the first level and its fight.
    const string ToTheFight =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName fighter\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Kai\nclick btn_enter\nframes 600\n" +
        "click teamfuben_btn\nframes 30\nscreen\n" +
        "click fuben_ui_window/Level1/btn\nframes 30\nscreen\n" +
        "click fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 280\nscreen\n";

    /// <summary>
    /// Dungeons, combat and sweep by touch, in one run: the main city's teamfuben_btn opens the dungeon list with
    /// the chapter from the tables; its first level opens the level window (stamina cost, star conditions); the
    /// fight button starts the level (CSPworldStartReq: the server takes 6 stamina) and its map loads with the two
    /// bandits of its spawn points and the fight window with the sword's skill buttons. Skill 1 (a circle around
    /// the player) gives the player its buff (Battle Fury, its text shows) and hits both bandits for the damage the
    /// game's formula gives (their damage numbers show), its
    /// cooldown shows on its button, and they die, each dropping an Iron Ore that is picked up: the level is won, the
    /// server settles it (CSPworldFinishReq:
    /// three stars, coins, items, sweep tickets) and the end window shows the stars and rewards; back in the city
    /// the coins are in the bag; the city's windows were closed as it was left. The next level's bandit chief: three
    /// touches of the attack button run the sword's chain (ResComBoList NextSkill) to its last step, whose buff
    /// shows; the chief's first hit opens the QTE, whose button strikes the counter; on auto (Autobtn) the player
    /// wins it on its own. The first fight is paused and resumed (pause_ui_window), a second one of the first level
    /// paused and quit (CSPworldQuitReq); the chapter's first star box is taken once (CSPworldGetrewardReq), the
    /// top bar's stamina held shows its tip. The first level is swept once (CSPworldSweepReq: its rewards, the bandits' two ores, in the sweep
    /// window); ten sweeps want more stamina than the role has and are refused with the not-enough window; the level
    /// window's background (btn_bg) closes it.
    /// Then the skills: the main city's skill button opens the weapon page (the sword's series unlocked, three more
    /// locked), the sword's card its skill page (a skill's damage now and at the next level, its rank list); the
    /// attack (Slash) is raised twice (CSLevupSkillReq: the server
    /// takes 400 and 600 coins and a skill point each); level 4 wants a higher role level and is refused with a tip;
    /// the next skill's level 2 costs 400 coins, more than the 340 left: refused, the not-enough window opens; the two
    /// points spent are offered back for diamonds (add_point_btn, CSSkillBuyPoint), refused for want of them. The third
    /// skill is ranked up (advup_btn, CSAdvSkillReq: 100 coins and a point); its next rank's 300 coins are refused.
    /// The first level once more, left idle until its 180 s run out: the lost fight's window shows the modules to
    /// strengthen with their grades (ResCombatGradeList), and its return goes back to the city, whose small chat
    /// shows the ride button.
    /// </summary>
    [Fact]
    public void ADungeonIsFoughtWithSkillsWonSettledAndSwept()
    {
        System.Diagnostics.Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        string log;
        try
        {
            output = StartRun.RunUntil(ToTheFight +
                "click play_ui_window/pauseBtn\nframes 10\nscreen\nframes 60\nclick pause_ui_window/ContinueButton\nframes 10\n" +
                "click play_ui_window/skill1Btn\nframes 10\nscreen\nframes 50\nscreen\n#until dungeon: Kai won 10101\nframes 300\nscreen\n" + StartRun.BackInTheCity +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\nclick fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 60\n" +
                "click play_ui_window/pauseBtn\nframes 10\nclick pause_ui_window/ExitButton\n" + StartRun.BackInTheCity + "screen\n" +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\nclick fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\n" +
                "frames 5300\n#until dungeon: Kai lost 10101\nframes 30\nscreen\n" +
                "click lose_ui_window/btn_return\n" + StartRun.BackInTheCity + "screen\n" +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level2/btn\nframes 30\n" +
                "click fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 280\n" +
                "press play_ui_window/attackBtn\nrelease play_ui_window/attackBtn\nframes 10\n" +
                "press play_ui_window/attackBtn\nrelease play_ui_window/attackBtn\nframes 24\n" +
                "press play_ui_window/attackBtn\nrelease play_ui_window/attackBtn\nframes 30\nscreen\n" +
                "click play_ui_window/qteBtn\nframes 30\nscreen\nclick play_ui_window/Autobtn\n" + StartRun.BackInTheCity +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\n" +
                "click fuben_level_ui_window/btn_saodang\n#until dungeon: Kai swept 10101 1 times\nframes 30\nscreen\n" +
                "click fuben_saodang_ui_window/btn_close\nframes 30\nclick fuben_level_ui_window/btn_saodang_ten\nframes 30\nscreen\n" +
                "click money_notenough_ui_window/bg_blk\nframes 5\nclick fuben_level_ui_window/btn_bg\nframes 5\n" +
                "click fuben_ui_window/icon_box1\n#until dungeon: Kai takes chapter 101's box 1\nframes 10\npress fuben_ui_window/physic_power/icon\nframes 40\nscreen\n" +
                "release fuben_ui_window/physic_power/icon\nframes 5\nclick wancheng_ui_window/bgBtn\nframes 10\nclick fuben_ui_window/icon_box1\nframes 30\n" +
                "click menuBtn_skill\nframes 30\nscreen\nclick first_skill_ui_window/weapon_card0\nframes 30\n" +
                "click second_skill_ui_window/levelup_btn\n#until Slash reached level 2\nframes 5\n" +
                "click second_skill_ui_window/levelup_btn\n#until Slash reached level 3\n#until logic: CS_LOGIC_CMD_SKILL_UPDATAUI\nframes 5\nscreen\n" +
                "click second_skill_ui_window/levelup_btn\nframes 5\nclick second_skill_ui_window/botBtn\nframes 30\n" +
                "click second_skill_ui_window/levelup_btn\nframes 5\nscreen\n" +
                "click money_notenough_ui_window/bg_blk\nframes 5\nclick second_skill_ui_window/add_point_btn\nframes 5\nscreen\n" +
                "click error_ui_window/okBtn\n#until skill: Kai cannot buy skill points\nframes 10\nclick money_notenough_ui_window/bg_blk\nframes 5\nclick second_skill_ui_window/botBtn\nframes 30\nscreen\n" +
                "click second_skill_ui_window/advup_btn\n#until skill: Kai ranked skill 10021 up to rank 1\nframes 10\nscreen\n" +
                "click second_skill_ui_window/advup_btn\nframes 10\nscreen\n",
                StartRun.CopyData(), maxFrames: 3000, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 23, "screens: " + (screens.Length - 1) + "\n" + output);

        // The list (the chapter's page, FuBenItem1: its name and text), the level and the fight window.
        Assert.Contains("  label txt_title: Bamboo Woods\n  label txt_title_info: Bandits hide among the bamboo.\n", Window(screens[1], "fuben_ui_window"));
        string level = Window(screens[2], "fuben_level_ui_window");
        Assert.StartsWith("[window] fuben_level_ui_window\n  button btn_bg\n", level);
        Assert.Contains("  label txt_level_title: Woods Edge\n", level);
        Assert.Contains("  label txt_title: Clear within 120 s\n", level);
        Assert.Contains("dungeon: Kai starts 10101", log);
        string fight = Window(screens[3], "play_ui_window");
        Assert.Contains("  label heroname: Kai\n", fight);
        Assert.Contains("  button attackBtn\n  button skill1Btn\n  button skill2Btn\n  button skill3Btn\n", fight);
        // The city's windows closed as it was left (LoadingState: TortaDorWindowMgr.CloseOpenedWindow).
        Assert.DoesNotContain("[window] juxianzhuang_ui_window\n", screens[3]);
        Assert.DoesNotContain("[window] fuben_level_ui_window\n", screens[3]);
        // The city's music stops as the level loads, the dungeon's plays in it, and the city's is back after it.
        int at = output.IndexOf("> click fuben_level_ui_window/btn_level_up", StringComparison.Ordinal);
        foreach (string sound in new[] { "audio: stop BGM_UIScene\n", "audio: play BGM_BattleScene (loop)\n",
            "audio: stop BGM_BattleScene\n", "audio: play BGM_UIScene (loop)\n" })
        {
            at = output.IndexOf(sound, at, StringComparison.Ordinal);
            Assert.True(at >= 0, "no " + sound);
        }

        // Skill 1 gave its caster its buff (Battle Fury: its text in the fight window), hit both bandits (a damage
        // number each) and waits out its 5 s cooldown.
        Assert.Contains("  label label: Battle Fury: attack up\n", Window(screens[5], "play_ui_window"));
        fight = Window(screens[6], "play_ui_window");
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(fight, "  label (Normal|Crit)_label: [1-9][0-9]{2,}\n").Count);
        Assert.Contains("  button skill1Btn\n  label label: 4\n", fight);
        // Battle Fury's 20 % reaches the hits: 1695 (1415 without it; a crit shows more); the bandits' own hits (their
        // attack 20, kept by the power suppression's bounds, constants 180003-180004) took 3 HP each.
        Assert.Contains("  label Normal_label: 1695\n", fight);
        Assert.Contains("  label Normal_label: 3\n", fight);
        // Each bandit dropped its Iron Ore where it died (its drop table), and it was picked up: the pick-up note.
        Assert.Contains("  label name: [ffffff]Iron Orex1\n", fight);

        // The pause button paused the fight: its window (the drops so far) and resumed by ContinueButton; the fight
        // went on to its win.
        string pause = Window(screens[4], "pause_ui_window");
        Assert.Contains("  label describe: [f82b2b]Paused\n", pause);
        Assert.Contains("  button ContinueButton\n  button ExitButton\n", pause);

        // Both died: won with three stars; the end window shows the conditions met and their rewards.
        Assert.Contains("dungeon: Kai won 10101", log);
        Assert.Contains("stars 111, 50 coins", log);
        string end = Window(screens[7], "LevelEnd_ui_window");
        Assert.Contains("  label text: [00FF00]Clear the level\n  label num: [48b4f2]x10\n", end);
        Assert.Contains("  label text: [00FF00]Keep 50% of your HP\n  label num: [48b4f2]x10\n", end);
        // Its exit button counts down to the way back (itme).
        Assert.Matches(@"  button Exit_btn\n  label label: Leave\n  label itme: \([0-5]\)\n", end);
        Assert.DoesNotContain("sign_Label", end);

        // The first level again, paused and quit (ExitButton, CSPworldQuitReq): back in the city unsettled, its 6
        // stamina spent.
        Assert.Contains("dungeon: Kai quits 10101", log);
        Assert.Contains("[window] juxianzhuang_ui_window\n", screens[8]);
        Assert.DoesNotContain("[window] play_ui_window\n", screens[8]);

        // The first level left idle: its 180 s ran out (the hero still standing), the loss is reported
        // (CSPworldFinishReq, status 0) and the lose window shows the three weakest modules of those open (functions
        // 6, 33, 1, 3, 4), each with its grade against the level's row: the ornaments (level 0), the cards (none
        // placed) and the guardian beasts (none); its return reports the loss again and goes back to the city, no error
        // shown. The small chat there shows the ride button (function 37).
        string lose = Window(screens[9], "lose_ui_window");
        Assert.Contains("  label zdl_C: C\n  label label: Weapons\n  button go1\n  label zdl_C: C\n  label label: Cards\n" +
            "  button go2\n  label zdl_C: C\n  label label: Guardian Beast\n  button go3\n  button btn_return\n", lose);
        Assert.Contains("dungeon: Kai lost 10101", log);
        Assert.Contains("[window] juxianzhuang_ui_window\n", screens[10]);
        Assert.Contains("  button mount_btn\n", Window(screens[10], "main_chat_ui_window"));
        Assert.DoesNotContain("[window] error_ui_window\n", screens[10]);

        // The next level, its bandit chief: the attack button pressed three times within each step's input time
        // runs the sword's chain (Slash, Cross Cut, Finishing Blow: the hit count 3, the last step's Battle Fury);
        // its first hit left the chief within the QTE's band: the QTE button shows, and touched, the counter
        // strikes (the fourth hit) and the button goes. On auto (Autobtn) the player then wins it on its own.
        fight = Window(screens[11], "play_ui_window");
        Assert.Contains("  label label: Battle Fury: attack up\n  label Label: 3\n", fight);
        Assert.Contains("  button qteBtn\n", fight);
        // The second fight of the run started clean: the first one's game type was left (GameState.Leave), so no
        // handler of it was left over.
        Assert.DoesNotContain("[Error] EventSys", output);
        fight = Window(screens[12], "play_ui_window");
        Assert.Contains("  label Label: 4\n", fight);
        Assert.DoesNotContain("qteBtn", fight);
        Assert.Contains("dungeon: Kai won 10102", log);
        Assert.Contains("  button Autobtn\n", Window(screens[3], "play_ui_window"));

        // Back in the city: 1000 + 50 for the level + 30 for its stars + 80 for the next + 30 for its stars; the
        // sweep takes 6 more stamina (the lost fight took its 6 too) and brings the first level's 50 coins and its two ores.
        string sweep = Window(screens[13], "fuben_saodang_ui_window");
        Assert.Contains("  label txt_gold_value: 50\n", sweep);
        Assert.Contains("  button drop1\n  label txt_num: 2\n", sweep);
        Assert.Contains("dungeon: Kai swept 10101 1 times", log);
        Assert.Contains("  label num_label: 1240\n", Window(screens[14], "juxianzhuang_ui_window"));
        Assert.Contains("  label num_label: 20 / 100\n", Window(screens[14], "juxianzhuang_ui_window"));

        // Ten sweeps would take 60 stamina: refused with the not-enough window, nothing sent.
        Assert.Contains("[window] money_notenough_ui_window\n", screens[14]);
        Assert.DoesNotContain("swept 10101 10 times", log);

        // Both levels cleared: the chapter's first star box gives its 100 coins once (the window shows them, a
        // second touch sends nothing); the held stamina icon shows its tip.
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n", Window(screens[15], "wancheng_ui_window"));
        Assert.DoesNotContain("[window] fuben_level_ui_window\n", screens[15]);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "takes chapter 101's box 1"));
        Assert.Contains("  label tipsMessage: Now: ", Window(screens[15], "physicPower_ui_window"));

        // The skill window's weapon page: the sword's card opens its skills, the other series are locked.
        string weapons = Window(screens[16], "first_skill_ui_window");
        Assert.Contains("  button weapon_card0\n  label note: Melee\n  label label_hardness: Easy\n  label button_name: Skills\n", weapons);
        Assert.Contains("  button btn_unlock1\n  label unlock_info: Unlocked by a Spear\n", weapons);

        // Raised twice: Slash at level 3, 1240 - 400 - 600 coins left, two skill points spent; the next level
        // wants role level 2.
        string skills = Window(screens[17], "second_skill_ui_window");
        Assert.Contains("  label label_title: Slash Lv.3\n", skills);
        Assert.Contains("  label remain_point_value: [26d4df]8/10", skills);
        Assert.Contains("  label red_label: Needs role level 2\n", skills);
        Assert.Contains("  label num_label: 340\n", skills);
        // Its damage now and at the next level (its rank 0 row: attack 935 + 5 a level past the first).
        Assert.Contains("  label content: 945\n  label next_lvl_title: Next level\n  label content: 950\n", skills);
        // The raises lift the combat power (re-summed with the skills) from a new role's 260: the second raise's tip
        // shows the rise and counts from 270 to the new value in its first second.
        Assert.Matches(@"\[window\] combatVauleTips_ui_window\n  label ToNum: 2(7\d|80)\n  label offsetNum: 10\n", Window(screens[17], "combatVauleTips_ui_window"));
        Assert.Contains("skill: Kai raised skill 10001 to level 2 for 400 coins", log);
        Assert.Contains("skill: Kai raised skill 10001 to level 3 for 600 coins", log);

        // Level 4 refused for the role's level (the tip), Whirlwind's 400 coins for the coins (the not-enough
        // window): neither reached the server.
        Assert.Contains("  label txt_info: Your level is too low for the next skill level\n", Window(screens[18], "tips_ui_window"));
        Assert.Contains("  label label_title: Whirlwind Lv.1\n", Window(screens[18], "second_skill_ui_window"));
        Assert.Contains("  label head: Not enough coins\n", Window(screens[18], "money_notenough_ui_window"));
        Assert.Equal(2, log.Split("skill: Kai raised").Length - 1);

        // Two points spent: add_point_btn offers to buy them back for 20 diamonds; the role has none: refused.
        Assert.Contains("  label content: Buy skill points for 20 diamonds? Bought 0 today\n", Window(screens[19], "error_ui_window"));
        Assert.Contains("skill: Kai cannot buy skill points for 20 diamonds", log);

        // Rising Blade (skill 2) stands at its first rank's level (NewResPassiveSkillDescList.dungeon47b.json): the
        // window offers the rank-up for 1 point and 100 coins; advup_btn ranks it up (CSAdvSkillReq), the unlock tip
        // shows the rank; the next rank's 300 coins are more than the 240 left: refused, the not-enough window opens.
        string advance = Window(screens[20], "second_skill_ui_window");
        Assert.Contains("  label label_title1: Rising Blade Lv.1\n", advance);
        // Its rank list: the base row, then the ranks to come, rank 1 offered now. Each row is looked for on its own:
        // the list places its rows by position, and the order of their objects changes with each refresh of the
        // window (the skill points' answers, which come each second, refresh it too).
        Assert.Contains("  label content: [d1ddec]Base\\n[26d4df]An upward thrust.\n", advance);
        Assert.Contains("  label content: [d1ddec] Rank 1\\n[26d4df]Rank 1: the thrust hits harder.\n", advance);
        Assert.Contains("  label content: [d1ddec] Rank 2[f82b2b](unlocks at skill level 1)\\n", advance);
        Assert.Contains("  label desc: Rank 1: the thrust hits harder.\n", advance);
        Assert.Contains("  label point_value: [0eef48]1\n", advance);
        Assert.Contains("  label money_value: [0eef48]100\n  button advup_btn\n", advance);
        Assert.Contains("skill: Kai ranked skill 10021 up to rank 1 for 100 coins", log);
        Assert.Contains("  label skill_name: [d1ddec]Rising Blade[d1ddec] Rank 1[19d42b] unlocked\n", Window(screens[21], "tip_unlock_ui_window"));
        advance = Window(screens[21], "second_skill_ui_window");
        Assert.Contains("  label desc: Rank 2: the thrust hits harder still.\n", advance);
        Assert.Contains("  label remain_point_value: [26d4df]7/10", advance);
        Assert.Contains("  label money_value: [f82b2b]300\n", advance);
        Assert.Contains("  label head: Not enough coins\n", Window(screens[22], "money_notenough_ui_window"));
        Assert.Equal(1, log.Split("skill: Kai ranked").Length - 1);
    }

    /// <summary>
    /// A fallen hero revives: a new role wins the chapter's two levels on auto (Autobtn, kept from fight to fight),
    /// which opens Bandit Camp's hard difficulty (ResMapList.revive.json: the level window picks it, btn_diffcult2),
    /// whose bandits hit a level-1 hero hard. Left idle (auto off) the hero falls: the loss is reported and the end
    /// window offers the revive, free below level 10 ("Revive free"); touched (CSPworldReviveReq) the hero stands
    /// again at full HP, the level's clock going on from the time left; on auto it wins the level, settled by the
    /// server after the revive.
    /// </summary>
    [Fact]
    public void AFallenHeroRevivesAndFightsOn()
    {
        System.Diagnostics.Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        string log;
        try
        {
            // The steps that wait for a level's loading or the way back to the city wait for the game's own log lines
            // (the monsters made, the city entered), not a count of frames: loading takes longer on a loaded machine.
            // The idle hero's fall takes its own time (the bandits' blows are random, 600 to 1200 frames seen): the
            // wait is for the server's loss, reported by the client as the hero falls. The hard level starts on auto
            // (kept from the levels before): it is turned off as the fight window shows at the end of the hero's
            // entrance (InsceneOver, 28 of the game's frames after the monsters are made, nothing logged), so the
            // hero strikes each bandit once at most (a crit takes 2347 of its 3000 HP); on auto for 60 frames after the monsters came, two
            // crits felled both.
            output = StartRun.RunUntil(ToTheFight.Replace("screen\n", "") +
                "click play_ui_window/Autobtn\n" + StartRun.BackInTheCity +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level2/btn\nframes 30\nclick fuben_level_ui_window/btn_level_up\n" + StartRun.BackInTheCity +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level2/btn\nframes 30\nscreen\n" +
                "click fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 30\nclick play_ui_window/Autobtn\n" +
                "#until dungeon: Kai lost 20102\nframes 30\nscreen\n" +
                "click LevelEnd_ui_window/Resurrection_btn\n#until dungeon: Kai revives in 20102\nframes 10\nscreen\nclick play_ui_window/Autobtn\n" + StartRun.BackInTheCity + "screen\n",
                StartRun.CopyData(), maxFrames: 3000, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 5, "screens: " + (screens.Length - 1) + "\n" + output);
        Assert.Contains("dungeon: Kai won 10101", log);
        Assert.Contains("dungeon: Kai won 10102", log);

        // Bandit Camp again: its hard difficulty is open and chosen.
        string level = Window(screens[1], "fuben_level_ui_window");
        Assert.Contains("  label txt_level_title: Bandit Camp\n", level);
        Assert.Contains("  button btn_diffcult2\n", level);
        Assert.Contains("  label txt_num2: 0/1\n", Window(screens[1], "fuben_ui_window"));

        // The hero fell: the loss reported, the end window's revive is free.
        Assert.Contains("dungeon: Kai starts 20102", log);
        Assert.Contains("dungeon: Kai lost 20102", log);
        string end = Window(screens[2], "LevelEnd_ui_window");
        Assert.Contains("  button Resurrection_btn\n  label label: Revive free\n", end);
        Assert.Contains("  label sign_Label: [f82b2b]Paused\n", end);
        Assert.DoesNotContain("[window] play_ui_window\n", screens[2]);

        // Revived: the fight window back, the hero at full HP, the clock still running (no time-out).
        Assert.Contains("dungeon: Kai revives in 20102", log);
        string fight = Window(screens[3], "play_ui_window");
        Assert.Contains("  label HPnum: [f9f8ec]100%\n", fight);
        Assert.Matches("label label: \\[d5e6fd\\]02:[0-5][0-9]\n", fight);
        Assert.DoesNotContain("[window] lose_ui_window\n", screens[3]);

        // On auto the hero won the level after its revive, back in the city.
        Assert.Contains("dungeon: Kai won 20102", log);
        Assert.Contains("[window] juxianzhuang_ui_window\n", screens[4]);
    }

    /// <summary>
    /// The elite levels: the dungeon list's btn_better (shown as the first chapter holds fightable difficulty-4
    /// levels) shows the chapter's elite levels and the day's elite runs (10/10); Woods Edge's elite level is fought
    /// (its run used: 9/10) and its win brings two Fire Runes into the rune bag (FUWEN_ADD). An elite run's buy
    /// (add_shura_btn, PWORLD_BUY_SWEEP_TIMES) costs 20 diamonds: refused. The three Fire Runes are combined
    /// (rune_sec_ui_window's btn_compose, FUWEN_COMPOSE_UNEQUIP: 500 coins) into a Fire Rune II.
    /// </summary>
    [Fact]
    public void AnEliteLevelIsWonItsRunesCombinedAndARunBuyRefused()
    {
        System.Diagnostics.Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        string log;
        try
        {
            output = StartRun.RunUntil(
                "frames 3\nframes 200\nkey Space\nframes 30\n" +
                "type UserName elite\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
                "click item2\ntype input_name Eve\nclick btn_enter\nframes 600\n" +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/btn_better\nframes 30\nscreen\n" +
                "click fuben_ui_window/Level1/btn\nframes 30\nscreen\n" +
                "click fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 60\nclick play_ui_window/Autobtn\n" +
                "#until dungeon: Eve won 40101\nframes 150\n" + StartRun.BackInTheCity +
                "click teamfuben_btn\nframes 30\nscreen\nclick fuben_ui_window/btn_custom\nframes 10\nclick fuben_ui_window/btn_better\nframes 30\nclick fuben_ui_window/add_shura_btn\nframes 20\nscreen\n" +
                "click BuyDiamond_ui_window/Buy/Btn\n#until dungeon: Eve cannot buy an elite run\nframes 10\nscreen\n" +
                "click BuyDiamond_ui_window/cancel/Btn\nframes 10\nclick fuben_ui_window/back_btn\nframes 20\n" +
                "click main_ui_window/btn_rune\nframes 30\nscreen\n" +
                "click rune_main_ui_window/bagItem_0\nframes 20\nclick equip_tips_ui_window/composebtn\nframes 30\nscreen\n" +
                "click rune_sec_ui_window/btn_compose\n#until rune: Eve combined 850001 into 850011\nframes 30\nscreen\n",
                StartRun.CopyData(), maxFrames: 3000, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 9, "screens: " + (screens.Length - 1) + "\n" + output);

        // The elite tab: the chapter's two elite levels, the day's runs; Woods Edge's elite level window.
        string list = Window(screens[1], "fuben_ui_window");
        Assert.Contains("  button btn\n  button btn\n  button btn_custom\n  label btn_title: Normal\n  button btn_better\n  label btn_title: Elite\n", list);
        Assert.Contains("  label num_label: 10/10\n  button add_shura_btn\n", list);
        string level = Window(screens[2], "fuben_level_ui_window");
        Assert.Contains("  label txt_level_title: Woods Edge\n", level);
        Assert.Contains("  label txt_remain_time: Elite runs left: \n  label value: 10/10\n", level);
        Assert.Contains("  button btn_diffcult1\n  label btn_title: Elite\n", level);

        // Won on auto: a run used, the chapter's elite star box counts it, two Fire Runes came.
        Assert.Contains("dungeon: Eve starts 40101", log);
        Assert.Contains("  label txt_num3: 1/2\n", Window(screens[3], "fuben_ui_window"));
        Assert.Contains("  label num_label: 9/10\n  button add_shura_btn\n", Window(screens[4], "fuben_ui_window"));

        // The run's buy: its price and the buys of the day (VIP 0: one); bought without diamonds: refused.
        Assert.Contains("  label DescribeLabel: Buy an elite run for 20 diamonds?\n  label CantBuy: Bought today: 0/1\n",
            Window(screens[4], "BuyDiamond_ui_window"));
        Assert.Contains("  label head: Not enough diamonds\n", Window(screens[5], "money_notenough_ui_window"));
        Assert.DoesNotContain("bought 1 elite runs", log);

        // Three Fire Runes in the rune bag (one cell), the three slots of the combine window filled (no diamonds),
        // combined: one Fire Rune II left, 500 coins taken.
        Assert.Contains("  button bagItem_0\n  label num: 3\n  button tab_0\n", Window(screens[6], "rune_main_ui_window"));
        string compose = Window(screens[7], "rune_sec_ui_window");
        Assert.Contains("  button frame1\n  label label: \n  button frame2\n  label label: \n  button frame3\n  label label: \n", compose);
        Assert.Contains("  label txt_compose_num: 1\n  label btn_title: 500\n  label value: 0\n", compose);
        Assert.Contains("rune: Eve combined 850001 into 850011, coins 630", log);
        string runes = Window(screens[8], "rune_main_ui_window");
        Assert.Contains("  button bagItem_0\n  label num: 1\n  button tab_0\n", runes);
        Assert.Contains("  label num_label: 630\n", runes);
    }
}
