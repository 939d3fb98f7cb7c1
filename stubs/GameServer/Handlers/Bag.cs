// Stand-in of the game's servers: the logic server's bag. It keeps each role's items (id -> count, coins
// being item 100000 and diamonds 100030) and answers from them: the bag's contents (BAG_DATA_REQ), selling
// items for coins (BAG_SELL_REQ, BAG_BATCH_SELL_REQ), using a gift bag (BAG_GIFT_USE: the bag goes, its
// contents come; a choice bag gives the one weapon chosen, as a piece, or the items chosen) and combining
// items by a compose rule (BAG_COMPOSE: its costs go, the product comes; no count named, one). Each
// change is pushed to the client as CS_LOGIC_CMD_BAG_CHANGE_PUSH with the items' new counts, before the
// reply. The catalogue (prices, gift contents, compose rules, the bag a new role starts with) is the
// server's own copy of the rows the client ships (tools/start-tables/rows/*.bag.json; the prices of every
// item that the client's tips offer to sell, from ResItemsList's rows).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class BagFeature : IFeature
    {
        public const int Coin = 100000;
        public const int Diamond = 100030;

        // ---------------------------------------------------------------- the server's catalogue

        // item id -> sell price in coins
        static readonly Dictionary<int, int> Prices = new Dictionary<int, int>
        {
            { 200001, 10 },   // Iron Ore
            { 200101, 5 },    // Blade Shard
            { 200102, 100 },  // Blade Core
            { 300001, 0 },    // Small Gift
            // The other items that the client's tips offer to sell (a price in ResItemsList, not equipment)
            { 209001, 20 },   // Strengthening Stone
            { 200201, 2 },    // Healing Herb
            { 200202, 500 },  // Jade Seal
            { 200211, 3 },    // Spirit Bead
            { 200302, 5 },    // Soul Stone
            { 790001, 300 },  // Cub Whistle
            { 790002, 500 },  // Owl Whistle
            { 790010, 20 },   // Pet Biscuit
        };

        // gift bag id -> its contents {item id, count}
        static readonly Dictionary<int, int[][]> Gifts = new Dictionary<int, int[][]>
        {
            { 300001, new[] { new[] { 200001, 2 }, new[] { Coin, 100 }, new[] { CardFeature.Book, 310 } } },
        };

        // random bag id -> the contents one of which each bag opened gives {item id, count} (equip2 part)
        static readonly Dictionary<int, int[][]> RandomBags = new Dictionary<int, int[][]>
        {
            { 300101, new[] { new[] { 200001, 2 }, new[] { 200101, 3 }, new[] { Coin, 150 } } },
        };

        // choice bag id -> the weapons one of which is chosen (CSBagGiftUseReq.weapon; choice59 part)
        static readonly Dictionary<int, int[]> ChoiceBags = new Dictionary<int, int[]>
        {
            { 300201, new[] { 820005, 820006, 820007 } },
        };

        // choice bag id -> its choices that come into the bag {item id, count} (bagstore part)
        static readonly Dictionary<int, int[][]> ChoiceBagItems = new Dictionary<int, int[][]>
        {
            { 300201, new[] { new[] { 200101, 3 } } },
        };
        static readonly Random Draws = new Random();

        // product id -> its costs {item id, count}, coins last
        static readonly Dictionary<int, int[][]> Composes = new Dictionary<int, int[][]>
        {
            { 200102, new[] { new[] { 200101, 3 }, new[] { Coin, 50 } } },
        };

        // The bag a new role starts with.
        static readonly int[][] Start =
        {
            new[] { Coin, 1000 }, new[] { 200001, 5 }, new[] { 200101, 7 }, new[] { 300001, 1 },
            // equip2 part: 3 Rune Dust (a rune material, listed by the rune windows, not the bag's)
            new[] { 850101, 3 },
            // equip2 part: 15 Star Stones (the constellations' cost; no kind, not listed in the bag)
            new[] { 100120, 15 },
            // forge part: 60 country contribution (the workshops' cost; no kind, not listed in the bag)
            new[] { ForgeFeature.Contribution, 60 },
            // 100 formation books (the formation places' cost; no kind, not listed in the bag)
            new[] { CardFeature.Book, 100 },
        };

        // ---------------------------------------------------------------- a role's bag

        public class State
        {
            public Dictionary<int, int> Items;
        }

        /// <summary>The role's items, filled with the starting bag on first use.</summary>
        public static Dictionary<int, int> Items(Role role)
        {
            State s = role.Feature<State>();
            lock (s)
            {
                if (s.Items == null)
                {
                    s.Items = new Dictionary<int, int>();
                    foreach (int[] it in Start)
                    {
                        s.Items[it[0]] = it[1];
                    }
                }
                return s.Items;
            }
        }

        public static int Count(Role role, int id)
        {
            int n;
            Items(role).TryGetValue(id, out n);
            return n;
        }

        /// <summary>Adds (or, negative, takes) count of item id; an item at 0 leaves the bag.</summary>
        public static void Add(Role role, int id, int count, List<tortador.BagItem> changed)
        {
            Dictionary<int, int> items = Items(role);
            int n = Count(role, id) + count;
            if (n <= 0)
            {
                items.Remove(id);
                n = 0;
            }
            else
            {
                items[id] = n;
            }
            changed.RemoveAll(b => b.id == id);
            changed.Add(new tortador.BagItem { id = id, num = n });
        }

        /// <summary>Pushes the new counts of the changed items to the caller.</summary>
        public static void PushChange(Call call, List<tortador.BagItem> changed)
        {
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.bagChangePush = new tortador.SCBagChangePush();
            body.bagChangePush.items.AddRange(changed);
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
            if (Changed != null)
            {
                Changed(call);
            }
        }

        /// <summary>Raised after each pushed change of a role's bag (e.g. tasks whose goal is to hold items).</summary>
        public static event Action<Call> Changed;

        // ---------------------------------------------------------------- requests

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_BAG_DATA_REQ, BagData);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_BAG_SELL_REQ, Sell);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_BAG_BATCH_SELL_REQ, BatchSell);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE, GiftUse);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, Compose);
        }

        static void BagData(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.bagDataRsp = new tortador.SCBagDataRsp();
            lock (call.Role.Feature<State>())
            {
                foreach (KeyValuePair<int, int> it in Items(call.Role))
                {
                    body.bagDataRsp.items.Add(new tortador.BagItem { id = it.Key, num = it.Value });
                }
            }
            call.Reply(body);
        }

        /// <summary>Sells num of an item the role has, for its price in coins each.</summary>
        static void Sell(Call call)
        {
            tortador.CSBagSellReq req = call.Body != null ? call.Body.bagSellReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.CS_ERRNO err = SellOne(call.Role, req.id, req.num, changed);
            if (err != tortador.CS_ERRNO.COMMON_SUCCESS)
            {
                call.Fail(err);
                return;
            }
            Log.Line("bag: " + call.Role.Name + " sold " + req.num + " of " + req.id + ", coins " + Count(call.Role, Coin));
            PushChange(call, changed);
            call.Reply();
        }

        static tortador.CS_ERRNO SellOne(Role role, int id, int num, List<tortador.BagItem> changed)
        {
            lock (role.Feature<State>())
            {
                int price;
                if (!Prices.TryGetValue(id, out price) || Count(role, id) <= 0)
                {
                    return tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST;
                }
                if (num <= 0 || Count(role, id) < num)
                {
                    return tortador.CS_ERRNO.ERRNO_ITEM_LESS;
                }
                Add(role, id, -num, changed);
                Add(role, Coin, price * num, changed);
                return tortador.CS_ERRNO.COMMON_SUCCESS;
            }
        }

        static void BatchSell(Call call)
        {
            tortador.CSBagBatchSellReq req = call.Body != null ? call.Body.bagBatchSellReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            foreach (tortador.BagItem it in req.items)
            {
                tortador.CS_ERRNO err = SellOne(call.Role, it.id, it.num, changed);
                if (err != tortador.CS_ERRNO.COMMON_SUCCESS)
                {
                    if (changed.Count > 0)
                    {
                        PushChange(call, changed);
                    }
                    call.Fail(err);
                    return;
                }
            }
            PushChange(call, changed);
            call.Reply();
        }

        /// <summary>Uses num gift bags the role has: they leave the bag and their contents come in.</summary>
        static void GiftUse(Call call)
        {
            tortador.CSBagGiftUseReq req = call.Body != null ? call.Body.bagGiftUseReq : null;
            int[][] contents;
            if (call.Role != null && req != null && RandomBags.ContainsKey(req.id))
            {
                RandomBagUse(call, req);
                return;
            }
            if (call.Role != null && req != null && ChoiceBags.ContainsKey(req.id))
            {
                ChoiceBagUse(call, req);
                return;
            }
            if (call.Role == null || req == null || !Gifts.TryGetValue(req.id, out contents))
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GIFT_BAG_NOT_EXIST);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.bagGiftUseRsp = new tortador.SCBagGiftUseRsp();
            lock (call.Role.Feature<State>())
            {
                if (req.num <= 0 || Count(call.Role, req.id) < req.num)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                Add(call.Role, req.id, -req.num, changed);
                foreach (int[] it in contents)
                {
                    Add(call.Role, it[0], it[1] * req.num, changed);
                    body.bagGiftUseRsp.items.Add(new tortador.CSItem { id = it[0], num = it[1] * req.num });
                }
            }
            Log.Line("bag: " + call.Role.Name + " used " + req.num + " of gift " + req.id);
            PushChange(call, changed);
            call.Reply(body);
        }

        /// <summary>Opens num random bags the role has: each gives one of its contents, drawn at random.</summary>
        static void RandomBagUse(Call call, tortador.CSBagGiftUseReq req)
        {
            int[][] pool = RandomBags[req.id];
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            Dictionary<int, int> got = new Dictionary<int, int>();
            lock (call.Role.Feature<State>())
            {
                if (req.num <= 0 || Count(call.Role, req.id) < req.num)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                Add(call.Role, req.id, -req.num, changed);
                for (int i = 0; i < req.num; i++)
                {
                    int[] it;
                    lock (Draws)
                    {
                        it = pool[Draws.Next(pool.Length)];
                    }
                    Add(call.Role, it[0], it[1], changed);
                    int n;
                    got.TryGetValue(it[0], out n);
                    got[it[0]] = n + it[1];
                }
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.bagGiftUseRsp = new tortador.SCBagGiftUseRsp();
            string line = "";
            foreach (KeyValuePair<int, int> it in got)
            {
                body.bagGiftUseRsp.items.Add(new tortador.CSItem { id = it.Key, num = it.Value });
                line += " " + it.Value + " of " + it.Key;
            }
            Log.Line("bag: " + call.Role.Name + " opened " + req.num + " of random bag " + req.id + ":" + line);
            PushChange(call, changed);
            call.Reply(body);
        }

        /// <summary>
        /// Uses a choice bag the role has: it goes, and the weapon chosen among its own comes as a piece, or the items
        /// chosen among its bag item choices {item id, count} come into the bag.
        /// </summary>
        static void ChoiceBagUse(Call call, tortador.CSBagGiftUseReq req)
        {
            int[][] items;
            int[] item = ChoiceBagItems.TryGetValue(req.id, out items) ? Array.Find(items, it => it[0] == req.weapon) : null;
            if (item == null && Array.IndexOf(ChoiceBags[req.id], req.weapon) < 0)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GIFT_BAG_NOT_EXIST);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (call.Role.Feature<State>())
            {
                if (Count(call.Role, req.id) < 1)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                Add(call.Role, req.id, -1, changed);
                if (item != null)
                {
                    Add(call.Role, item[0], item[1], changed);
                }
            }
            tortador.SCPackageBody push = null;
            if (item == null)
            {
                push = new tortador.SCPackageBody();
                push.equipGetPush = new tortador.SCEquipGetPush();
                push.equipGetPush.items.Add(EquipFeature.GivePiece(call.Role, req.weapon));
            }
            Log.Line("bag: " + call.Role.Name + " chose " + (item != null ? item[1] + " of " : "") + req.weapon + " from choice bag " + req.id);
            PushChange(call, changed);
            if (push != null)
            {
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, push);
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.bagGiftUseRsp = new tortador.SCBagGiftUseRsp();
            body.bagGiftUseRsp.items.Add(new tortador.CSItem { id = req.weapon, num = item != null ? item[1] : 1 });
            call.Reply(body);
        }
        /// <summary>Makes num of a product from its compose rule; refused unless every cost is had num times.</summary>
        static void Compose(Call call)
        {
            tortador.CSBagComposeReq req = call.Body != null ? call.Body.bagComposeReq : null;
            int[][] costs;
            // forge part: an equipment of the making window (EquipMakeWinodw) is made by ForgeFeature
            if (call.Role != null && req != null && ForgeFeature.Makes(req.id))
            {
                ForgeFeature.Make(call, req);
                return;
            }
            // a choice bag is whole: the compose asked before its use from the bag (HandleWeaponSelectPriceBag's
            // m_needCompose) makes nothing, and holds only while the role has the bag
            if (call.Role != null && req != null && ChoiceBags.ContainsKey(req.id))
            {
                if (Count(call.Role, req.id) < 1)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                call.Reply();
                return;
            }
            if (call.Role == null || req == null || !Composes.TryGetValue(req.id, out costs))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_EQUIP_CANNT_COMPOSE);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            // EquipDescribWindow's combainBtn names no count (absent on the wire, 0): one, as its note of the piece got says
            int num = req.num > 0 ? req.num : 1;
            lock (call.Role.Feature<State>())
            {
                foreach (int[] c in costs)
                {
                    if (Count(call.Role, c[0]) < c[1] * num)
                    {
                        Log.Line("bag: " + call.Role.Name + " cannot combine " + req.num + " of " + req.id + ": " + Count(call.Role, c[0]) + " of " + c[0] + " for " + c[1] * num);
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                }
                foreach (int[] c in costs)
                {
                    Add(call.Role, c[0], -c[1] * num, changed);
                }
                Add(call.Role, req.id, num, changed);
            }
            Log.Line("bag: " + call.Role.Name + " combined " + num + " of " + req.id);
            PushChange(call, changed);
            call.Reply();
        }
    }
}

namespace GameServer
{
    /// <summary>
    /// The logic server's award packs (part of the bag): the packs it offers (their contents and how long a
    /// copy can be opened after it was got) and the copies each role owns, told apart by their get time. Its
    /// part of the login INFO (packInfoRsp) lists both; opening a copy (PACKAGE_OPEN, id and get time) takes
    /// it (SC_LOGIC_CMD_PACKAGE_PUSH, cmd 2 with num 0) and brings its contents into the bag (BAG_CHANGE_PUSH),
    /// before the reply. A copy not owned is refused. A role coming back (its second login) gets one Starter Pack.
    /// The catalogue matches tools/start-tables/rows/*.equip.json (the pack's ResAwarditemList row).
    /// </summary>
    public class PackFeature : IFeature
    {
        // pack id -> {timeout in seconds (-1: never), contents {item id, count}...}
        static readonly Dictionary<int, int[][]> Packs = new Dictionary<int, int[][]>
        {
            { 700001, new[] { new[] { 7 * 24 * 3600 }, new[] { 209001, 2 }, new[] { BagFeature.Coin, 200 }, new[] { 300101, 1 } } },
        };

        static readonly Dictionary<int, string> Titles = new Dictionary<int, string> { { 700001, "Starter Pack" } };

        public class State
        {
            public List<tortador.getPackInfo> Owned = new List<tortador.getPackInfo>();
            public bool WelcomeBack;
        }

        /// <summary>The copies the role owns; on its second login it gets the Starter Pack, got now.</summary>
        static List<tortador.getPackInfo> Owned(Role role)
        {
            State s = role.Feature<State>();
            if (!s.WelcomeBack && role.LoginNum >= 2)
            {
                s.WelcomeBack = true;
                s.Owned.Add(new tortador.getPackInfo { id = 700001, gettime = (int)World.Now().ToUnixTimeSeconds(), opentime = 0, num = 1 });
            }
            return s.Owned;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.packInfoRsp = Info(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PACKAGE_OPEN, Open);
        }

        static tortador.SCpackInfoRsp Info(Role role)
        {
            tortador.SCpackInfoRsp rsp = new tortador.SCpackInfoRsp();
            foreach (KeyValuePair<int, int[][]> p in Packs)
            {
                tortador.packInfo info = new tortador.packInfo
                {
                    id = p.Key, timeout = p.Value[0][0], icon = "gift", maintitle = Titles[p.Key], subtitle = "",
                    cost = new tortador.BagItem { id = BagFeature.Diamond, num = 0 },
                };
                for (int i = 1; i < p.Value.Length; i++)
                {
                    info.item.Add(new tortador.BagItem { id = p.Value[i][0], num = p.Value[i][1] });
                }
                rsp.packs.Add(info);
            }
            if (role != null)
            {
                lock (role.Feature<State>())
                {
                    rsp.mypacks.AddRange(Owned(role));
                }
            }
            return rsp;
        }

        /// <summary>Opens the owned copy of the pack got at the given time: it goes, its contents come.</summary>
        static void Open(Call call)
        {
            tortador.CSpackOpenReq req = call.Body != null ? call.Body.packOpenReq : null;
            int[][] pack;
            if (call.Role == null || req == null || req.pack == null || !Packs.TryGetValue(req.pack.id, out pack))
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GIFT_BAG_NOT_EXIST);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.getPackInfo copy;
            lock (call.Role.Feature<State>())
            {
                copy = Owned(call.Role).Find(p => p.id == req.pack.id && p.gettime == req.pack.gettime);
                if (copy == null)
                {
                    Log.Line("pack: " + call.Role.Name + " owns no " + req.pack.id + " got at " + req.pack.gettime);
                    call.Fail(tortador.CS_ERRNO.ERROR_GIFT_BAG_NOT_EXIST);
                    return;
                }
                Owned(call.Role).Remove(copy);
                lock (call.Role.Feature<BagFeature.State>())
                {
                    for (int i = 1; i < pack.Length; i++)
                    {
                        BagFeature.Add(call.Role, pack[i][0], pack[i][1], changed);
                    }
                }
            }
            Log.Line("pack: " + call.Role.Name + " opened " + copy.id + " got at " + copy.gettime + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.packPush = new tortador.SCpackPush { cmd = 2, pack = new tortador.getPackInfo { id = copy.id, gettime = copy.gettime, opentime = copy.opentime, num = 0 } };
            call.Push(tortador.CS_CMD.SC_LOGIC_CMD_PACKAGE_PUSH, push);
            BagFeature.PushChange(call, changed);
            call.Reply();
        }
    }
}
