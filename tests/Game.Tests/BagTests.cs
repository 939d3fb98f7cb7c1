using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The bag against the game-server stand-in (its own process), played by touch in the start (its own process):
/// a new account logs in, creates the role Ann and enters the main city, whose bag data (SCBagDataRsp) lists a
/// gift, fragments and ore with their counts; the main window's beibao button opens the bag
/// (weapon_main_ui_window); the ore's tips open and two are sold for coins; the gift bag is opened and its
/// contents arrive (SCBagChangePush); the fragments are combined twice over, and combining with too few left is
/// refused. The results are read from the start's screen output and the server's log.
/// </summary>
[Collection("Engine")]
public class BagTests
{
    const string Commands =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName bagger\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Ann\nclick btn_enter\nframes 600\nscreen\n" +
        "click beibao\nframes 30\nscreen\n" +
        "click weapon_main_ui_window/packItem_2\nframes 30\nscreen\n" +
        "click equip_tips_ui_window/salebtn\nframes 30\nclick SaleItem__ui_window/btn_plus\nframes 30\nscreen\n" +
        "click SaleItem__ui_window/btn_sell\nframes 200\n" +
        "click weapon_main_ui_window/packItem_0\nframes 30\nscreen\n" +
        "click pricebag_ui_window/okbtn\nframes 200\n" +
        "click weapon_main_ui_window/packItem_0\nframes 30\nclick equip_tips_ui_window/composebtn\nframes 30\nscreen\n" +
        "click Combain_ui_window/btn_plus\nframes 30\nclick Combain_ui_window/Btn\nframes 200\nscreen\n" +
        "click Combain_ui_window/Btn\nframes 200\nscreen\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>The bag's three first slots with their counts, and the coins on its top bar.</summary>
    static void Bag(string screen, int first, int second, int third, int coins)
    {
        string bag = Window(screen, "weapon_main_ui_window");
        Assert.Contains("  button packItem_0\n  label num: " + first + "\n  button packItem_1\n  label num: " + second + "\n" +
            (third > 0 ? "  button packItem_2\n  label num: " + third + "\n" : "  button back_btn\n"), bag);
        Assert.Contains("  button icon\n  label num_label: " + coins + "\n", bag);
    }

    [Fact]
    public void TheBagListsSellsOpensAGiftAndCombinesButNotWithTooFew()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        string log;
        try
        {
            output = StartRun.Run(Commands, StartRun.CopyData());
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 9, "screens: " + (screens.Length - 1) + "\n" + output);
        Assert.Contains("  label playerNameLabel: Ann\n", Window(screens[1], "juxianzhuang_ui_window"));

        // The bag lists what the server holds: the gift first, then by quality and id (shards, ore); coins on top.
        Bag(screens[2], 1, 7, 5, 1000);

        // The ore's tips, then two sold at 10 coins each.
        Assert.Contains("  label label_name: [ffffff]Iron Ore\n", Window(screens[3], "equip_tips_ui_window"));
        Assert.Contains("  label labelType: Type: Material\n", Window(screens[3], "equip_tips_ui_window"));
        Assert.Contains("  label label_value_center: 2/5\n", Window(screens[4], "SaleItem__ui_window"));
        Assert.Contains("  label label_value_below: 20\n", Window(screens[4], "SaleItem__ui_window"));
        Bag(screens[5], 1, 7, 3, 1020);

        // The gift bag: its window lists its contents (2 ore, 100 coins), and opening it brings them.
        string gift = Window(screens[5], "pricebag_ui_window");
        Assert.Contains("  label title2: Small Gift\n", gift);
        Assert.Contains("  label name: [ffffff]Iron Ore\n  label num: [4be432]X2\n", gift);
        Assert.Contains("  label name: [ffffff]Coins\n  label num: [4be432]X100\n", gift);
        Bag(screens[6], 7, 5, 0, 1120);

        // The fragments (now first): 7 make two Blade Cores at 3 each (100 coins each); with 1 left none can be
        // made, and the window refuses the combine with its tip, asking nothing of the server.
        Assert.Contains("  label label_value_center: 1/2\n", Window(screens[6], "Combain_ui_window"));
        Bag(screens[7], 2, 1, 5, 1020);
        Assert.Contains("  label label_value_center: 0/0\n", Window(screens[7], "Combain_ui_window"));
        Assert.Equal("", Window(screens[7], "error_ui_window"));
        Assert.Contains("  label txt_info: [f51414]Not enough materials\n", Window(screens[8], "tips_ui_window"));
        Bag(screens[8], 2, 1, 5, 1020);

        Assert.Contains("bag: Ann sold 2 of 200001, coins 1020", log);
        Assert.Contains("bag: Ann used 1 of gift 300001", log);
        Assert.Contains("bag: Ann combined 2 of 200102", log);
        Assert.DoesNotContain("bag: Ann cannot combine", log);
    }

    /// <summary>
    /// The choice bag: a Weapon Chest (kind 14) bought for 300 coins in the escort leader's store; its tips in the bag
    /// offer usebtn, which opens its window (price_select_ui_window) with its three weapons and 3 Blade Shards (their
    /// count on the row); the Twin Pistols are chosen and taken (BAG_COMPOSE, then BAG_GIFT_USE with the weapon): the
    /// chest goes, the pistols come as a piece.
    /// </summary>
    [Fact]
    public void AChoiceBagGivesTheWeaponChosen()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output, log;
        try
        {
            output = StartRun.RunUntil(Commands.Substring(0, Commands.IndexOf("click beibao")).Replace("bagger", "chooser") +
                "click ico_store\n#until store: Ann shop 108 listed\nframes 30\nclick 4_storeItem\nframes 30\n" +
                "click itemBuy_ui_window/BuyBtn\n#until store: Ann bought\nframes 30\nclick store_ui_window/back_btn/back_btn\nframes 30\n" +
                "click beibao\nframes 30\nscreen\nclick weapon_main_ui_window/packItem_0\nframes 30\nscreen\n" +
                "click equip_tips_ui_window/usebtn\nframes 30\nscreen\nclick price_select_ui_window/scrollRoot/clothes_show_item1\nframes 10\n" +
                "click price_select_ui_window/selectReqBtn\n#until bag: Ann chose\nframes 60\nscreen\n", StartRun.CopyData(), server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] s = output.Replace("\r", "").Split("> screen\n");
        Assert.True(s.Length == 6, output);
        Assert.Contains("store: Ann bought 1 of 300201 for 300, coins 700", log);
        string tips = Window(s[3], "equip_tips_ui_window");
        Assert.Contains("  label label_name: [3fa7ff]Weapon Chest\n", tips);
        Assert.Contains("  button usebtn\n", tips);
        Assert.Contains("  label title: [3fa7ff]Weapon Chest\n  button clothes_show_item0\n  label name: [ffffff]Iron Spear\n" +
            "  label txt_weapon_kind: Spear\n  button clothes_show_item1\n  label name: [ffffff]Twin Pistols\n" +
            "  label txt_weapon_kind: Pistols\n  button clothes_show_item2\n  label name: [ffffff]Iron Hammer\n" +
            "  label txt_weapon_kind: Hammer\n  button clothes_show_item3\n  label name: [4be432]Blade Shard\n  label txt_weapon_kind: \n" +
            "  label num: 3\n",
            Window(s[4], "price_select_ui_window"));
        Assert.Contains("bag: Ann chose 820006 from choice bag 300201", log);
        Assert.Equal("", Window(s[5], "price_select_ui_window"));
        Assert.Contains("  label txt_info: Received [3fa7ff]Twin Pistols X1\n", Window(s[5], "tips_ui_window"));
        Assert.Contains("  button packItem_0\n  label label_star: ★\n  button packItem_1\n", Window(s[5], "weapon_main_ui_window"));
    }
}
