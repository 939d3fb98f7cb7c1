// Stand-in of the game's servers: the role's mounts. A new role owns the Swift Horse (2001) for 7 days, not yet
// activated. Its part of the player's info at login (INFO) is the mount message (mountGetPush): each owned mount
// with its days owned (timeown, seconds), the seconds left to activate (active_timeown) and its end (timeout,
// unix seconds; 0 before activation), the favourites and the mount ridden (0 none).
// MOUNT_UP_DOWN's actions: 5 activates an owned mount (its time starts now), 3 and 4 add it to the favourites and
// take it out (an active mount only; the last favourite stays), 1 rides an active mount and 2 gets off. Anything
// else is refused (COMMON_ERROR).
// The mount equipment (INFO's mequipGetPush): the Swift Saddle (830101) worn in slot 1 (case 0) with one attribute
// and two empty ones, and two more Swift Saddles in the bag (cases 1, 2), whose attributes MEQUIP_GET_INFO gives.
// MEQUIP_QUENCHING sacrifices a bag piece for a slot of the worn piece of its position: the piece goes and the
// reply names its best-scored attribute (its 1-based slot); MEQUIP_QUENCHING_AFTER action 2 keeps that attribute
// in the chosen slot for the keep price (constant 501605 = 60 coins), refused with fewer coins.
// A new role also holds two Worn Saddles (830001, green: row quality 4, mount quality 1), each of which resolves into 3 Saddle
// Leathers (830901). MEQUIP_UP_DOWN 1 wears a bag piece (case 0; the piece worn in its slot goes to the bag under a
// new case), 2 takes the worn one off into the bag; the reply (mequipChangeRsp) deletes and adds the pieces moved.
// MEQUIP_AWAKE_UPGRADE's action 4 sells a bag piece, MEQUIP_NEWSELL the pieces it lists, each for its row's price
// in coins; MEQUIP_RESLOVE resolves a bag piece (by id and case, or all of the listed mount qualities) into its
// row's materials (equipResolveRsp); a worn piece is neither sold nor resolved. MEQUIP_AWAKE_UPGRADE's action 2
// advances a worn piece with a level-up row (the Swift Saddle into the gold Gilded Saddle, mount quality 7): its
// material and coins taken (short ERRNO_ITEM_LESS / ERRNO_GOLD_LESS, ERRNO_DIAMOND_LESS when the client asked to buy
// the material), the piece replaced (mequipChangeRsp: the old deleted, the new added). MEQUIP_PROMOTION raises a worn
// piece of mount quality 7 and up by one promotion level for its level's material (short refused the same way; it
// always succeeds, rate 0), replied as a changed piece. The catalogue matches
// tools/start-tables/rows/ResEquipLevelupList.growth58.json and ResEquipQualityList.growth58.json. Action 1
// awakens a worn piece of mount quality 7 and up with an awakened form by one stage for its row's material (the
// Gilded Saddle: a Blade Core, one stage): a stage short of the last is kept on the piece (mequip_awake, replied as a
// changed piece); the last makes it its awakened form (the Dragon Saddle, stage 0; the old deleted, the new added).
// The catalogue matches tools/start-tables/rows/ResItemsList.growth58.json (getequip, awake, equip).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class MountFeature : IFeature
    {
        const int Horse = 2001, HorseSeconds = 7 * 86400;

        public class State
        {
            public List<tortador.Mount> Mounts;
            public List<int> Loves = new List<int>();
            public int Riding;
            public List<tortador.MEquip> Equips;
            public int QuenchSlot;
            public tortador.AttrAdv Quenched;
        }

        const int Saddle = 830101, KeepPrice = 60, WornSaddle = 830001, Leather = 830901, GildedSaddle = 830102, BladeCore = 200102;

        // advance: piece -> {the piece it becomes, its mount quality, material, its count, coins}
        static readonly Dictionary<int, int[]> Advances = new Dictionary<int, int[]>
        {
            { Saddle, new[] { GildedSaddle, 7, Leather, 3, 100 } },
        };

        // promotion level -> {material, its count} to the next level (the top level has no row)
        static readonly Dictionary<int, int[]> Promotions = new Dictionary<int, int[]>
        {
            { 0, new[] { Leather, 3 } },
        };

        const int PromotionQuality = 7;

        // awakening: piece -> {its awakened form, its stages, material, its count}
        static readonly Dictionary<int, int[]> Awakenings = new Dictionary<int, int[]>
        {
            { GildedSaddle, new[] { 830103, 1, BladeCore, 1 } },
        };

        /// <summary>The coins a piece sells for (its row's price).</summary>
        static int Price(int id)
        {
            return id == Saddle ? 50 : id == WornSaddle ? 20 : id == GildedSaddle ? 100 : 0;
        }

        static tortador.AttrAdv Attr(int id, int score, int hp, int attack, int defense)
        {
            return new tortador.AttrAdv { attradv_id = id, attradv_score = score, attradv_hp = hp, attradv_attack = attack, attradv_defense = defense };
        }

        static tortador.MEquip Piece(int caseId, params tortador.AttrAdv[] attrs)
        {
            tortador.MEquip e = new tortador.MEquip { mequip_id = Saddle, equip_id = Saddle, case_id = caseId, pos = 1, mequip_quality = 3 };
            e.attrs.AddRange(attrs);
            return e;
        }

        public static State Of(Role role)
        {
            State s = role.Feature<State>();
            if (s.Mounts == null)
            {
                s.Mounts = new List<tortador.Mount>
                {
                    new tortador.Mount { mount_id = Horse, timeown = HorseSeconds, active_timeown = HorseSeconds, timeout = 0 },
                };
                s.Equips = new List<tortador.MEquip>
                {
                    Piece(0, Attr(9001, 10, 50, 0, 0), Attr(-1, 0, 0, 0, 0), Attr(-1, 0, 0, 0, 0)),
                    Piece(1, Attr(9002, 30, 0, 20, 0), Attr(9003, 20, 0, 0, 15)),
                    Piece(2, Attr(9003, 20, 0, 0, 15), Attr(9002, 30, 0, 20, 0)),
                    new tortador.MEquip { mequip_id = WornSaddle, equip_id = WornSaddle, case_id = 3, pos = 1, mequip_quality = 1 },
                    new tortador.MEquip { mequip_id = WornSaddle, equip_id = WornSaddle, case_id = 4, pos = 1, mequip_quality = 1 },
                };
            }
            return s;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                body.mountGetPush = new tortador.SCMountGetPUsh();
                if (call.Role != null)
                {
                    State s = Of(call.Role);
                    lock (s)
                    {
                        body.mountGetPush.mounts.AddRange(s.Mounts);
                        body.mountGetPush.love_mounts_id.AddRange(s.Loves);
                        body.mountGetPush.mount_id = s.Riding;
                        body.mequipGetPush = new tortador.SCMEquipGetPush();
                        foreach (tortador.MEquip e in s.Equips)
                        {
                            if (e.case_id == 0)
                            {
                                body.mequipGetPush.mequips.Add(e);
                                continue;
                            }
                            tortador.UnMEquiped un = body.mequipGetPush.unmequips.Find(x => x.mequip_id == e.mequip_id);
                            if (un == null)
                            {
                                un = new tortador.UnMEquiped { mequip_id = e.mequip_id };
                                body.mequipGetPush.unmequips.Add(un);
                            }
                            un.sampleMEquipeds.Add(new tortador.SampleMEquiped { case_id = e.case_id, quality = e.mequip_quality });
                        }
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MOUNT_UP_DOWN, UpDown);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_GET_INFO, GetInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_QUENCHING, Quench);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_QUENCHING_AFTER, QuenchAfter);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_UP_DOWN, EquipUpDown);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_AWAKE_UPGRADE, AwakeUpgrade);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_NEWSELL, Sell);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_RESLOVE, Resolve);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_PROMOTION, Promote);
        }

        /// <summary>A copy of the piece under another case (the client keys its pieces by id and case).</summary>
        static tortador.MEquip Moved(tortador.MEquip e, int caseId)
        {
            tortador.MEquip m = new tortador.MEquip { mequip_id = e.mequip_id, equip_id = e.equip_id, case_id = caseId, pos = e.pos, mequip_quality = e.mequip_quality, promotion_lev = e.promotion_lev };
            m.attrs.AddRange(e.attrs);
            return m;
        }

        static int NextCase(State s)
        {
            int next = 1;
            foreach (tortador.MEquip e in s.Equips)
            {
                next = Math.Max(next, e.case_id + 1);
            }
            return next;
        }

        static void EquipUpDown(Call call)
        {
            tortador.CSMEquipUpDownReq req = call.Body != null ? call.Body.mequipUpDownReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            tortador.SCMEquipChangeRsp rsp = new tortador.SCMEquipChangeRsp();
            lock (s)
            {
                tortador.MEquip e = s.Equips.Find(x => x.mequip_id == req.mequip_id && x.case_id == req.case_id);
                if (e == null || (req.action == 1) == (e.case_id == 0) || (req.action != 1 && req.action != 2))
                {
                    rsp = null;
                }
                else
                {
                    List<tortador.MEquip> moving = new List<tortador.MEquip> { e };
                    if (req.action == 1)
                    {
                        moving.AddRange(s.Equips.FindAll(x => x.case_id == 0 && x.pos == e.pos));
                    }
                    foreach (tortador.MEquip m in moving)
                    {
                        tortador.MEquip to = Moved(m, m == e && req.action == 1 ? 0 : NextCase(s));
                        s.Equips[s.Equips.IndexOf(m)] = to;
                        rsp.delMEquips.Add(m);
                        rsp.addMEquips.Add(to);
                    }
                }
            }
            if (rsp == null)
            {
                Log.Line("mount: " + call.Role.Name + " cannot " + (req.action == 1 ? "wear " : "take off ") + req.mequip_id + " case " + req.case_id);
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("mount: " + call.Role.Name + (req.action == 1 ? " wears " : " takes off ") + req.mequip_id + " case " + req.case_id + ", worn now: " +
                string.Join(",", s.Equips.FindAll(x => x.case_id == 0).ConvertAll(x => x.mequip_id)));
            call.Reply(new tortador.SCPackageBody { mequipChangeRsp = rsp });
        }

        /// <summary>Takes the bag pieces (id, case) off the role for their price in coins; null when one is not in the bag.</summary>
        static List<tortador.MEquip> SellPieces(Call call, List<int[]> pieces, List<tortador.BagItem> changed)
        {
            State s = Of(call.Role);
            List<tortador.MEquip> sold = new List<tortador.MEquip>();
            lock (s)
            {
                foreach (int[] p in pieces)
                {
                    tortador.MEquip e = s.Equips.Find(x => x.mequip_id == p[0] && x.case_id == p[1] && x.case_id != 0 && !sold.Contains(x));
                    if (e == null)
                    {
                        return null;
                    }
                    sold.Add(e);
                }
                int coins = 0;
                foreach (tortador.MEquip e in sold)
                {
                    s.Equips.Remove(e);
                    coins += Price(e.mequip_id);
                }
                BagFeature.Add(call.Role, BagFeature.Coin, coins, changed);
            }
            Log.Line("mount: " + call.Role.Name + " sold " + sold.Count + " pieces, coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            return sold;
        }

        static void AwakeUpgrade(Call call)
        {
            tortador.CSMEquipAwakeUpgradeReq req = call.Body != null ? call.Body.mequipAwakeUpgradeReq : null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            List<tortador.MEquip> sold = null;
            if (call.Role != null && req != null && req.action == 2)
            {
                Advance(call, req);
                return;
            }
            if (call.Role != null && req != null && req.action == 1)
            {
                Awaken(call, req);
                return;
            }
            if (call.Role != null && req != null && req.action == 4)
            {
                sold = SellPieces(call, new List<int[]> { new[] { req.mequip_id, req.case_id } }, changed);
            }
            if (sold == null)
            {
                Log.Line("mount: " + (call.Role != null ? call.Role.Name : "?") + " cannot " + (req != null ? req.action : 0) + " piece " + (req != null ? req.mequip_id : 0));
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody { mequipChangeRsp = new tortador.SCMEquipChangeRsp() };
            body.mequipChangeRsp.delMEquips.AddRange(sold);
            call.Reply(body);
        }

        /// <summary>Takes a material and coins from the bag; false (nothing taken, refused) when either is short.</summary>
        static bool Pay(Call call, int item, int count, int coins, bool buy, List<tortador.BagItem> changed, string what)
        {
            lock (call.Role.Feature<BagFeature.State>())
            {
                int has = BagFeature.Count(call.Role, item), gold = BagFeature.Count(call.Role, BagFeature.Coin);
                if (has < count || gold < coins)
                {
                    Log.Line("mount: " + call.Role.Name + " cannot " + what + ": " + has + " of " + item + " (needs " + count + "), coins " + gold + " (needs " + coins + ")");
                    call.Fail(has < count ? (buy ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS) : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                    return false;
                }
                if (count > 0)
                {
                    BagFeature.Add(call.Role, item, -count, changed);
                }
                if (coins > 0)
                {
                    BagFeature.Add(call.Role, BagFeature.Coin, -coins, changed);
                }
            }
            return true;
        }

        /// <summary>A worn piece's advance (action 2): its row's material and coins for the piece it becomes.</summary>
        static void Advance(Call call, tortador.CSMEquipAwakeUpgradeReq req)
        {
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCMEquipChangeRsp rsp = new tortador.SCMEquipChangeRsp();
            lock (s)
            {
                tortador.MEquip e = s.Equips.Find(x => x.mequip_id == req.mequip_id && x.case_id == req.case_id);
                int[] row;
                if (e == null || e.case_id != 0 || !Advances.TryGetValue(e.mequip_id, out row))
                {
                    Log.Line("mount: " + call.Role.Name + " cannot advance " + req.mequip_id + " case " + req.case_id);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, row[2], row[3], row[4], req.is_diamond != 0, changed, "advance " + e.mequip_id))
                {
                    return;
                }
                tortador.MEquip to = Moved(e, 0);
                to.mequip_id = to.equip_id = row[0];
                to.mequip_quality = row[1];
                s.Equips[s.Equips.IndexOf(e)] = to;
                rsp.delMEquips.Add(e);
                rsp.addMEquips.Add(to);
                Log.Line("mount: " + call.Role.Name + " advanced " + e.mequip_id + " into " + to.mequip_id + ", " + BagFeature.Count(call.Role, row[2]) +
                    " of " + row[2] + " and coins " + BagFeature.Count(call.Role, BagFeature.Coin) + " left");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { mequipChangeRsp = rsp });
        }

        /// <summary>A worn gold piece's awakening (action 1): one stage for its row's material, the last its awakened form.</summary>
        static void Awaken(Call call, tortador.CSMEquipAwakeUpgradeReq req)
        {
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCMEquipChangeRsp rsp = new tortador.SCMEquipChangeRsp();
            lock (s)
            {
                tortador.MEquip e = s.Equips.Find(x => x.mequip_id == req.mequip_id && x.case_id == req.case_id);
                int[] row;
                if (e == null || e.case_id != 0 || e.mequip_quality < PromotionQuality || !Awakenings.TryGetValue(e.mequip_id, out row))
                {
                    Log.Line("mount: " + call.Role.Name + " cannot awaken " + req.mequip_id + " case " + req.case_id);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                bool coins = row[2] == BagFeature.Coin;
                if (!Pay(call, coins ? 0 : row[2], coins ? 0 : row[3], coins ? row[3] : 0, req.is_diamond != 0, changed, "awaken " + e.mequip_id))
                {
                    return;
                }
                if (e.mequip_awake + 1 < row[1])
                {
                    e.mequip_awake++;
                    rsp.dataChange.Add(e);
                }
                else
                {
                    tortador.MEquip to = Moved(e, 0);
                    to.mequip_id = to.equip_id = row[0];
                    s.Equips[s.Equips.IndexOf(e)] = to;
                    rsp.delMEquips.Add(e);
                    rsp.addMEquips.Add(to);
                }
                Log.Line("mount: " + call.Role.Name + " awakened " + e.mequip_id + (rsp.addMEquips.Count > 0 ? " into " + row[0] : " to stage " + e.mequip_awake) +
                    ", coins " + BagFeature.Count(call.Role, BagFeature.Coin) + " left");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { mequipChangeRsp = rsp });
        }

        /// <summary>A worn gold piece's promotion (MEQUIP_PROMOTION): its level's material for the next level.</summary>
        static void Promote(Call call)
        {
            tortador.CSEquipPromotionReq req = call.Body != null ? call.Body.equipPromotionReq : null;
            if (call.Role == null || req == null || req.id == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCMEquipChangeRsp rsp = new tortador.SCMEquipChangeRsp();
            lock (s)
            {
                tortador.MEquip e = s.Equips.Find(x => x.mequip_id == req.id.equip_id && x.case_id == req.id.case_id);
                int[] cost;
                if (e == null || e.case_id != 0 || e.mequip_quality < PromotionQuality || !Promotions.TryGetValue(e.promotion_lev, out cost))
                {
                    Log.Line("mount: " + call.Role.Name + " cannot promote " + req.id.equip_id + " case " + req.id.case_id);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, cost[0], cost[1], 0, req.is_diamond != 0, changed, "promote " + e.mequip_id))
                {
                    return;
                }
                e.promotion_lev++;
                e.promotion_rate = 0;
                rsp.dataChange.Add(e);
                Log.Line("mount: " + call.Role.Name + " promoted " + e.mequip_id + " to +" + e.promotion_lev + ", " + BagFeature.Count(call.Role, cost[0]) + " of " + cost[0] + " left");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { mequipChangeRsp = rsp });
        }

        static void Sell(Call call)
        {
            tortador.CSNewMequipSellReq req = call.Body != null ? call.Body.newMequipSellReq : null;
            List<int[]> pieces = new List<int[]>();
            if (req != null)
            {
                foreach (tortador.UnMEquiped u in req.sells)
                {
                    foreach (tortador.SampleMEquiped p in u.sampleMEquipeds)
                    {
                        for (int i = 0; i < Math.Max(1, p.quality); i++)
                        {
                            pieces.Add(new[] { u.mequip_id, p.case_id });
                        }
                    }
                }
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            List<tortador.MEquip> sold = call.Role != null && pieces.Count > 0 ? SellPieces(call, pieces, changed) : null;
            if (sold == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody { mequipChangeRsp = new tortador.SCMEquipChangeRsp() };
            body.mequipChangeRsp.delMEquips.AddRange(sold);
            call.Reply(body);
        }

        static void Resolve(Call call)
        {
            tortador.CSMEquipResloveReq req = call.Body != null ? call.Body.mequipResloveReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int leathers = 0;
            lock (s)
            {
                List<tortador.MEquip> gone = s.Equips.FindAll(x => x.case_id != 0 && x.mequip_id == WornSaddle &&
                    (req.quanlitys.Count > 0 ? req.quanlitys.Contains(x.mequip_quality) : x.case_id == req.case_id));
                foreach (tortador.MEquip e in gone)
                {
                    s.Equips.Remove(e);
                    leathers += 3;
                }
                if (leathers > 0)
                {
                    BagFeature.Add(call.Role, Leather, leathers, changed);
                }
            }
            if (leathers == 0)
            {
                Log.Line("mount: " + call.Role.Name + " has nothing to resolve");
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("mount: " + call.Role.Name + " resolved into " + leathers + " leathers");
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody { equipResolveRsp = new tortador.SCEquipResolveRsp() };
            body.equipResolveRsp.items.Add(new tortador.BagItem { id = Leather, num = leathers });
            call.Reply(body);
        }

        static void GetInfo(Call call)
        {
            tortador.CSGetMEquipInfoReq req = call.Body != null ? call.Body.getMEquipInfoReq : null;
            tortador.MEquip e = null;
            if (call.Role != null && req != null)
            {
                State s = Of(call.Role);
                lock (s)
                {
                    e = s.Equips.Find(x => x.mequip_id == req.mequip_id && x.case_id == req.case_id);
                }
            }
            if (e == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.getMEquipInfoRsp = new tortador.SCGetMEquipInfoRsp { mequip_info = e };
            call.Reply(body);
        }

        static void Quench(Call call)
        {
            tortador.CSMEquipQuenchingReq req = call.Body != null ? call.Body.mequipQuenchingReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            tortador.MEquip target;
            int picked = 0;
            lock (s)
            {
                tortador.MEquip worn = s.Equips.Find(x => x.mequip_id == req.mequip_id && x.case_id == 0);
                target = s.Equips.Find(x => x.mequip_id == req.target_mequip_id && x.case_id == req.target_case_id && x.case_id != 0);
                if (worn != null && target != null && worn.pos == target.pos && req.id >= 1 && req.id <= worn.attrs.Count)
                {
                    for (int i = 0; i < target.attrs.Count; i++)
                    {
                        if (target.attrs[i].attradv_id != -1 && (picked == 0 || target.attrs[i].attradv_score > target.attrs[picked - 1].attradv_score))
                        {
                            picked = i + 1;
                        }
                    }
                }
                if (picked != 0)
                {
                    s.Equips.Remove(target);
                    s.QuenchSlot = req.id;
                    s.Quenched = target.attrs[picked - 1];
                }
            }
            if (picked == 0)
            {
                Log.Line("mount: " + call.Role.Name + " cannot quench slot " + req.id + " of " + req.mequip_id + " with case " + req.target_case_id);
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("mount: " + call.Role.Name + " quenched slot " + req.id + " of " + req.mequip_id + " with case " + req.target_case_id + ", got its slot " + picked);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.mequipQuenchingRsp = new tortador.SCMEquipQuenchingRsp { delMEquips = target, id = picked };
            call.Reply(body);
        }

        static void QuenchAfter(Call call)
        {
            tortador.CSMEquipQuenchingAfterReq req = call.Body != null ? call.Body.mequipQuenchingAfterReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            string refused = null;
            tortador.MEquip worn = null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                worn = s.Equips.Find(x => x.mequip_id == req.mequip_id && x.case_id == 0);
                if (req.action != 2)
                {
                    s.Quenched = null;
                }
                else if (worn == null || s.Quenched == null || req.id != s.QuenchSlot)
                {
                    refused = "nothing quenched for that slot";
                }
                else if (BagFeature.Count(call.Role, BagFeature.Coin) < KeepPrice)
                {
                    refused = "too few coins";
                }
                else
                {
                    BagFeature.Add(call.Role, BagFeature.Coin, -KeepPrice, changed);
                    worn.attrs[req.id - 1] = s.Quenched;
                    s.Quenched = null;
                }
            }
            if (refused != null)
            {
                Log.Line("mount: " + call.Role.Name + " cannot keep slot " + req.id + " of " + req.mequip_id + ": " + refused);
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            if (req.action == 2)
            {
                Log.Line("mount: " + call.Role.Name + " kept attribute " + worn.attrs[req.id - 1].attradv_id + " in slot " + req.id + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
                body.mequipChangeRsp = new tortador.SCMEquipChangeRsp();
                body.mequipChangeRsp.dataChange.Add(worn);
                BagFeature.PushChange(call, changed);
            }
            call.Reply(body);
        }

        static void UpDown(Call call)
        {
            tortador.CSMountUpDownReq req = call.Body != null ? call.Body.mountUpDownReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            int now = (int)World.Now().ToUnixTimeSeconds();
            string refused = null;
            lock (s)
            {
                tortador.Mount m = s.Mounts.Find(x => x.mount_id == req.mount_id);
                bool active = m != null && (m.timeout == -1 || m.timeout > now);
                switch (req.action)
                {
                    case 5:
                        if (m == null || m.active_timeown == 0)
                        {
                            refused = "nothing to activate";
                            break;
                        }
                        m.timeout = now + m.active_timeown;
                        m.active_timeown = 0;
                        break;
                    case 3:
                        if (!active || s.Loves.Contains(req.mount_id))
                        {
                            refused = "not active or a favourite already";
                            break;
                        }
                        s.Loves.Add(req.mount_id);
                        break;
                    case 4:
                        if (!s.Loves.Contains(req.mount_id) || s.Loves.Count <= 1)
                        {
                            refused = "not a favourite or the last one";
                            break;
                        }
                        s.Loves.Remove(req.mount_id);
                        break;
                    case 1:
                        if (!active)
                        {
                            refused = "not active";
                            break;
                        }
                        s.Riding = req.mount_id;
                        break;
                    case 2:
                        s.Riding = 0;
                        break;
                    default:
                        refused = "no such action";
                        break;
                }
            }
            if (refused != null)
            {
                Log.Line("mount: " + call.Role.Name + " cannot " + req.action + " mount " + req.mount_id + ": " + refused);
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("mount: " + call.Role.Name + " did " + req.action + " on mount " + req.mount_id + ", favourites " + string.Join(",", s.Loves));
            call.Reply();
            if (req.action == 1 || req.action == 2)
            {
                // The others in the role's city view see it get on or off (SC_LOGIC_CMD_MOUNT_CHANGE).
                List<Conn> others = CityFeature.Others(call.World, call.Role);
                foreach (Conn c in others)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.SC_LOGIC_CMD_MOUNT_CHANGE, new tortador.SCPackageBody
                    {
                        mountChangePush = new tortador.SCMountChangePush { rid = call.Role.Rid, mount_id = s.Riding },
                    });
                }
                Log.Line("mount: " + call.Role.Name + " rides " + s.Riding + ", seen by " + others.Count + " roles");
            }
        }
    }
}
