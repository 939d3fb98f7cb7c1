using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The store, lottery, VIP and charge against the game-server stand-in (its own process), played by touch in the
/// start (its own process) after the login chain; the results are read from the start's screen output and the
/// server's log.
/// </summary>
[Collection("Engine")]
public class StoreTests
{
    const string Login =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName {0}\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name {1}\nclick btn_enter\nframes 600\n#until [DataEye] login ELE_MainCityLoading\nframes 30\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>
    /// Runs the login chain of a new account, then the commands (their "#until" lines waiting for the start's or the
    /// server's output), with the server; gives the screens and the server's log.
    /// </summary>
    static string[] Play(string account, string role, string commands, int screens, out string log)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            output = StartRun.RunUntil(string.Format(Login, account, role) + commands, StartRun.CopyData(), server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] parts = output.Replace("\r", "").Split("> screen\n");
        Assert.True(parts.Length == screens + 1, "screens: " + (parts.Length - 1) + "\n" + output);
        return parts;
    }

    /// <summary>
    /// The main city's ico_store opens the escort store (shop 108) with the goods the server lists
    /// (CSShopPayUpdateReq) from the shop rows; the herbs are bought (CSShopBuyItemReq): the coins fall from
    /// 1000 to 900 and the herbs reach the bag; the jade seal at 5000 coins is more than the role has, so the
    /// buy window opens the not-enough window for coins and nothing is sent. The window's rightBtn goes on to the
    /// wheel points, country and normal stores, each listed by the server (a good short of its currency goes to
    /// the not-enough window).
    /// </summary>
    [Fact]
    public void TheStoreSellsGoodsForCoinsAndSendsTooFewToTheNotEnoughWindow()
    {
        string log;
        string[] s = Play("shopper", "Sam",
            "click ico_store\n#until store: Sam shop 108 listed\nframes 30\nscreen\n" +
            "click 1_storeItem\nframes 30\nscreen\n" +
            "click itemBuy_ui_window/BuyBtn\n#until store: Sam bought\nframes 30\nscreen\n" +
            "click 2_storeItem\nframes 30\nclick itemBuy_ui_window/BuyBtn\nframes 60\nscreen\n" +
            "click money_notenough_ui_window/bg_blk\nframes 10\nclick itemBuy_ui_window/btnClose\nframes 10\n" +
            "click store_ui_window/rightBtn\n#until store: Sam shop 109 listed\nframes 30\nscreen\nclick 1_storeItem\nframes 30\nclick itemBuy_ui_window/BuyBtn\nframes 60\nscreen\n" +
            "click money_notenough_ui_window/bg_blk\nframes 10\nclick itemBuy_ui_window/btnClose\nframes 10\n" +
            "click store_ui_window/rightBtn\n#until store: Sam shop 115 listed\nframes 30\nscreen\n" +
            "click store_ui_window/rightBtn\n#until store: Sam shop 101 listed\nframes 30\nscreen\n" +
            "click store_ui_window/back_btn/back_btn\nframes 30\nclick beibao\nframes 30\n" +
            "click weapon_main_ui_window/packItem_2\nframes 30\nscreen\n" +
            "click equip_tips_ui_window/salebtn\nframes 30\nclick SaleItem__ui_window/btn_sell\n#until bag: Sam sold\nframes 10\n", 9, out log);

        string store = Window(s[1], "store_ui_window");
        Assert.Contains("  label storename: Escort Store\n", store);
        Assert.Contains("  label label_currency_value: 1000\n", store);
        Assert.Contains("  button 1_storeItem\n  label name: Healing Herb\n  label num: 5\n  label price: [ffffff]100[-]\n", store);
        Assert.Contains("  button 2_storeItem\n  label name: Jade Seal\n  label price: [ff3a3a]5000[-]\n", store);

        string buy = Window(s[2], "itemBuy_ui_window");
        Assert.Contains("  label name: Healing Herb\n", buy);
        Assert.Contains("  label price: [ffffff]100[-]\n  label price_label: Count: 5\n", buy);

        Assert.Equal("", Window(s[3], "itemBuy_ui_window"));
        Assert.Contains("  label label_currency_value: 900\n", Window(s[3], "store_ui_window"));

        string notEnough = Window(s[4], "money_notenough_ui_window");
        Assert.Contains("  label head: Not enough coins\n", notEnough);
        Assert.Contains("  button 0_money_notenough_item\n  label label: Shake the gold tree\n", notEnough);
        Assert.Contains("  label label_currency_value: 900\n", Window(s[4], "store_ui_window"));

        // rightBtn: the wheel points store (none held: its Soul Stone goes to the not-enough window), the country
        // store (in feats), the normal store (in coins), each with the goods the server lists.
        Assert.Contains("  label storename: Wheel Points Store\n", Window(s[5], "store_ui_window"));
        Assert.Contains("  label label_currency_value: 0\n", Window(s[5], "store_ui_window"));
        Assert.Contains("  button 1_storeItem\n  label name: Soul Stone\n  label price: [ff3a3a]50[-]\n", Window(s[5], "store_ui_window"));
        Assert.Contains("  button bg_blk\n", Window(s[6], "money_notenough_ui_window"));
        Assert.Contains("  label storename: Country Store\n", Window(s[7], "store_ui_window"));
        Assert.Contains("  button 2_storeItem\n  label name: Spirit Bead\n  label num: 5\n  label price: [ff3a3a]150[-]\n", Window(s[7], "store_ui_window"));
        Assert.Contains("  label storename: Store\n", Window(s[8], "store_ui_window"));
        Assert.Contains("  button 1_storeItem\n  label name: Healing Herb\n  label num: 10\n  label price: [ffffff]200[-]\n", Window(s[8], "store_ui_window"));

        Assert.Contains("  label label_name: [ffffff]Healing Herb\n", Window(s[9], "equip_tips_ui_window"));
        Assert.Contains("  button packItem_2\n  label num: 5\n", Window(s[9], "weapon_main_ui_window"));
        Assert.Contains("  label num_label: 900\n", Window(s[9], "weapon_main_ui_window"));

        Assert.Contains("store: Sam shop 108 listed, 4 goods", log);
        Assert.Contains("store: Sam shop 109 listed, 2 goods", log);
        Assert.Contains("store: Sam shop 115 listed, 2 goods", log);
        Assert.Contains("store: Sam shop 101 listed, 2 goods", log);
        Assert.Contains("store: Sam bought 5 of 200201 for 100, coins 900", log);
        // A good bought is sold back at its row's price (the server prices every item the tips offer to sell).
        Assert.Contains("bag: Sam sold 1 of 200201, coins 902", log);
        Assert.DoesNotContain("of 200202", log);
        Assert.DoesNotContain("of 200302", log);
    }

    /// <summary>
    /// The top bar's add_gold_btn opens the charge window (its packs from the diamond rows, the VIP progress);
    /// its ico_pricebag (the role never charged) shows the first charge's gift (award 400010), whose get_label goes
    /// back to the charge window; buying a pack on the editor platform sends the GM command buy_diamond, which the server refuses: an error
    /// window, the diamonds still 0. The charge window's btn_checkout opens the VIP window: the role's VIP
    /// level 0 with its points, and the rights of VIP 1 with its gift (the Jade Robe, a costume, by its name, and
    /// coins), paged to VIP 2.
    /// </summary>
    [Fact]
    public void AChargeEndsUnpaidAndTheVipWindowShowsTheLevelAndItsRights()
    {
        string log;
        string[] s = Play("payer", "Pat",
            "click juxianzhuang_ui_window/add_gold_btn\n#until logic: CS_LOGIC_CMD_DIAMOND_UIINFO\nframes 30\nscreen\n" +
            "click charge__ui_window/ico_pricebag\nframes 30\nscreen\nclick first_charge_ui_window/get_label\nframes 30\n" +
            "click charge__ui_window/DiamondItem0/btn_buy\n#until gm: Pat buy_diamond\nframes 30\nscreen\n" +
            "click error_ui_window/okBtn\nframes 30\nclick charge__ui_window/btn_checkout\nframes 60\nscreen\n" +
            "click vip_ui_window/nextBtn\nframes 30\nscreen\n", 5, out log);

        string charge = Window(s[1], "charge__ui_window");
        Assert.Contains("  label label_grade: 0\n  label label_sign: Charge 100 more for VIP 1\n  label label_progress: 0/100\n", charge);
        Assert.Contains("  label Label: 60\n  label btn_buy: 6.0 yuan\n  button btn_buy\n  label Label: 300\n  label btn_buy: 30.0 yuan\n", charge);

        Assert.Contains("[window] first_charge_ui_window\n  button item1\n  label lable: [ffffff]Coins\n  label num: 10000\n", s[2]);
        Assert.Contains("  label lable: [4be432]Strengthening Stone\n  label num: 5\n", s[2]);
        Assert.DoesNotContain("button item4", s[2]);
        Assert.DoesNotContain("[window] first_charge_ui_window", s[3]);

        Assert.Contains("  label content: The payment was not made\n", Window(s[3], "error_ui_window"));
        Assert.Contains("  label num_label: 1000\n  button icon\n  label num_label: 0\n", Window(s[3], "charge__ui_window"));
        Assert.Contains("gm: Pat buy_diamond 2 refused, diamonds 0", log);

        string vip = Window(s[4], "vip_ui_window");
        Assert.Contains("  label label_viplevel: VIP level v0\n  label label_vipPrice: Charge 100 more for VIP 1\n  label num: 0/100\n", vip);
        Assert.Contains("  label label_title: VIP 1 rights\n", vip);
        Assert.Contains(": 1.The wanderer's store opens\n", vip);
        Assert.Contains(": 2.Buy stamina 4 times a day\n", vip);
        Assert.Contains(": 3.Up to 15 skill points\n", vip);
        Assert.Contains("  button frame\n  label name: Jade Robe\n  label num: 1\n  button frame\n  label name: \n  label num: 5000\n", vip);
        vip = Window(s[5], "vip_ui_window");
        Assert.Contains("  label label_title: VIP 2 rights\n", vip);
        Assert.Contains(": 1.Buy stamina 6 times a day\n", vip);
        Assert.Contains(": 2.Up to 20 skill points\n", vip);
        Assert.Contains(": 3.Team dungeon rewards up to x3\n", vip);
        Assert.Contains(": 4.All rights of VIP 1\n", vip);
        Assert.Contains("  label label_viplevel: VIP level v0\n", vip);
    }

    /// <summary>
    /// The top bar's add_wood_btn opens the stamina buy (BuyDiamond_ui_window): the first buy of the day is free
    /// and brings 60 stamina (CSPworldBuyPower; the top bar goes from 50 to 110); the second costs 20 diamonds,
    /// which the role has not, so the buy window sends it to the charge window and nothing is bought. The charge
    /// window's second VIP button (btn_checkout1) opens the VIP window.
    /// </summary>
    [Fact]
    public void StaminaIsBoughtOnceFreeThenNeedsDiamonds()
    {
        string log;
        string[] s = Play("runner", "Ray",
            "click juxianzhuang_ui_window/add_wood_btn\nframes 30\nscreen\n" +
            "click BuyDiamond_ui_window/Buy/Btn\n#until power: Ray bought\nframes 30\nscreen\n" +
            "click BuyDiamond_ui_window/Buy/Btn\n#until logic: CS_LOGIC_CMD_DIAMOND_UIINFO\nframes 30\nscreen\n" +
            "click charge__ui_window/btn_checkout1\nframes 60\nscreen\n", 4, out log);

        Assert.Contains("  label num_label: 50 / 100\n", Window(s[1], "juxianzhuang_ui_window"));
        string buy = Window(s[1], "BuyDiamond_ui_window");
        Assert.Contains("  label DescribeLabel: Buy 60 stamina for 0 diamonds?\n  label CantBuy: Bought 0/2 today (more at VIP 1)\n", buy);

        Assert.Contains("  label txt_info: Stamina bought\n", Window(s[2], "tips_ui_window"));
        Assert.Contains("  label num_label: [0eef48]110[-] / 100\n", Window(s[2], "juxianzhuang_ui_window"));
        Assert.Contains("  label DescribeLabel: Buy 60 stamina for 20 diamonds?\n  label CantBuy: Bought 1/2 today (more at VIP 1)\n", Window(s[2], "BuyDiamond_ui_window"));

        Assert.Contains("  label label_progress: 0/100\n", Window(s[3], "charge__ui_window"));
        Assert.Contains("  label num_label: [0eef48]110[-] / 100\n", Window(s[3], "juxianzhuang_ui_window"));
        Assert.Contains("power: Ray bought 60 for 0 diamonds, stamina 110, 1 bought today", log);
        Assert.DoesNotContain("2 bought today", log);
        Assert.Contains("  label label_viplevel: VIP level v0\n", Window(s[4], "vip_ui_window"));
    }

    /// <summary>
    /// The top bar's add_coin_btn opens the gold tree: 2 free shakes today (VIP 0); each shake (CSRequestShakeReq)
    /// brings its gold (100, then 120) to the coins; with none left the shake buttons are gone and no third
    /// shake reaches the server. A touch on its background (btn_bg) closes it.
    /// </summary>
    [Fact]
    public void TheGoldTreeIsShakenForGoldUntilTheDaysShakesAreUsed()
    {
        string log;
        string[] s = Play("shaker", "Sue",
            "click juxianzhuang_ui_window/add_coin_btn\n#until logic: CS_LOGIC_CMD_SHAKEMONEY_UIINFO\nframes 30\nscreen\n" +
            "click yaoqianshu_ui_window/btn_one\n#until goldtree: Sue shook\nframes 80\nscreen\n" +
            "click yaoqianshu_ui_window/btn_one\n#until goldtree: Sue shook\nframes 80\nscreen\n" +
            "click yaoqianshu_ui_window/btn_one\nframes 30\nscreen\nclick yaoqianshu_ui_window/btn_bg\nframes 30\nscreen\n", 5, out log);

        string tree = Window(s[1], "yaoqianshu_ui_window");
        Assert.Contains("  label txt_times: 2/2\n  label txt_diamond_num: Free\n  label txt_gold_num: 100\n  button btn_one\n", tree);
        Assert.Contains("  label num_label: 1000\n", tree);

        tree = Window(s[2], "yaoqianshu_ui_window");
        Assert.Contains("  label txt_times: 1/2\n  label txt_diamond_num: Free\n  label txt_gold_num: 120\n  button btn_one\n  label label_num: 100\n", tree);
        Assert.Contains("  label num_label: 1100\n", tree);

        tree = Window(s[3], "yaoqianshu_ui_window");
        Assert.Contains("  label txt_times: 0/2\n", tree);
        Assert.Contains("  label label_num: 120\n", tree);
        Assert.DoesNotContain("button btn_one", tree);
        Assert.Contains("  label num_label: 1220\n", tree);

        Assert.Contains("! no active object btn_one under yaoqianshu_ui_window", s[3]);
        Assert.Contains("  label num_label: 1220\n", Window(s[4], "yaoqianshu_ui_window"));
        Assert.Equal("", Window(s[5], "yaoqianshu_ui_window"));
        Assert.Contains("[window] juxianzhuang_ui_window\n", s[5]);
        Assert.Contains("goldtree: Sue shook 1 for 100 coins, coins 1100, 1 shaken today", log);
        Assert.Contains("goldtree: Sue shook 1 for 120 coins, coins 1220, 2 shaken today", log);
        Assert.DoesNotContain("3 shaken today", log);
    }

    /// <summary>
    /// The gold tree's several shakes: btn_more opens its second window (yaoqianshu_sec_ui_window) with the day's free
    /// shakes' cost (0) and their gold (100 + 120); its btn_ok shakes them at once.
    /// </summary>
    [Fact]
    public void TheGoldTreesShakesLeftAreShakenAtOnceFromItsSecondWindow()
    {
        string log;
        string[] s = Play("shakeall", "Sam",
            "click juxianzhuang_ui_window/add_coin_btn\n#until logic: CS_LOGIC_CMD_SHAKEMONEY_UIINFO\nframes 30\nclick yaoqianshu_ui_window/btn_more\nframes 30\nscreen\n" +
            "click yaoqianshu_sec_ui_window/btn_ok\n#until goldtree: Sam shook\nframes 80\nscreen\n", 2, out log);
        Assert.Contains("[window] yaoqianshu_sec_ui_window\n  button btn_bg\n  label label: 0\n  label label: 220\n  button btn_ok\n  label txt_title: Shake\n", s[1]);
        Assert.Equal("", Window(s[2], "yaoqianshu_sec_ui_window"));
        Assert.Contains("  label txt_times: 0/2\n", Window(s[2], "yaoqianshu_ui_window"));
        Assert.Contains("goldtree: Sam shook 2 for 220 coins, coins 1220, 2 shaken today", log);
    }

    /// <summary>
    /// The main city's ico_baozang opens the treasure pavilion: one free gold draw today. The gold draw
    /// (CSDrawDoReq) shows its item, drawn from the pool's rows by weight, in the result window (free, the coins
    /// still 1000); the next gold draw costs 100 coins and shows its item of the pool, the coins at 900 (a Gilded Helm
    /// drawn shows equipGet_ui_window first, whose btn_certain goes on). Leaving the
    /// pavilion gives back the city's window and the small chat that the draws closed.
    /// </summary>
    [Fact]
    public void AGoldDrawShowsItsItemFirstFreeThenForCoins()
    {
        string log;
        // (the pavilion's data comes with the login's INFO, waited for with the city, so ico_baozang opens it at once:
        // its DRAW_INFO is asked only when that is missing; a result shows its items 3.85 s after the draw's answer)
        // (a Gilded Helm drawn, about one draw in six, stops the result at equipGet_ui_window until its btn_certain)
        const string Orange = "click equipGet_ui_window/btn_certain\nframes 30\n";
        string[] s = Play("drawer", "Dee",
            "click ico_baozang\nframes 30\nclick lottery_ui_window/btn_gold\nframes 30\nscreen\n" +
            "click lottery_sec_ui_window/draw_one\n#until draw: Dee drew 1 of type 1\nframes 170\n" + Orange + "screen\n" +
            "click lotteryResult_ui_window/btn_certain\nframes 30\nclick lottery_sec_ui_window/draw_one\n#until draw: Dee drew 1 of type 1\nframes 170\n" + Orange + "screen\n" +
            "click lotteryResult_ui_window/btn_certain\nframes 30\nclick lottery_sec_ui_window/draw_ten\n#until draw: Dee drew 10 of type 1\nframes 270\n" +
            string.Concat(System.Linq.Enumerable.Repeat(Orange, 10)) + "screen\n" +
            "click lotteryResult_ui_window/btn_certain\nframes 30\nclick lottery_sec_ui_window/bg\nframes 30\nclick lottery_ui_window/back_btn/back_btn\nframes 30\nscreen\n", 5, out log);

        Assert.Contains("  label goldFreeSec: Free draws 1/1\n", Window(s[1], "lottery_ui_window"));
        Assert.Contains("  label oneFreeSec: Free draws 1/1\n  label label: One draw\n  label cost_value_one: Free\n", Window(s[1], "lottery_sec_ui_window"));

        string result = Window(s[2], "lotteryResult_ui_window");
        const string pool = @"  button item\n  label name: (\[4be432\]Spirit Bead|\[ffffff\]Healing Herb\n  label num: 2|\[ffffff\]Iron Ore\n  label num: 3|\[ffe400\]Gilded Helm\n  label label_star: ★★)\n";
        Assert.Matches(@"  label label_tips: You drew:\n  label num: 1000\n" + pool, result);

        result = Window(s[3], "lotteryResult_ui_window");
        Assert.Matches(@"  label num: 900\n" + pool, result);
        Assert.Contains("  label oneFreeSec: No free draws left today\n  label label: One draw\n  label cost_value_one: 100\n", Window(s[3], "lottery_sec_ui_window"));
        Assert.Contains("  label num_label: 900\n", Window(s[3], "lottery_sec_ui_window"));

        Assert.Matches("draw: Dee drew 1 of type 1 for free, first (1 of 200211|2 of 200201|3 of 200001|1 of 824003), coins 1000", log);
        Assert.Matches("draw: Dee drew 1 of type 1 for 100 coins, first (1 of 200211|2 of 200201|3 of 200001|1 of 824003), coins 900", log);
        // Ten gold draws for the 900 coins left: each item in its slot of the ten.
        result = Window(s[4], "lotteryResult_ui_window");
        Assert.Contains("  label label_tips: Your ten draws:\n", result);
        Assert.Contains("  button item1\n  label name: ", result);
        Assert.Contains("  button item10\n  label name: ", result);
        Assert.Contains("draw: Dee drew 10 of type 1 for 900 coins", log);
        // Out of the pavilion, the city's window and the small chat the draws closed are back.
        Assert.Contains("  button beibao\n", Window(s[5], "juxianzhuang_ui_window"));
        Assert.Contains("  button btn_more\n", Window(s[5], "main_chat_ui_window"));
    }

    /// <summary>
    /// An orange piece drawn: the day's free gold draw, a day at a time (the server's clock moved on a day and the
    /// role logged in again, its INFO giving the day's free draw), until it brings the Gilded Helm (a quality-7 piece, about one draw in
    /// six): the result stops at equipGet_ui_window with the helm, whose btn_certain closes it and puts the helm
    /// in the result's slot; the helm is then a piece of the bag.
    /// </summary>
    [Fact]
    public void AnOrangePieceDrawnShowsItsWindowBeforeTheResult()
    {
        string clock = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(clock, "0");
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        Process p = null;
        string drawn = "", result = "", tip = "", log;
        try
        {
            string data = StartRun.CopyData(), account = "orange" + Guid.NewGuid().ToString("N").Substring(0, 8);
            for (int day = 0; day < 40 && !drawn.Contains("[window] equipGet_ui_window\n"); day++)
            {
                if (p != null) StartRun.Stop(p);
                System.IO.File.WriteAllText(clock, (24 * day).ToString());
                p = StartRun.Begin(data);
                TeamTests.LogIn(p, account, day == 0 ? "Ora" : null);
                TeamTests.Until(p, "click ico_baozang\nframes 30\nclick lottery_ui_window/btn_gold", "label cost_value_one: Free");
                drawn = TeamTests.Until(p, "click lottery_sec_ui_window/draw_one", "label label_tips: You drew:");
            }
            result = TeamTests.Until(p, "click equipGet_ui_window/btn_certain", "Gilded Helm\n");
            StartRun.Send(p, "click lotteryResult_ui_window/btn_certain\nframes 30\nclick lottery_sec_ui_window/bg\nframes 30\nclick lottery_ui_window/back_btn/back_btn\nframes 30\nclick beibao\nframes 30");
            for (int i = 0; i < 6 && !tip.Contains("Gilded Helm\n"); i++)
            {
                tip = TeamTests.Screen(p, "click weapon_main_ui_window/packItem_" + i + "\nframes 30");
            }
        }
        finally
        {
            if (p != null) StartRun.Stop(p);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            System.IO.File.Delete(clock);
        }
        Assert.Contains("  label label_star: ★★\n  label label: Gilded Helm\n  label value: 200\n", Window(drawn, "equipGet_ui_window"));
        Assert.Contains("  label label_tips: You drew:\n  label num: 1000\n[window] equipGet_ui_window\n", drawn);
        Assert.Equal("", Window(result, "equipGet_ui_window"));
        Assert.Contains("  button item\n  label name: [ffe400]Gilded Helm\n  label label_star: ★★\n", Window(result, "lotteryResult_ui_window"));
        Assert.Contains("  label label_name: [ffe400]+1 Gilded Helm\n", tip);
        Assert.Matches("draw: Ora drew 1 of type 1 for free, first 1 of 824003, coins 1000", log);
    }
}
