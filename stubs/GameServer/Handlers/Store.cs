// Stand-in of the game's servers: the logic server's store. It keeps each role's goods of each store (the
// server's own copy of the shop rows the client ships, tools/start-tables/rows/ResShopList.*.json: item, count,
// price in a currency, bought or not) and answers from them: a store's goods (SHOP_PAYUPDATA, a paid refresh
// costing its refresh price) and buying one of them (SHOP_BUYITEM: its price in the store's currency leaves
// the bag, the goods come in, pushed as BAG_CHANGE before the reply; refused when the money is short or the
// goods are bought already). Money moves through BagFeature; nothing here grants money.
// The diamond charge: the login's client switch says payment is on (GET_ACC, NEW_USER), a charge may be
// tried (PLAYER_CAN_BUY), and the GM command the editor platform sends in place of a payment (GM_EXECUTE
// buy_diamond) is refused (ERRNO_PAY_ORDER_ERROR): no diamond comes without a payment, and no GM command is
// served.
// Stamina: each role's stamina (item 100010, kept here, not in the bag) and the buys of the day, in the login
// INFO (pworldDataRsp.power); a buy (PWORLD_BUY_POWER) costs the day's next price in diamonds (the first free)
// and brings 60 stamina, pushed as BAG_CHANGE; refused past the VIP level's buys of the day or with too few
// diamonds.
// The treasure pavilion (lottery): each role's free gold draws of the day and when the next is free, in the
// login INFO and DRAW_INFO (with the soul box's card of the week); a draw (DRAW_DO) is free when one is due,
// else costs its price (gold draws in coins, the others in diamonds; ten draws at 9 tenths), and brings items
// drawn from the pool's rows by their weights to the bag, pushed as BAG_CHANGE before the reply (a piece of
// equipment drawn comes as a piece, pushed as EQUIP_GET_PUSH).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class StoreFeature : IFeature
    {
        // ---------------------------------------------------------------- the server's catalogue

        /// <summary>One of a store's goods: item, count, price in the currency.</summary>
        public class Goods
        {
            public int ItemID;
            public int Num;
            public int Price;
            public int Currency;
        }

        // The wheel points store's and the country store's currencies (ResItemsList.srva.json).
        const int WheelPoints = 100140, Feats = 100115;

        /// <summary>A store's level (its shop row's level) and goods, by shop id.</summary>
        public class Shop
        {
            public int Level;
            public int RefreshCurrency;
            public int RefreshPrice;
            public Goods[] Goods;
        }

        // The shop rows of ResShopList.store.json and .srva.json (every store the store window's leftBtn/rightBtn
        // reach without VIP, StoreSys.InitStoreIndexData), their refresh price (ResBuytimesList) and goods:
        // price = the item's value x count x the shop's changecons.
        static readonly Dictionary<int, Shop> Shops = new Dictionary<int, Shop>
        {
            // The normal store (StoreSys.Shop_EST_Lv1_ID), in coins.
            {
                101, new Shop
                {
                    Level = 1, RefreshCurrency = BagFeature.Diamond, RefreshPrice = 20,
                    Goods = new[]
                    {
                        new Goods { ItemID = 200201, Num = 10, Price = 20 * 10, Currency = BagFeature.Coin },   // Healing Herb
                        new Goods { ItemID = 200211, Num = 1, Price = 30, Currency = BagFeature.Coin },         // Spirit Bead
                    }
                }
            },
            // The wheel points store (Shop_EST_ZhuanpanJifen_ID), in Wheel Points.
            {
                109, new Shop
                {
                    Level = 1, RefreshCurrency = BagFeature.Diamond, RefreshPrice = 20,
                    Goods = new[]
                    {
                        new Goods { ItemID = 200302, Num = 1, Price = 50, Currency = WheelPoints },             // Soul Stone
                        new Goods { ItemID = 200211, Num = 2, Price = 30 * 2, Currency = WheelPoints },         // Spirit Bead
                    }
                }
            },
            // The country store (Shop_Est_CountryGX_ID), in the feats the country's donations give.
            {
                115, new Shop
                {
                    Level = 1, RefreshCurrency = BagFeature.Diamond, RefreshPrice = 20,
                    Goods = new[]
                    {
                        new Goods { ItemID = 200201, Num = 5, Price = 20 * 5, Currency = Feats },               // Healing Herb
                        new Goods { ItemID = 200211, Num = 5, Price = 30 * 5, Currency = Feats },               // Spirit Bead
                    }
                }
            },
            // The escort leader's store (StoreSys.Shop_Est_Yabiao_ID, the main city's ico_store), in coins.
            {
                108, new Shop
                {
                    Level = 1, RefreshCurrency = BagFeature.Diamond, RefreshPrice = 20,
                    Goods = new[]
                    {
                        new Goods { ItemID = 200201, Num = 5, Price = 20 * 5, Currency = BagFeature.Coin },     // Healing Herb
                        new Goods { ItemID = 200202, Num = 1, Price = 5000, Currency = BagFeature.Coin },       // Jade Seal
                        new Goods { ItemID = 800001, Num = 1, Price = 100, Currency = BagFeature.Coin },        // Bounty Order
                        new Goods { ItemID = 300201, Num = 1, Price = 300, Currency = BagFeature.Coin },        // Weapon Chest
                    }
                }
            },
        };

        // ---------------------------------------------------------------- a role's stores

        public class State
        {
            // shop id -> which of its goods are bought (by 1-based index)
            public Dictionary<int, HashSet<int>> Bought = new Dictionary<int, HashSet<int>>();
            public Dictionary<int, int> Refreshes = new Dictionary<int, int>();
        }

        // Stamina: the role's start, its cap, what a buy brings; the price of the n-th buy of the day
        // (ResBuytimesList sys 3), the last repeating; the VIP levels' points and buys a day (ResVIPList).
        public const int Stamina = 100010;
        public const int VipPoints = 100050;
        const int StaminaStart = 50, StaminaMax = 100, StaminaBuy = 60;
        static readonly int[] BuyPrices = { 0, 20, 20 };
        static readonly int[] VipPointNeed = { 0, 100, 500 };
        static readonly int[] VipBuys = { 2, 4, 6 };

        public class Power
        {
            public int Num = StaminaStart;
            public int Bought;
        }

        static int VipLevel(Role role)
        {
            int points = BagFeature.Count(role, VipPoints);
            int lv = 0;
            while (lv + 1 < VipPointNeed.Length && VipPointNeed[lv + 1] <= points)
            {
                lv++;
            }
            return lv;
        }

        /// <summary>The role's stamina in the login INFO.</summary>
        static void PowerInfo(Call call, tortador.SCPackageBody body)
        {
            if (call.Role == null || body.pworldDataRsp == null)
            {
                return;
            }
            Power p = call.Role.Feature<Power>();
            lock (p)
            {
                body.pworldDataRsp.power = new tortador.Power { num = p.Num, maxNum = StaminaMax, times = p.Bought, fall_times = 0 };
            }
        }

        /// <summary>Buys stamina: refused past the day's buys of the VIP level or without the price in diamonds.</summary>
        static void BuyPower(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            Power p = call.Role.Feature<Power>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int price;
            lock (p)
            {
                if (p.Bought >= VipBuys[VipLevel(call.Role)])
                {
                    Log.Line("power: " + call.Role.Name + " cannot buy, " + p.Bought + " bought today");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                price = BuyPrices[Math.Min(p.Bought, BuyPrices.Length - 1)];
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < price)
                {
                    Log.Line("power: " + call.Role.Name + " cannot buy for " + price + " diamonds");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                if (price > 0)
                {
                    BagFeature.Add(call.Role, BagFeature.Diamond, -price, changed);
                }
                p.Bought++;
                p.Num += StaminaBuy;
                changed.Add(new tortador.BagItem { id = Stamina, num = p.Num });
            }
            Log.Line("power: " + call.Role.Name + " bought " + StaminaBuy + " for " + price + " diamonds, stamina " + p.Num + ", " + p.Bought + " bought today");
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        // The pavilion: free gold draws a day and their cooldown, the prices (ResConstantList.store.json), the soul
        // box's card of the week (ResCardStateList.store.json), and the pool's rows a draw takes each item from
        // by its weight: {item, count, weight}; the Gilded Helm (824003, an orange piece: type 80, quality 7) is given as
        // a piece of equipment (unworn, pushed as EQUIP_GET_PUSH), the others to the bag.
        const int FreeGoldDraws = 1, FreeGoldCooldown = 600, GoldDrawPrice = 100, DiamondDrawPrice = 280, SoulCardOfWeek = 30106;
        static readonly int[][] DrawPool = { new[] { 200211, 1, 10 }, new[] { 200201, 2, 30 }, new[] { 200001, 3, 60 }, new[] { 824003, 1, 20 } };
        static readonly HashSet<int> DrawnPieces = new HashSet<int> { 824003 };
        static readonly Random s_draw = new Random();

        public class Draws
        {
            public int FreeUsed;
            public int NextFree;
            public int Day;

            /// <summary>The free draws used today (a new day on the server's clock starts them again).</summary>
            public int UsedToday()
            {
                if (Day != World.Today())
                {
                    Day = World.Today();
                    FreeUsed = 0;
                }
                return FreeUsed;
            }
        }

        /// <summary>One row of the pool, drawn by the rows' weights.</summary>
        static int[] DrawOne()
        {
            int total = 0;
            foreach (int[] row in DrawPool)
            {
                total += row[2];
            }
            int r;
            lock (s_draw)
            {
                r = s_draw.Next(total);
            }
            foreach (int[] row in DrawPool)
            {
                r -= row[2];
                if (r < 0)
                {
                    return row;
                }
            }
            return DrawPool[DrawPool.Length - 1];
        }

        static int Now()
        {
            return (int)World.Now().ToUnixTimeSeconds();
        }

        /// <summary>The role's draws as the client reads them (drawInfo, casketInfo).</summary>
        static void DrawInfo(Call call, tortador.SCPackageBody body)
        {
            if (call.Role == null)
            {
                return;
            }
            Draws d = call.Role.Feature<Draws>();
            lock (d)
            {
                body.drawInfo = new tortador.SCDrawInfoRsp
                {
                    goldFreeSec = d.NextFree, goldFreeTimes = d.UsedToday(), diamondFreeSec = Now() + 86400, cardOdd = 0,
                };
            }
            body.casketInfo = SoulBox();
        }

        /// <summary>A draw: free when a free gold draw is due, else its price; its items are drawn from the pool by weight.</summary>
        static void DrawDo(Call call)
        {
            tortador.CSDrawDoReq req = call.Body != null ? call.Body.drawDo : null;
            if (call.Role == null || req == null || req.type < 1 || req.type > 5)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                return;
            }
            if (req.type == SoulBoxDrawType)
            {
                SoulBoxDraw(call);
                return;
            }
            Draws d = call.Role.Feature<Draws>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.drawDo = new tortador.SCDrawDoRsp();
            int count = req.isBatch == 1 ? 10 : 1;
            tortador.SCEquipGetPush pieces = new tortador.SCEquipGetPush();
            string paid;
            lock (d)
            {
                bool free = req.type == 1 && req.isFree == 1 && req.isBatch == 0;
                if (free)
                {
                    if (d.UsedToday() >= FreeGoldDraws || Now() < d.NextFree)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_DRAW_NO_FREE_TIMES);
                        return;
                    }
                    d.FreeUsed++;
                    d.NextFree = Now() + FreeGoldCooldown;
                    paid = "free";
                }
                else
                {
                    int currency = req.type == 1 ? BagFeature.Coin : BagFeature.Diamond;
                    int price = (req.type == 1 ? GoldDrawPrice : DiamondDrawPrice) * count;
                    if (count > 1)
                    {
                        price = (int)(price * 0.9f + 0.5f);
                    }
                    if (BagFeature.Count(call.Role, currency) < price)
                    {
                        Log.Line("draw: " + call.Role.Name + " cannot draw type " + req.type + " for " + price);
                        call.Fail(currency == BagFeature.Diamond ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, currency, -price, changed);
                    paid = price + (currency == BagFeature.Coin ? " coins" : " diamonds");
                }
                for (int i = 0; i < count; i++)
                {
                    int[] it = DrawOne();
                    if (DrawnPieces.Contains(it[0]))
                    {
                        pieces.items.Add(EquipFeature.GivePiece(call.Role, it[0]));
                    }
                    else
                    {
                        BagFeature.Add(call.Role, it[0], it[1], changed);
                    }
                    body.drawDo.items.Add(new tortador.DrawResultItem { id = it[0], num = it[1] });
                }
            }
            Log.Line("draw: " + call.Role.Name + " drew " + count + " of type " + req.type + " for " + paid + ", first " + body.drawDo.items[0].num + " of " + body.drawDo.items[0].id + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            BagFeature.PushChange(call, changed);
            if (pieces.items.Count > 0)
            {
                tortador.SCPackageBody push = new tortador.SCPackageBody();
                push.equipGetPush = pieces;
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, push);
            }
            call.Reply(body);
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, DrawInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_DRAW_INFO, call => { tortador.SCPackageBody body = new tortador.SCPackageBody(); DrawInfo(call, body); call.Reply(body); });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_DRAW_DO, DrawDo);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, PowerInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_POWER, BuyPower);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, PayUpdate);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHOP_BUYITEM, BuyItem);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACC, ClientSwitch);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_NEW_USER, ClientSwitch);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, call => call.Reply());
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GM_EXECUTE, Gm);
        }

        /// <summary>The server's switches in the login reply: payment is on (a charge is tried, and paid only by a payment).</summary>
        static void ClientSwitch(Call call, tortador.SCPackageBody body)
        {
            body.clientSwitch = new tortador.SCClientSwitch();
            body.clientSwitch.hasPay = true;
            body.clientSwitch.notify_url = "";
        }

        /// <summary>GM commands are refused: buy_diamond (the editor platform's charge) grants nothing.</summary>
        static void Gm(Call call)
        {
            tortador.CSGMExecute req = call.Body != null ? call.Body.gmExecute : null;
            string cmd = req != null ? req.cmd : "";
            Log.Line("gm: " + (call.Role != null ? call.Role.Name : "?") + " " + cmd + " " + (req != null ? req.args : "") + " refused"
                + (call.Role != null ? ", diamonds " + BagFeature.Count(call.Role, BagFeature.Diamond) : ""));
            call.Fail(tortador.CS_ERRNO.ERRNO_PAY_ORDER_ERROR);
        }

        /// <summary>The unix time of the next full hour: when the stores would refresh.</summary>
        static int NextRefresh()
        {
            long now = World.Now().ToUnixTimeSeconds();
            return (int)(now - now % 3600 + 3600);
        }

        /// <summary>The shop as the client reads it (shopinfo), with the role's bought goods marked.</summary>
        static tortador.shopinfo Info(int shopID, Shop shop, State s)
        {
            tortador.shopinfo info = new tortador.shopinfo();
            info.shopid = shopID;
            info.level = shop.Level;
            info.next_update_time = NextRefresh();
            HashSet<int> bought;
            s.Bought.TryGetValue(shopID, out bought);
            int refreshes;
            s.Refreshes.TryGetValue(shopID, out refreshes);
            info.pay_update_count = refreshes;
            for (int i = 0; i < shop.Goods.Length; i++)
            {
                info.items.Add(new tortador.shopiteminfo
                {
                    itemid = shop.Goods[i].ItemID,
                    num = shop.Goods[i].Num,
                    isbuyed = bought != null && bought.Contains(i + 1),
                    cost_index = 1,
                });
            }
            return info;
        }

        /// <summary>
        /// A store's goods; a paid refresh (ispay_update) takes the refresh price and puts every good on sale
        /// again, refused when the role has too little of the refresh currency.
        /// </summary>
        static void PayUpdate(Call call)
        {
            tortador.CSShopPayUpdateReq req = call.Body != null ? call.Body.ShopPayUpdateReq : null;
            Shop shop;
            if (call.Role == null || req == null || !Shops.TryGetValue(req.shopid, out shop))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                return;
            }
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.ShopPayUpdateRsp = new tortador.SCShopPayUpdateRsp();
            lock (s)
            {
                if (req.ispay_update)
                {
                    if (BagFeature.Count(call.Role, shop.RefreshCurrency) < shop.RefreshPrice)
                    {
                        call.Fail(shop.RefreshCurrency == BagFeature.Diamond ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, shop.RefreshCurrency, -shop.RefreshPrice, changed);
                    s.Bought.Remove(req.shopid);
                    int n;
                    s.Refreshes.TryGetValue(req.shopid, out n);
                    s.Refreshes[req.shopid] = n + 1;
                }
                body.ShopPayUpdateRsp.shop = Info(req.shopid, shop, s);
            }
            Log.Line("store: " + call.Role.Name + " shop " + req.shopid + (req.ispay_update ? " refreshed" : " listed") + ", " + shop.Goods.Length + " goods");
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            call.Reply(body);
        }

        /// <summary>
        /// Buys the goods at index of a store: refused unless they are the item named, not bought yet, and the
        /// role has their price; then the price leaves the bag and the goods come in.
        /// </summary>
        static void BuyItem(Call call)
        {
            tortador.CSShopBuyItemReq req = call.Body != null ? call.Body.ShopBuyItemReq : null;
            Shop shop;
            if (call.Role == null || req == null || !Shops.TryGetValue(req.shopid, out shop)
                || req.index < 1 || req.index > shop.Goods.Length || shop.Goods[req.index - 1].ItemID != req.itemid)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                return;
            }
            Goods goods = shop.Goods[req.index - 1];
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                HashSet<int> bought;
                if (!s.Bought.TryGetValue(req.shopid, out bought))
                {
                    bought = new HashSet<int>();
                    s.Bought.Add(req.shopid, bought);
                }
                if (bought.Contains(req.index))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_BUYTIMES_LIMIT);
                    return;
                }
                if (BagFeature.Count(call.Role, goods.Currency) < goods.Price)
                {
                    Log.Line("store: " + call.Role.Name + " cannot buy " + goods.ItemID + ": " + BagFeature.Count(call.Role, goods.Currency) + " of " + goods.Price);
                    call.Fail(goods.Currency == BagFeature.Diamond ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS
                        : goods.Currency == BagFeature.Coin ? tortador.CS_ERRNO.ERRNO_GOLD_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                BagFeature.Add(call.Role, goods.Currency, -goods.Price, changed);
                BagFeature.Add(call.Role, goods.ItemID, goods.Num, changed);
                bought.Add(req.index);
            }
            Log.Line("store: " + call.Role.Name + " bought " + goods.Num + " of " + goods.ItemID + " for " + goods.Price + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        // ---------------------------------------------------------------- the soul box (arenacard part)
        // The soul box (HandleLotterySoulBoxWindow): the card of the week (SoulCardOfWeek) and three items of the
        // day, taken in turn from SoulBoxItems from the server's day on (World.Today()), in the login INFO and
        // DRAW_INFO (casketInfo). Its draw (DRAW_DO type 3, ten at once) costs SoulBoxPrice diamonds
        // (ResConstantList.arenacard.json, EC_LotterySoulBoxPrice) and brings one of the week card's item (its
        // ResCardStateList row's Soul Stone) and of each day's item in turn, ten in all, pushed as BAG_CHANGE
        // before the reply; refused with too few diamonds (ERRNO_DIAMOND_LESS).
        const int SoulBoxDrawType = 3, SoulBoxPrice = 300, SoulCardItem = 200302, SoulBoxDayItems = 3;
        static readonly int[] SoulBoxItems = { 200302, 200001, 200101, 200201 };

        /// <summary>The soul box's card of the week and items of the day (casketInfo).</summary>
        static tortador.SCCasketInfoRsp SoulBox()
        {
            tortador.SCCasketInfoRsp box = new tortador.SCCasketInfoRsp { weekId = SoulCardOfWeek };
            int day = World.Today();
            for (int i = 0; i < SoulBoxDayItems; i++)
            {
                box.dayIds.Add(SoulBoxItems[(day + i) % SoulBoxItems.Length]);
            }
            return box;
        }

        /// <summary>The soul box's ten draws for its price in diamonds.</summary>
        static void SoulBoxDraw(Call call)
        {
            List<int> pool = new List<int> { SoulCardItem };
            pool.AddRange(SoulBox().dayIds);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.drawDo = new tortador.SCDrawDoRsp();
            lock (call.Role.Feature<Draws>())
            {
                int diamonds = BagFeature.Count(call.Role, BagFeature.Diamond);
                if (diamonds < SoulBoxPrice)
                {
                    Log.Line("soulbox: " + call.Role.Name + " cannot draw: " + diamonds + " diamonds of " + SoulBoxPrice + ", the day's items " + string.Join(",", pool.GetRange(1, pool.Count - 1)));
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -SoulBoxPrice, changed);
                for (int i = 0; i < 10; i++)
                {
                    BagFeature.Add(call.Role, pool[i % pool.Count], 1, changed);
                    body.drawDo.items.Add(new tortador.DrawResultItem { id = pool[i % pool.Count], num = 1 });
                }
            }
            Log.Line("soulbox: " + call.Role.Name + " drew 10 for " + SoulBoxPrice + " diamonds, " + BagFeature.Count(call.Role, SoulCardItem) + " of " + SoulCardItem);
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }
    }
}
