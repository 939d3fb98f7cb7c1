// Stand-in of the game's servers: the role's titles and clothes.
// Titles: its part of the player's info at login (INFO) is the
// title message: the titles activated (with their get time) and the one worn. Activating a title
// (TITLE_ACTIVE) checks its condition on the role's state: a title of holding items needs them in the bag
// (ERRNO_ITEM_LESS when short), one of owning an equipment needs it worn (COMMON_ERROR otherwise); wearing one (TITLE_SET) needs it activated (COMMON_ERROR otherwise); hiding
// (TITLE_HIDE) keeps the role's choice. The catalogue is the server's copy of the title rows the client
// ships (tools/start-tables/rows/ResChengHaoList.growth.json: typeId 1 param_2 of item param_1 held, typeId 2
// equipment param_1 owned).
// Clothes: the INFO part is the avatar message (the costume worn, 0 for the profession's starter one, and the
// costume soul's level, pos_lev, 1 for a new role). Strengthening it (AVATAR_STRENGTH) takes the next level's
// costs from the bag (coins short ERRNO_GOLD_LESS, materials short ERRNO_ITEM_LESS; with use_diamond the
// materials short are paid in diamonds at the items' value) and replies the new level; the catalogue is the
// server's copy of tools/start-tables/rows/ResAvatarUpgradeList.growth.json.
// Wings: the INFO part's wing level (1 for a new role), order and experience. Strengthening the wing
// (AVATAR_STRENGTH with avatar_type 2) takes the next wing row's material (ERRNO_ITEM_LESS when short, unless
// use_diamond pays the shortfall at the item's value) and adds its experience (WingExpPerItem an item); the
// experience reaching the row's need raises the level. The next row is the client's (CClothesSys.GetNextWingItem):
// the order's advance at this level, else the next level of this order, else of order 0; an advance row raises
// the order. one_key repeats the star up to 10 times while the materials last. The catalogue is the server's copy
// of tools/start-tables/rows/ResWingList.growth2.json. Hiding the wing (AVATAR_WING_HIDE) and wearing a lower
// order's wing (AVATAR_WING_USE, its level) keep the role's choice, given back in the INFO part.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GrowthFeature : IFeature
    {
        // title id -> {its condition type, param_1, param_2}
        static readonly Dictionary<int, int[]> Titles = new Dictionary<int, int[]>
        {
            { 301, new[] { 2, 824002, 0 } },
            { 302, new[] { 1, 200101, 10 } },
        };

        // costume soul level -> its costs {item id, count} from the level below
        static readonly Dictionary<int, int[][]> AvatarLevels = new Dictionary<int, int[][]>
        {
            { 2, new[] { new[] { BagFeature.Coin, 300 }, new[] { 200001, 2 } } },
            { 3, new[] { new[] { BagFeature.Coin, 800 }, new[] { 200001, 2 } } },
        };

        // item id -> its value in diamonds (a material short bought with diamonds)
        static readonly Dictionary<int, int> Values = new Dictionary<int, int> { { 200001, 10 } };

        // wing {level, order} -> {material item, its count, experience needed}
        static readonly Dictionary<(int, int), int[]> Wings = new Dictionary<(int, int), int[]>
        {
            { (1, 0), new[] { 200101, 3, 30 } }, { (2, 0), new[] { 200101, 3, 30 } }, { (3, 0), new[] { 200101, 3, 40 } },
            { (10, 0), new[] { 200101, 5, 60 } }, { (10, 1), new[] { 200101, 10, 0 } }, { (20, 0), new[] { 200101, 5, 80 } },
            { (20, 2), new[] { 200101, 10, 0 } }, { (30, 0), new[] { 200101, 5, 100 } },
        };

        const int WingExpPerItem = 5;

        public class State
        {
            public int WingLevel = 1;
            public int WingOrder;
            public int WingExp;
            public bool WingHide;
            public int WingUse;
            public Dictionary<int, int> Actived = new Dictionary<int, int>();
            public int Current;
            public int Hide;
            public int AvatarLevel = 1;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.titleInfoRsp = TitleInfo(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.titleInfoRsp = TitleInfo(call.Role);
                call.Reply(body);
            });
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                body.avatarGetRsp = new tortador.SCAvatarGetRsp();
                if (call.Role != null)
                {
                    State s = call.Role.Feature<State>();
                    lock (s)
                    {
                        body.avatarGetRsp.pos_lev = s.AvatarLevel;
                        body.avatarGetRsp.wing_lev = s.WingLevel;
                        body.avatarGetRsp.wing_adv = s.WingOrder;
                        body.avatarGetRsp.wing_exp = s.WingExp;
                        body.avatarGetRsp.wing_hide = s.WingHide;
                        body.avatarGetRsp.wing_use = s.WingUse;
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_STRENGTH, AvatarStrength);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_WING_HIDE, call =>
            {
                tortador.CSAvatarWingHideReq req = call.Body != null ? call.Body.avatarWingHideReq : null;
                if (call.Role == null || req == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                State s = call.Role.Feature<State>();
                lock (s)
                {
                    s.WingHide = req.hide;
                }
                Log.Line("wing: " + call.Role.Name + (req.hide ? " hides" : " shows") + " the wing");
                call.Reply();
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_WING_USE, call =>
            {
                tortador.CSAvatarWingUseReq req = call.Body != null ? call.Body.avatarWingUseReq : null;
                if (call.Role == null || req == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                State s = call.Role.Feature<State>();
                lock (s)
                {
                    if (req.use > s.WingLevel)
                    {
                        Log.Line("wing: " + call.Role.Name + " cannot wear the wing of level " + req.use);
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        return;
                    }
                    s.WingUse = req.use;
                }
                Log.Line("wing: " + call.Role.Name + " wears the wing of level " + req.use);
                call.Reply();
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_ACTIVE, TitleActive);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_SET, TitleSet);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_HIDE, call =>
            {
                tortador.CSTitleHideReq req = call.Body != null ? call.Body.titleHideReq : null;
                if (call.Role == null || req == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                State s = call.Role.Feature<State>();
                lock (s)
                {
                    s.Hide = req.hide;
                }
                Log.Line("title: " + call.Role.Name + (req.hide == 1 ? " hides" : " shows") + " the worn title");
                call.Reply();
            });
        }

        static tortador.SCTitleInfoRsp TitleInfo(Role role)
        {
            tortador.SCTitleInfoRsp rsp = new tortador.SCTitleInfoRsp();
            if (role != null)
            {
                State s = role.Feature<State>();
                lock (s)
                {
                    foreach (KeyValuePair<int, int> t in s.Actived)
                    {
                        rsp.actived.Add(new tortador.activeTitle { id = t.Key, gettime = t.Value });
                    }
                    rsp.current = s.Current;
                    rsp.hide = s.Hide;
                }
            }
            return rsp;
        }

        static void TitleActive(Call call)
        {
            tortador.CSTitleActiveReq req = call.Body != null ? call.Body.titleActiveReq : null;
            int[] cond;
            if (call.Role == null || req == null || !Titles.TryGetValue(req.id, out cond))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            int now = (int)World.Now().ToUnixTimeSeconds();
            lock (s)
            {
                if (cond[0] == 1)
                {
                    int has;
                    lock (call.Role.Feature<BagFeature.State>())
                    {
                        has = BagFeature.Count(call.Role, cond[1]);
                    }
                    if (has < cond[2])
                    {
                        Log.Line("title: " + call.Role.Name + " cannot activate " + req.id + ": " + has + " of " + cond[1] + ", needs " + cond[2]);
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                }
                else
                {
                    bool owns;
                    lock (call.Role.Feature<EquipFeature.State>())
                    {
                        owns = EquipFeature.Worn(call.Role).Exists(e => e.equip_id == cond[1]);
                    }
                    if (!owns)
                    {
                        Log.Line("title: " + call.Role.Name + " cannot activate " + req.id + ": no " + cond[1]);
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        return;
                    }
                }
                if (!s.Actived.ContainsKey(req.id))
                {
                    s.Actived[req.id] = now;
                }
                now = s.Actived[req.id];
            }
            Log.Line("title: " + call.Role.Name + " activated " + req.id);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.titleActiveRsp = new tortador.SCTitleActiveRsp { gettime = now };
            call.Reply(body);
        }

        static void TitleSet(Call call)
        {
            tortador.CSTitleSetReq req = call.Body != null ? call.Body.titleSetReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            lock (s)
            {
                if (!s.Actived.ContainsKey(req.id))
                {
                    Log.Line("title: " + call.Role.Name + " cannot wear " + req.id + ": not activated");
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                s.Current = req.id;
            }
            Log.Line("title: " + call.Role.Name + " wears " + req.id);
            call.Reply();
        }

        /// <summary>The costume soul one level up for the next level's costs.</summary>
        static void AvatarStrength(Call call)
        {
            tortador.CSAvatarStrengthReq req = call.Body != null ? call.Body.avatarStrengthReq : null;
            if (call.Role != null && req != null && req.avatar_type == 2)
            {
                WingStrength(call, req);
                return;
            }
            if (call.Role == null || req == null || req.avatar_type != 1)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            State s = call.Role.Feature<State>();
            int level;
            lock (s)
            {
                int[][] costs;
                if (!AvatarLevels.TryGetValue(s.AvatarLevel + 1, out costs))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int diamonds = 0;
                    foreach (int[] c in costs)
                    {
                        int has = BagFeature.Count(call.Role, c[0]);
                        if (has >= c[1])
                        {
                            continue;
                        }
                        if (c[0] == BagFeature.Coin)
                        {
                            Log.Line("avatar: " + call.Role.Name + " cannot strengthen to " + (s.AvatarLevel + 1) + ": " + c[1] + " coins, has " + has);
                            call.Fail(tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                            return;
                        }
                        if (!req.use_diamond)
                        {
                            Log.Line("avatar: " + call.Role.Name + " cannot strengthen to " + (s.AvatarLevel + 1) + ": " + has + " of " + c[0] + ", needs " + c[1]);
                            call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                            return;
                        }
                        diamonds += (c[1] - has) * Values[c[0]];
                    }
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < diamonds)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    foreach (int[] c in costs)
                    {
                        BagFeature.Add(call.Role, c[0], -Math.Min(c[1], BagFeature.Count(call.Role, c[0])), changed);
                    }
                    if (diamonds > 0)
                    {
                        BagFeature.Add(call.Role, BagFeature.Diamond, -diamonds, changed);
                    }
                    s.AvatarLevel++;
                    level = s.AvatarLevel;
                    Log.Line("avatar: " + call.Role.Name + " strengthened to " + level + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
                }
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.avatarStrengthRsp = new tortador.SCAvatarStrengthRsp { avatar_type = 1, avatar_pos_lev = level };
            call.Reply(body);
        }

        /// <summary>The wing's next row for its level and order (CClothesSys.GetNextWingItem).</summary>
        static (int, int)? NextWing(int level, int order)
        {
            if (Wings.ContainsKey((level, order + 1))) return (level, order + 1);
            if (Wings.ContainsKey((level + 1, order))) return (level + 1, order);
            if (Wings.ContainsKey((level + 1, 0))) return (level + 1, 0);
            return null;
        }

        /// <summary>The wing a star (or ten with one_key) or an order up for the next row's material.</summary>
        static void WingStrength(Call call, tortador.CSAvatarStrengthReq req)
        {
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCAvatarStrengthRsp rsp = new tortador.SCAvatarStrengthRsp { avatar_type = 2, explst = new tortador.AvatarExpList() };
            State s = call.Role.Feature<State>();
            lock (s)
            {
                lock (call.Role.Feature<BagFeature.State>())
                {
                    for (int step = 0; step < (req.one_key ? 10 : 1); step++)
                    {
                        (int, int)? next = NextWing(s.WingLevel, s.WingOrder);
                        if (next == null)
                        {
                            if (step == 0)
                            {
                                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                                return;
                            }
                            break;
                        }
                        int[] row = Wings[next.Value];
                        int has = BagFeature.Count(call.Role, row[0]);
                        int diamonds = req.use_diamond && has < row[1] ? (row[1] - has) * Values.GetValueOrDefault(row[0]) : 0;
                        if ((has < row[1] && !req.use_diamond) || BagFeature.Count(call.Role, BagFeature.Diamond) < diamonds)
                        {
                            if (step == 0)
                            {
                                Log.Line("wing: " + call.Role.Name + " cannot strengthen: " + has + " of " + row[0] + ", needs " + row[1]);
                                call.Fail(diamonds > 0 ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                                return;
                            }
                            break;
                        }
                        BagFeature.Add(call.Role, row[0], -Math.Min(row[1], has), changed);
                        if (diamonds > 0)
                        {
                            BagFeature.Add(call.Role, BagFeature.Diamond, -diamonds, changed);
                        }
                        if (next.Value.Item2 > s.WingOrder)
                        {
                            s.WingOrder = next.Value.Item2;
                            s.WingExp = 0;
                            break;
                        }
                        int exp = row[1] * WingExpPerItem;
                        rsp.explst.exps.Add(new tortador.wing_Expinfo { exp = exp, baoji = 1 });
                        s.WingExp += exp;
                        if (s.WingExp >= row[2])
                        {
                            s.WingExp -= row[2];
                            s.WingLevel = next.Value.Item1;
                        }
                    }
                    rsp.wing_lev = s.WingLevel;
                    rsp.wing_adv = s.WingOrder;
                    rsp.wing_exp = s.WingExp;
                    Log.Line("wing: " + call.Role.Name + " at level " + s.WingLevel + " order " + s.WingOrder + " exp " + s.WingExp + ", " + BagFeature.Count(call.Role, 200101) + " of 200101 left");
                }
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.avatarStrengthRsp = rsp;
            call.Reply(body);
        }
    }

    /// <summary>
    /// The role's constellations (equip2 part). A new role has the first (the Azure Dragon, 1) locked (level 0);
    /// its part of INFO is the constellation message (artifactInfoRsp: the one being raised, its level and
    /// experience, those done). ARTIFACT_REFINING pays the level's cost (Star Stones 100120 and coins, by the
    /// constellation level table) and raises it: from a band's end (level 0 unlocks it, every tenth steps up) one
    /// level, lighting the next star; within a band one feed's experience (ten with isonekey), a level each time it
    /// fills. Too few stones or coins are refused (ERRNO_ITEM_LESS, ERRNO_GOLD_LESS).
    /// </summary>
    public class ConstellationFeature : IFeature
    {
        public const int Stone = 100120;

        // level -> {Star Stones, coins, experience a level takes, experience a feed gives} (ResConstellationModelList)
        static readonly int[][] Levels =
        {
            new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 },
            new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 },
            new[] { 10, 100, 100, 50 }, new[] { 10, 100, 100, 50 },
        };

        public class State
        {
            public int Id = 1, Level, Exp;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                body.artifactInfoRsp = new tortador.SCArtifactInfoRsp { id = 1 };
                if (call.Role != null)
                {
                    State s = call.Role.Feature<State>();
                    lock (s)
                    {
                        body.artifactInfoRsp.id = s.Id;
                        body.artifactInfoRsp.lev = s.Level;
                        body.artifactInfoRsp.cur_exp = s.Exp;
                        for (int i = 1; i < s.Id; i++)
                        {
                            body.artifactInfoRsp.id_list.Add(i);
                        }
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARTIFACT_REFINING, Refine);
        }

        static void Refine(Call call)
        {
            tortador.CSArtifactRefiningReq req = call.Body != null ? call.Body.artifactRefiningReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCArtifactRefiningRsp rsp;
            lock (s)
            {
                if (req.id != s.Id || s.Level >= Levels.Length)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int times = s.Level % 10 != 0 && req.isonekey ? 10 : 1;
                int[] cost = Levels[s.Level];
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int stones = BagFeature.Count(call.Role, Stone), coins = BagFeature.Count(call.Role, BagFeature.Coin);
                    if (stones < cost[0] * times || coins < cost[1] * times)
                    {
                        Log.Line("constellation: " + call.Role.Name + " cannot raise " + s.Id + " from level " + s.Level + ": " + stones + " stones, " + coins + " coins");
                        call.Fail(stones < cost[0] * times ? tortador.CS_ERRNO.ERRNO_ITEM_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, Stone, -cost[0] * times, changed);
                    BagFeature.Add(call.Role, BagFeature.Coin, -cost[1] * times, changed);
                }
                if (s.Level % 10 == 0)
                {
                    s.Level++;
                }
                else
                {
                    s.Exp += cost[3] * times;
                    while (s.Level < Levels.Length && s.Level % 10 != 0 && s.Exp >= Levels[s.Level][2])
                    {
                        s.Exp -= Levels[s.Level][2];
                        s.Level++;
                    }
                }
                Log.Line("constellation: " + call.Role.Name + " raised " + s.Id + " to level " + s.Level + " exp " + s.Exp + ", " + BagFeature.Count(call.Role, Stone) + " stones left");
                rsp = new tortador.SCArtifactRefiningRsp { id = s.Id, lev = s.Level, cur_exp = s.Exp };
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.artifactRefiningRsp = rsp;
            call.Reply(body);
        }
    }
}
