// Stand-in of the game's servers: the role's equipment. A role wears an Iron Helm (slot 1) from its start; its
// part of the player's info at login (INFO) is the equipment message with the worn pieces, from which EquipSys
// fills the other slots empty. Strengthening (EQUIP_STRENGTH) feeds strengthening stones to a worn piece: their
// experience raises its level by the upgrade table, for coins in proportion to the experience each level takes
// (the client's EquipSys.CalcStrengthMoney); stones or coins short are refused (ERRNO_ITEM_LESS, ERRNO_GOLD_LESS).
// The stones and coins go through the bag (pushed as BAG_CHANGE) before the reply (the new level and experience).
// Awakening (EQUIP_AWAKE) takes a worn piece's awakening materials from the bag for one stage; at its last stage
// the piece becomes its next form (the Iron Helm a Steel Helm); materials short are refused (ERRNO_ITEM_LESS).
// The catalogue is the server's copy of the rows the client ships (tools/start-tables/rows/*.equip.json).
// Weapon series (equip3 part): a role has the sword's (1) unlocked; EQUIP_ACTIVE unlocks another for its diamonds
// (the first one beyond the sword but the dual weapon's, or the second after it, at the price of constant 501229,
// the others at their series' price, ResWeaponSeriesList items) and gives
// the series' gift weapon (pushed as EQUIP_GET_PUSH; the spear's an Iron Spear, weapongift), refused
// when unlocked already or the diamonds are short (ERRNO_DIAMOND_LESS). EQUIP_CLOTH wears a piece of the role's
// bag in a slot (the piece there goes to the bag under a new case id, in the reply); EQUIP_SWAP_WEAPON swaps the
// main (9) and off-hand (10) weapons, refused without both (a PVP or Snatch swap turns the role's flag for
// that fight kind, sent in INFO's swaps).
// Advancing (EQUIP_ADVANCE, qh60 part) makes a worn piece with a level-up row its next piece (the Gilded Helm the
// Dragon Helm) for the row's material and coins; short refused (ERRNO_ITEM_LESS, ERRNO_GOLD_LESS). Promotion
// (EQUIP_PROMOTION) raises a worn piece of gold and up one level for its level's material (the rows the mount
// equipment's promotion shares: 0 -> +1 for 3 Saddle Leathers, +1 the top); it always succeeds (rate 0); short
// refused (ERRNO_ITEM_LESS; ERRNO_DIAMOND_LESS when the client asked to buy it), as is the top level.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class EquipFeature : IFeature
    {
        public const int Helm = 824001;

        // equipment id -> its cost factor (costc)
        static readonly Dictionary<int, float> Costc = new Dictionary<int, float> { { Helm, 1f }, { 824002, 1.2f }, { 820001, 1f } };

        // strengthening material id -> the experience one gives (its attr[0])
        static readonly Dictionary<int, int> Stones = new Dictionary<int, int> { { 209001, 100 } };

        // equipment id -> {its next form, its stages, then its materials {item id, count}...}
        static readonly Dictionary<int, int[][]> Awake = new Dictionary<int, int[][]>
        {
            { Helm, new[] { new[] { 824002, 1 }, new[] { 200001, 3 } } },
        };

        // equipment id -> {the piece it becomes, its material, the material's count, coins} (rows/ResEquipLevelupList.qh60.json)
        static readonly Dictionary<int, int[]> Advances = new Dictionary<int, int[]> { { 824003, new[] { 824004, 200001, 3, 100 } } };

        // promotion level -> {material, its count} to the next level (rows/ResEquipQualityList.growth58.json: the
        // Saddle Leathers; the top level has no row); the pieces of gold (quality 7) and up, the only ones promoted
        static readonly Dictionary<int, int[]> Promotions = new Dictionary<int, int[]> { { 0, new[] { 830901, 3 } } };
        static readonly HashSet<int> Gold = new HashSet<int> { 824003, 824004 };

        // strength level -> {experience to the next level, coins for it}; the last level has no next
        static readonly int[][] Upgrade = { new[] { 100, 500 }, new[] { 100, 1000 }, new[] { 200, 2000 }, new[] { 200, 3000 } };

        // weapon series -> the diamonds its unlock costs (ResWeaponSeries items, rows/ResWeaponSeriesList.combat.json)
        static readonly Dictionary<int, int> SeriesCost = new Dictionary<int, int> { { 2, 100 }, { 3, 200 }, { 4, 300 } };

        // weapon series -> the weapon its unlock gives (ResWeaponSeries weapongift): the spear's an Iron Spear, the
        // pistols' Twin Pistols, the hammer's an Iron Hammer
        static readonly Dictionary<int, int> SeriesGift = new Dictionary<int, int> { { 2, 820005 }, { 3, 820006 }, { 4, 820007 } };

        // constant 501229: the diamonds the first series beyond the sword costs (ResConstantList.equip3.json)
        const int FirstSeriesCost = 0;

        // the dual weapon's series (EquipWeaponType.DualWeapon), never priced by that constant alone
        const int DualWeapon = 3;

        public class State
        {
            public List<tortador.Equip> Worn;
            public List<int> Active = new List<int> { 1 };
            public List<tortador.UEquip> Unworn = new List<tortador.UEquip>();
            public int LastCase;
            public List<int> Swaps = new List<int>();
            // the qualities last chosen for selling and strengthening (EquipBagFeature)
            public int SellQuality, StrengthQuality;
        }

        /// <summary>Gives the role an unworn piece of equipment id; gives the piece as EQUIP_GET_PUSH tells it.</summary>
        public static tortador.EquipItem GivePiece(Role role, int id)
        {
            State s = role.Feature<State>();
            lock (s)
            {
                tortador.EquipItem got = new tortador.EquipItem { equip_id = id, case_id = ++s.LastCase };
                s.Unworn.Add(new tortador.UEquip { equip_id = id, case_id = got.case_id });
                return got;
            }
        }

        /// <summary>The pieces the role wears, the Iron Helm and the Wooden Sword on first use.</summary>
        public static List<tortador.Equip> Worn(Role role)
        {
            State s = role.Feature<State>();
            if (s.Worn == null)
            {
                s.Worn = new List<tortador.Equip>();
                s.Worn.Add(new tortador.Equip { equip_id = Helm, pos = 1, strength_level = 0, exp = 0 });
                // combat part: the Wooden Sword in the main weapon slot (9), whose weapon set's skills the fights cast
                s.Worn.Add(new tortador.Equip { equip_id = 820001, pos = 9, strength_level = 0, exp = 0 });
            }
            return s.Worn;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.equipInfoRsp = Info(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.equipInfoRsp = Info(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_STRENGTH, Strength);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_AWAKE, AwakeOne);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_ACTIVE, Unlock);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_CLOTH, Wear);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_SWAP_WEAPON, Swap);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_ADVANCE, Advance);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_PROMOTION, Promote);
            // A refusal for too few coins (ERRNO_GOLD_LESS) makes the client ask the money tree's shakes left to
            // offer it: until the money tree has a feature of its own, a role with none left.
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_UIINFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.UIinfoRsp = new tortador.SCUIinfoRsp();
                call.Reply(body);
            });
        }

        static tortador.SCEquipInfoRsp Info(Role role)
        {
            tortador.SCEquipInfoRsp rsp = new tortador.SCEquipInfoRsp();
            if (role != null)
            {
                lock (role.Feature<State>())
                {
                    rsp.equips.AddRange(Worn(role));
                    // the weapon series the role has unlocked, the Wooden Sword's (1) from its start
                    rsp.active_weapon.AddRange(role.Feature<State>().Active);
                    rsp.unequips.AddRange(role.Feature<State>().Unworn);
                    rsp.swaps.AddRange(role.Feature<State>().Swaps);
                    rsp.sell_quality = role.Feature<State>().SellQuality;
                    rsp.strength_quality = role.Feature<State>().StrengthQuality;
                }
            }
            return rsp;
        }

        /// <summary>Unlocks a weapon series for its diamonds (EquipSys.ReqOpenWeapon; the price WeaponUnlockUIWindow shows).</summary>
        static void Unlock(Call call)
        {
            tortador.CSEquipWeaponActiveReq req = call.Body != null ? call.Body.equipWeaponActiveReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.EquipItem got = null;
            State s = call.Role.Feature<State>();
            lock (s)
            {
                if (s.Active.Contains(req.weapon_type))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int cost;
                if (!SeriesCost.TryGetValue(req.weapon_type, out cost))
                {
                    cost = 0;
                }
                // as WeaponUnlockUIWindow prices it: the constant for the first series beyond the sword but the dual
                // weapon (3), or for the second with the dual weapon had
                if ((s.Active.Count <= 1 && req.weapon_type != DualWeapon) || (s.Active.Count == 2 && s.Active.Contains(DualWeapon)))
                {
                    cost = FirstSeriesCost;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < cost)
                    {
                        Log.Line("equip: " + call.Role.Name + " cannot unlock weapon series " + req.weapon_type + ": " + cost + " diamonds");
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    if (cost > 0)
                    {
                        BagFeature.Add(call.Role, BagFeature.Diamond, -cost, changed);
                    }
                }
                s.Active.Add(req.weapon_type);
                int gift;
                if (SeriesGift.TryGetValue(req.weapon_type, out gift))
                {
                    got = GivePiece(call.Role, gift);
                }
                Log.Line("equip: " + call.Role.Name + " unlocked weapon series " + req.weapon_type + " for " + cost + " diamonds" + (got != null ? ", got " + got.equip_id : ""));
            }
            BagFeature.PushChange(call, changed);
            if (got != null)
            {
                tortador.SCPackageBody push = new tortador.SCPackageBody();
                push.equipGetPush = new tortador.SCEquipGetPush();
                push.equipGetPush.items.Add(got);
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, push);
            }
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>Wears a piece of the bag in a slot; the piece worn there before goes to the bag.</summary>
        static void Wear(Call call)
        {
            tortador.CSEquipEquipsReq req = call.Body != null ? call.Body.equipEquipsReq : null;
            if (call.Role == null || req == null || req.id == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            tortador.SCEquipCaseIdRsp rsp = new tortador.SCEquipCaseIdRsp();
            lock (s)
            {
                List<tortador.Equip> worn = Worn(call.Role);
                tortador.UEquip piece = s.Unworn.Find(u => u.equip_id == req.id.equip_id && u.case_id == req.id.case_id);
                if (piece == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                s.Unworn.Remove(piece);
                tortador.Equip old = worn.Find(w => w.pos == req.pos);
                tortador.Equip e = new tortador.Equip { equip_id = piece.equip_id, pos = req.pos, strength_level = piece.strength_level, exp = piece.exp, awake = piece.awake,
                    promotion_lev = piece.promotion_lev, promotion_radio = piece.promotion_radio };
                if (old != null)
                {
                    worn.Remove(old);
                    rsp.case_id = ++s.LastCase;
                    // inheritance (not asked for, justequipUp 0): a piece put on over a stronger one takes its strength, and the
                    // old one goes to the bag at 0 (baccept; EquipSys.OnReqWearEquip reads the new level and experience)
                    if (req.justequipUp == 0 && old.strength_level > piece.strength_level)
                    {
                        e.strength_level = old.strength_level;
                        e.exp = old.exp;
                        old.strength_level = 0;
                        old.exp = 0;
                        rsp.baccept = 1;
                        rsp.equip_id = e.equip_id;
                        rsp.level = e.strength_level;
                        rsp.exp = e.exp;
                    }
                    s.Unworn.Add(new tortador.UEquip { equip_id = old.equip_id, case_id = rsp.case_id, strength_level = old.strength_level, exp = old.exp, awake = old.awake,
                        promotion_lev = old.promotion_lev, promotion_radio = old.promotion_radio });
                }
                e.refine.AddRange(piece.refine);
                worn.Add(e);
                Log.Line("equip: " + call.Role.Name + " wears " + piece.equip_id + " in slot " + req.pos + (rsp.baccept != 0 ? ", strength " + e.strength_level + " inherited" : ""));
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipCaseIdRsp = rsp;
            call.Reply(body);
        }

        /// <summary>Swaps the main and the off-hand weapon (EquipSys.OnReqSwapWeapon does the same on the client),
        /// or turns a PVP/Snatch swap flag.</summary>
        static void Swap(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.CSEquipWeaponSwapReq req = call.Body != null ? call.Body.equipWeaponSwapReq : null;
            lock (call.Role.Feature<State>())
            {
                List<tortador.Equip> worn = Worn(call.Role);
                if (req != null && req.opponent_source != 0)
                {
                    // a PVP or Snatch swap only turns the role's flag for that fight kind (INFO's swaps)
                    State s = call.Role.Feature<State>();
                    if (!s.Swaps.Remove(req.opponent_source))
                    {
                        s.Swaps.Add(req.opponent_source);
                    }
                    call.Reply(new tortador.SCPackageBody());
                    return;
                }
                tortador.Equip main = worn.Find(w => w.pos == 9);
                tortador.Equip off = worn.Find(w => w.pos == 10);
                if (main == null || off == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                main.pos = 10;
                off.pos = 9;
                Log.Line("equip: " + call.Role.Name + " switched to weapon " + off.equip_id + ", off-hand " + main.equip_id);
            }
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>Experience the piece needs from its level to the next (0 at the top level).</summary>
        static int Need(int level, float costc)
        {
            return level + 1 < Upgrade.Length ? (int)(Upgrade[level][0] * costc + 0.5f) : 0;
        }

        /// <summary>The coins exp experience costs on the piece, level by level (EquipSys.CalcStrengthMoney).</summary>
        static int Money(int exp, tortador.Equip e, float costc)
        {
            float cost = 0;
            int lev = e.strength_level;
            int have = e.exp;
            while (exp > 0 && Need(lev, costc) > 0)
            {
                int need = Need(lev, costc);
                int part = Math.Min(exp, need - have);
                cost += (float)part / need * Upgrade[lev][1];
                exp -= part;
                have = 0;
                lev++;
            }
            return (int)(cost * costc + 0.5f);
        }

        static void Strength(Call call)
        {
            tortador.CSEquipStrengthReq req = call.Body != null ? call.Body.equipStrengthReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.Equip e;
            lock (call.Role.Feature<State>())
            {
                e = req.case_id == 0 ? Worn(call.Role).Find(w => w.equip_id == req.equip_id) : null;
                float costc;
                if (e == null || !Costc.TryGetValue(e.equip_id, out costc))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int exp = 0;
                    foreach (tortador.BagItem it in req.items)
                    {
                        int one;
                        if (!Stones.TryGetValue(it.id, out one) || it.num <= 0 || BagFeature.Count(call.Role, it.id) < it.num)
                        {
                            call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                            return;
                        }
                        exp += one * it.num;
                    }
                    int money = Money(exp, e, costc);
                    if (BagFeature.Count(call.Role, BagFeature.Coin) < money)
                    {
                        Log.Line("equip: " + call.Role.Name + " cannot strengthen " + e.equip_id + ": " + money + " coins, has " + BagFeature.Count(call.Role, BagFeature.Coin));
                        call.Fail(tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    foreach (tortador.BagItem it in req.items)
                    {
                        BagFeature.Add(call.Role, it.id, -it.num, changed);
                    }
                    BagFeature.Add(call.Role, BagFeature.Coin, -money, changed);
                    e.exp += exp;
                    while (Need(e.strength_level, costc) > 0 && e.exp >= Need(e.strength_level, costc))
                    {
                        e.exp -= Need(e.strength_level, costc);
                        e.strength_level++;
                    }
                    Log.Line("equip: " + call.Role.Name + " strengthened " + e.equip_id + " to level " + e.strength_level + " for " + money + " coins, coins " + BagFeature.Count(call.Role, BagFeature.Coin));
                }
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipStrengthRsp = new tortador.SCEquipStrengthRsp { level = e.strength_level, exp = e.exp, case_id = 0 };
            call.Reply(body);
        }

        /// <summary>One awakening stage of a worn piece for its materials; the last stage gives its next form.</summary>
        static void AwakeOne(Call call)
        {
            tortador.CSEquipAwakeReq req = call.Body != null ? call.Body.equipAwakeReq : null;
            if (call.Role == null || req == null || req.id == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.Equip e;
            lock (call.Role.Feature<State>())
            {
                e = req.id.case_id == 0 ? Worn(call.Role).Find(w => w.equip_id == req.id.equip_id) : null;
                int[][] awake;
                if (e == null || !Awake.TryGetValue(e.equip_id, out awake))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    for (int i = 1; i < awake.Length; i++)
                    {
                        if (BagFeature.Count(call.Role, awake[i][0]) < awake[i][1])
                        {
                            Log.Line("equip: " + call.Role.Name + " cannot awaken " + e.equip_id + ": " + BagFeature.Count(call.Role, awake[i][0]) + " of " + awake[i][0]);
                            call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                            return;
                        }
                    }
                    for (int i = 1; i < awake.Length; i++)
                    {
                        BagFeature.Add(call.Role, awake[i][0], -awake[i][1], changed);
                    }
                }
                e.awake++;
                if (e.awake >= awake[0][1])
                {
                    e.equip_id = awake[0][0];
                    e.awake = 0;
                }
                Log.Line("equip: " + call.Role.Name + " awakened to " + e.equip_id + " stage " + e.awake);
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipAwakeRsp = new tortador.SCEquipAwakeRsp { equip_id = e.equip_id, awake = e.awake, case_id = 0 };
            call.Reply(body);
        }

        /// <summary>A worn piece's advance (QiangHuaNewUIWindow.EquipJinjieReq): its row's material and coins for the
        /// piece it becomes.</summary>
        static void Advance(Call call)
        {
            tortador.CSEquipAdvanceReq req = call.Body != null ? call.Body.equipAdvanceReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.Equip e;
            lock (call.Role.Feature<State>())
            {
                e = Worn(call.Role).Find(w => w.equip_id == req.equip_id);
                int[] row;
                if (e == null || !Advances.TryGetValue(e.equip_id, out row))
                {
                    Log.Line("equip: " + call.Role.Name + " cannot advance " + req.equip_id);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int has = BagFeature.Count(call.Role, row[1]), gold = BagFeature.Count(call.Role, BagFeature.Coin);
                    if (has < row[2] || gold < row[3])
                    {
                        Log.Line("equip: " + call.Role.Name + " cannot advance " + e.equip_id + ": " + has + " of " + row[1] + ", coins " + gold);
                        call.Fail(has < row[2] ? tortador.CS_ERRNO.ERRNO_ITEM_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, row[1], -row[2], changed);
                    BagFeature.Add(call.Role, BagFeature.Coin, -row[3], changed);
                    Log.Line("equip: " + call.Role.Name + " advanced " + e.equip_id + " into " + row[0] + ", " + BagFeature.Count(call.Role, row[1]) +
                        " of " + row[1] + " and coins " + BagFeature.Count(call.Role, BagFeature.Coin) + " left");
                }
                e.equip_id = row[0];
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipAdvanceRsp = new tortador.SCEquipAdvanceRsp { equip_id = e.equip_id };
            call.Reply(body);
        }

        /// <summary>A worn gold piece's promotion (QiangHuaNewUIWindow.EquipShengPinReq): its level's material for the
        /// next level.</summary>
        static void Promote(Call call)
        {
            tortador.CSEquipPromotionReq req = call.Body != null ? call.Body.equipPromotionReq : null;
            if (call.Role == null || req == null || req.id == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.Equip e;
            lock (call.Role.Feature<State>())
            {
                e = req.id.case_id == 0 ? Worn(call.Role).Find(w => w.equip_id == req.id.equip_id) : null;
                int[] cost;
                if (e == null || !Gold.Contains(e.equip_id) || !Promotions.TryGetValue(e.promotion_lev, out cost))
                {
                    Log.Line("equip: " + call.Role.Name + " cannot promote " + req.id.equip_id + (e != null ? " at +" + e.promotion_lev : ""));
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int has = BagFeature.Count(call.Role, cost[0]);
                    if (has < cost[1])
                    {
                        Log.Line("equip: " + call.Role.Name + " cannot promote " + e.equip_id + ": " + has + " of " + cost[0]);
                        call.Fail(req.is_diamond != 0 ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, cost[0], -cost[1], changed);
                    e.promotion_lev++;
                    e.promotion_radio = 0;
                    Log.Line("equip: " + call.Role.Name + " promoted " + e.equip_id + " to +" + e.promotion_lev + ", " + BagFeature.Count(call.Role, cost[0]) + " of " + cost[0] + " left");
                }
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipPromotionRsp = new tortador.SCEquipPromotionRsp { promotion = e.promotion_lev, radio = e.promotion_radio };
            call.Reply(body);
        }
    }

    /// <summary>
    /// The role's runes (equip2 part). A new role holds a Fire Rune (850001, case 1) in its rune bag; its part of
    /// INFO is the rune message (fuwenInfoRsp: the socketed runes, the bag's). FUWEN_STRENGTH feeds rune materials
    /// from the bag (Rune Dust, 60 experience each) and runes of the rune bag to a rune: the experience raises its
    /// level by the rune level table (its experience times the rune's costc); materials short are refused
    /// (ERRNO_ITEM_LESS), as is a feed of nothing. The dust goes through the bag (BAG_CHANGE) before the reply.
    /// FUWEN_EQUIP_UP sockets bag runes into the holes of a slot (ResFuWenOpenList: four a slot, the hole of the rune's
    /// attribute type, open from role level 1), the hole's rune back to the bag; FUWEN_EQUIP_DOWN takes one (or all of
    /// a slot's, is_all) out to the bag. A socketed rune's case is 0, as the client keeps it.
    /// FUWEN_COMPOSE_UNEQUIP combines three bag runes into the next (its id + 10, ResItemsList) for the next one's
    /// coins (ResFuWenShuXingList gold), FUWEN_COMPOSE_EQUIP a socketed rune and two of the bag in its hole, each
    /// missing one for the rune's value in diamonds when chosen (use_diamond), refused short of them
    /// (ERRNO_DIAMOND_LESS), of coins (ERRNO_GOLD_LESS) or of runes (ERRNO_ITEM_LESS); `all` combines on while it can.
    /// FUWEN_COMPOSE_ALL combines every three of a kind in the bag, level by level, while the coins last. The rune bag's
    /// changes are pushed (FUWEN_DEL, FUWEN_ADD: the client moves no rune itself) and the coins (BAG_CHANGE) before
    /// the reply. Give adds runes from elsewhere (a dungeon's reward) to the rune bag. Plain runes of a kind in the bag
    /// share a case (the client's bag stacks them by case: one cell with their count); a strengthened one has its own.
    /// </summary>
    public class RuneFeature : IFeature
    {
        public const int FireRune = 850001, Dust = 850101;

        // rune material id -> the experience one gives (its attr[0])
        static readonly Dictionary<int, int> Materials = new Dictionary<int, int> { { Dust, 60 } };

        // rune id -> {its costc, the experience it gives when fed, its attribute type (set: its hole), its value in
        // diamonds (a combine's missing one), the coins combining three of the rune 10 below into it costs (gold)}
        static readonly Dictionary<int, float[]> Runes = new Dictionary<int, float[]>
        {
            { FireRune, new[] { 1f, 30f, 1f, 20f, 0f } },
            { FireRune + 10, new[] { 1f, 90f, 1f, 0f, 500f } },
        };

        // the role level each hole opens at (ResFuWenOpenList: slots 1-10, attribute types 1-4)
        const int HoleLevel = 1;

        // rune level -> experience to the next (ResFuWenLevelList); the last level has no next
        static readonly int[] Levels = { 100, 150, 200 };

        public class State
        {
            public List<tortador.fuwenPosInfo> Bag;
            public List<tortador.fuwenPosInfo> Socketed = new List<tortador.fuwenPosInfo>();
        }

        static State Of(Role role)
        {
            State s = role.Feature<State>();
            if (s.Bag == null)
            {
                s.Bag = new List<tortador.fuwenPosInfo> { new tortador.fuwenPosInfo { fuwen_id = FireRune, case_id = 1 } };
            }
            return s;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                body.fuwenInfoRsp = new tortador.SCfuwenInfoRsp();
                if (call.Role != null)
                {
                    State s = Of(call.Role);
                    lock (s)
                    {
                        body.fuwenInfoRsp.equipInfo.AddRange(s.Socketed);
                        body.fuwenInfoRsp.unequipInfo.AddRange(s.Bag);
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_STRENGTH, Strength);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_EQUIP_UP, EquipUp);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_EQUIP_DOWN, EquipDown);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_COMPOSE_UNEQUIP, call => Compose(call, call.Body.fuwenComposeUnequip.compose,
                0, 0, call.Body.fuwenComposeUnequip.use_diamond, call.Body.fuwenComposeUnequip.all));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_COMPOSE_EQUIP, call => Compose(call, call.Body.fuwenComposeEquip.compose,
                call.Body.fuwenComposeEquip.pos, call.Body.fuwenComposeEquip.index, call.Body.fuwenComposeEquip.use_diamond,
                call.Body.fuwenComposeEquip.all));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_COMPOSE_ALL, ComposeAll);
        }

        static int NewCase(State s)
        {
            int c = 1;
            while (s.Bag.Exists(r => r.case_id == c))
            {
                c++;
            }
            return c;
        }

        /// <summary>
        /// The case for rune r going into the bag: a plain rune (level and experience 0) shares the case of the plain
        /// ones of its kind there (the client stacks a case's runes: one bag cell, its count), any other a case of its
        /// own.
        /// </summary>
        static int CaseFor(State s, tortador.fuwenPosInfo r)
        {
            tortador.fuwenPosInfo same = r.level == 0 && r.exp == 0
                ? s.Bag.Find(b => b != r && b.fuwen_id == r.fuwen_id && b.level == 0 && b.exp == 0) : null;
            return same != null ? same.case_id : NewCase(s);
        }

        static tortador.FuwenItem Item(tortador.fuwenPosInfo r)
        {
            return new tortador.FuwenItem { fuwen_id = r.fuwen_id, level = r.level, exp = r.exp, case_id = r.case_id };
        }

        /// <summary>Pushes the rune bag's changes: the runes gone (FUWEN_DEL), then those come (FUWEN_ADD).</summary>
        static void PushRunes(Call call, List<tortador.FuwenItem> gone, List<tortador.FuwenItem> come)
        {
            if (gone.Count > 0)
            {
                tortador.SCPackageBody del = new tortador.SCPackageBody { fuwenDelPush = new tortador.SCfuwenDelPush() };
                del.fuwenDelPush.fuwens.AddRange(gone);
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_FUWEN_DEL, del);
            }
            if (come.Count > 0)
            {
                tortador.SCPackageBody add = new tortador.SCPackageBody { fuwenAddPush = new tortador.SCfuwenAddPush() };
                add.fuwenAddPush.fuwens.AddRange(come);
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_FUWEN_ADD, add);
            }
        }

        /// <summary>Adds count runes of id to the role's rune bag (each its own case) and pushes them (FUWEN_ADD).</summary>
        public static void Give(Call call, int id, int count)
        {
            State s = Of(call.Role);
            List<tortador.FuwenItem> come = new List<tortador.FuwenItem>();
            lock (s)
            {
                for (int i = 0; i < count; i++)
                {
                    tortador.fuwenPosInfo r = new tortador.fuwenPosInfo { fuwen_id = id };
                    r.case_id = CaseFor(s, r);
                    s.Bag.Add(r);
                    come.Add(Item(r));
                }
            }
            PushRunes(call, new List<tortador.FuwenItem>(), come);
        }

        public static bool IsRune(int id)
        {
            return Runes.ContainsKey(id);
        }

        static void EquipUp(Call call)
        {
            tortador.CSfuwenEquipUpReq req = call.Body != null ? call.Body.fuwenEquipUpReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.FuwenItem> gone = new List<tortador.FuwenItem>(), come = new List<tortador.FuwenItem>();
            lock (s)
            {
                foreach (tortador.equipUpInfo up in req.equipUp)
                {
                    tortador.fuwenPosInfo rune = s.Bag.Find(r => r.fuwen_id == up.fuwen_id && r.case_id == up.case_id);
                    float[] conf;
                    if (rune == null || !Runes.TryGetValue(rune.fuwen_id, out conf) || (int)conf[2] != up.index ||
                        up.pos < 1 || up.pos > 10 || call.Role.Level < HoleLevel)
                    {
                        Log.Line("rune: " + call.Role.Name + " cannot socket " + up.fuwen_id + " (case " + up.case_id + ") in slot " + up.pos + " hole " + up.index);
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        return;
                    }
                }
                foreach (tortador.equipUpInfo up in req.equipUp)
                {
                    tortador.fuwenPosInfo rune = s.Bag.Find(r => r.fuwen_id == up.fuwen_id && r.case_id == up.case_id);
                    tortador.fuwenPosInfo old = s.Socketed.Find(r => r.pos == up.pos && r.index == up.index);
                    if (old != null)
                    {
                        s.Socketed.Remove(old);
                        old.pos = 0;
                        old.index = 0;
                        old.case_id = CaseFor(s, old);
                        s.Bag.Add(old);
                        come.Add(Item(old));
                    }
                    s.Bag.Remove(rune);
                    gone.Add(Item(rune));
                    rune.pos = up.pos;
                    rune.index = up.index;
                    rune.case_id = 0;
                    s.Socketed.Add(rune);
                    Log.Line("rune: " + call.Role.Name + " socketed " + rune.fuwen_id + " in slot " + rune.pos + " hole " + rune.index);
                }
            }
            PushRunes(call, gone, come);
            call.Reply();
        }

        static void EquipDown(Call call)
        {
            tortador.CSfuwenEquipDownReq req = call.Body != null ? call.Body.fuwenEquipDownReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.FuwenItem> come = new List<tortador.FuwenItem>();
            lock (s)
            {
                List<tortador.fuwenPosInfo> down = s.Socketed.FindAll(r => r.pos == req.pos && (req.is_all == 1 || r.index == req.index));
                if (down.Count == 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                foreach (tortador.fuwenPosInfo r in down)
                {
                    s.Socketed.Remove(r);
                    Log.Line("rune: " + call.Role.Name + " took " + r.fuwen_id + " out of slot " + r.pos + " hole " + r.index);
                    r.pos = 0;
                    r.index = 0;
                    r.case_id = CaseFor(s, r);
                    s.Bag.Add(r);
                    come.Add(Item(r));
                }
            }
            PushRunes(call, new List<tortador.FuwenItem>(), come);
            call.Reply();
        }

        /// <summary>
        /// Combines into rune id: three of the rune 10 below (in the hole pos/index, when given, and from the bag), the
        /// missing ones for diamonds when chosen; with all, on while three of the bag and the coins allow.
        /// </summary>
        static void Compose(Call call, int id, int pos, int index, bool useDiamond, bool all)
        {
            float[] conf, from;
            if (call.Role == null || !Runes.TryGetValue(id, out conf) || !Runes.TryGetValue(id - 10, out from))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.FuwenItem> gone = new List<tortador.FuwenItem>(), come = new List<tortador.FuwenItem>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                lock (call.Role.Feature<BagFeature.State>())
                {
                    tortador.fuwenPosInfo hole = null;
                    if (pos > 0)
                    {
                        hole = s.Socketed.Find(r => r.pos == pos && r.index == index && r.fuwen_id == id - 10);
                        if (hole == null)
                        {
                            call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                            return;
                        }
                    }
                    List<tortador.fuwenPosInfo> have = s.Bag.FindAll(r => r.fuwen_id == id - 10);
                    int need = hole != null ? 2 : 3;
                    int diamonds = useDiamond ? Math.Max(0, need - have.Count) * (int)from[3] : 0;
                    if (have.Count < need && !useDiamond)
                    {
                        Log.Line("rune: " + call.Role.Name + " cannot combine " + id + ": " + have.Count + " of " + (id - 10));
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < diamonds)
                    {
                        Log.Line("rune: " + call.Role.Name + " cannot combine " + id + ": " + diamonds + " diamonds, has " + BagFeature.Count(call.Role, BagFeature.Diamond));
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    if (BagFeature.Count(call.Role, BagFeature.Coin) < (int)conf[4])
                    {
                        Log.Line("rune: " + call.Role.Name + " cannot combine " + id + ": " + (int)conf[4] + " coins, has " + BagFeature.Count(call.Role, BagFeature.Coin));
                        call.Fail(tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    if (diamonds > 0)
                    {
                        BagFeature.Add(call.Role, BagFeature.Diamond, -diamonds, changed);
                    }
                    do
                    {
                        foreach (tortador.fuwenPosInfo r in have.GetRange(0, Math.Min(need, have.Count)))
                        {
                            s.Bag.Remove(r);
                            have.Remove(r);
                            gone.Add(Item(r));
                        }
                        BagFeature.Add(call.Role, BagFeature.Coin, -(int)conf[4], changed);
                        if (hole != null)
                        {
                            hole.fuwen_id = id;
                            hole.level = 0;
                            hole.exp = 0;
                            hole = null;
                        }
                        else
                        {
                            tortador.fuwenPosInfo made = new tortador.fuwenPosInfo { fuwen_id = id };
                            made.case_id = CaseFor(s, made);
                            s.Bag.Add(made);
                            come.Add(Item(made));
                        }
                        Log.Line("rune: " + call.Role.Name + " combined " + (id - 10) + " into " + id + (pos > 0 ? " in slot " + pos : "") + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
                        need = 3;
                    }
                    while (all && have.Count >= 3 && BagFeature.Count(call.Role, BagFeature.Coin) >= (int)conf[4]);
                }
            }
            BagFeature.PushChange(call, changed);
            PushRunes(call, gone, come);
            call.Reply();
        }

        /// <summary>Combines every three runes of a kind in the bag into the next, lowest first, while the coins last.</summary>
        static void ComposeAll(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.FuwenItem> gone = new List<tortador.FuwenItem>(), come = new List<tortador.FuwenItem>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                lock (call.Role.Feature<BagFeature.State>())
                {
                    List<int> ids = new List<int>(Runes.Keys);
                    ids.Sort();
                    foreach (int id in ids)
                    {
                        float[] next;
                        if (!Runes.TryGetValue(id + 10, out next))
                        {
                            continue;
                        }
                        List<tortador.fuwenPosInfo> have = s.Bag.FindAll(r => r.fuwen_id == id);
                        while (have.Count >= 3 && BagFeature.Count(call.Role, BagFeature.Coin) >= (int)next[4])
                        {
                            foreach (tortador.fuwenPosInfo r in have.GetRange(0, 3))
                            {
                                s.Bag.Remove(r);
                                have.Remove(r);
                                gone.Add(Item(r));
                            }
                            BagFeature.Add(call.Role, BagFeature.Coin, -(int)next[4], changed);
                            tortador.fuwenPosInfo made = new tortador.fuwenPosInfo { fuwen_id = id + 10 };
                            made.case_id = CaseFor(s, made);
                            s.Bag.Add(made);
                            come.Add(Item(made));
                            Log.Line("rune: " + call.Role.Name + " combined " + id + " into " + (id + 10) + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
                        }
                    }
                }
            }
            if (come.Count == 0)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            BagFeature.PushChange(call, changed);
            PushRunes(call, gone, come);
            call.Reply();
        }

        static void Strength(Call call)
        {
            tortador.CSfuwenStrengthReq req = call.Body != null ? call.Body.fuwenStrengthReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.fuwenPosInfo rune;
            lock (s)
            {
                // a rune of the rune bag comes with no slot (EquipPos.None, -1)
                List<tortador.fuwenPosInfo> list = req.pos <= 0 ? s.Bag : s.Socketed;
                rune = list.Find(r => r.fuwen_id == req.fuwen_id && r.case_id == req.case_id && (req.pos <= 0 || r.pos == req.pos));
                float[] conf;
                if (rune == null || !Runes.TryGetValue(rune.fuwen_id, out conf))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int exp = 0;
                    foreach (tortador.BagItem it in req.items)
                    {
                        int one;
                        if (!Materials.TryGetValue(it.id, out one) || it.num <= 0 || BagFeature.Count(call.Role, it.id) < it.num)
                        {
                            Log.Line("rune: " + call.Role.Name + " cannot strengthen " + rune.fuwen_id + ": " + BagFeature.Count(call.Role, it.id) + " of " + it.id);
                            call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                            return;
                        }
                        exp += one * it.num;
                    }
                    List<tortador.fuwenPosInfo> fed = new List<tortador.fuwenPosInfo>();
                    foreach (tortador.FuwenItem f in req.fuwens)
                    {
                        tortador.fuwenPosInfo m = s.Bag.Find(r => r.fuwen_id == f.fuwen_id && r.case_id == f.case_id && r != rune && !fed.Contains(r));
                        float[] mc;
                        if (m == null || !Runes.TryGetValue(m.fuwen_id, out mc))
                        {
                            call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                            return;
                        }
                        fed.Add(m);
                        exp += (int)mc[1] + m.exp;
                    }
                    if (exp <= 0)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                    foreach (tortador.BagItem it in req.items)
                    {
                        BagFeature.Add(call.Role, it.id, -it.num, changed);
                    }
                    s.Bag.RemoveAll(r => fed.Contains(r));
                    rune.exp += exp;
                    while (rune.level + 1 < Levels.Length && rune.exp >= (int)(Levels[rune.level] * conf[0]))
                    {
                        rune.exp -= (int)(Levels[rune.level] * conf[0]);
                        rune.level++;
                    }
                    if (req.pos <= 0 && s.Bag.Exists(r => r != rune && r.case_id == rune.case_id))
                    {
                        // fed out of a stack of plain runes: it leaves the stack under a case of its own
                        rune.case_id = NewCase(s);
                    }
                    Log.Line("rune: " + call.Role.Name + " strengthened " + rune.fuwen_id + " to level " + rune.level + " exp " + rune.exp + ", " + BagFeature.Count(call.Role, Dust) + " dust left");
                }
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.fuwenStrengthRsp = new tortador.SCfuwenStrengthRsp { level = rune.level, exp = rune.exp, case_id = rune.case_id };
            call.Reply(body);
        }
    }
}
