// Stand-in of the game's servers: the role's equipment between its slots and its bag (equip45 part).
// EQUIP_DOWN takes the piece off a slot into the bag (a new case id, in the reply; refused for an empty slot);
// EQUIP_SELL sells bag pieces for their price in coins (ResItemsList price: the strengthening refund's constant
// 90002 has no row, so it adds nothing), pushed as BAG_CHANGE before the reply, refused for a piece not in the
// bag (a worn one: case 0); EQUIP_SELL_QUALITY and EQUIP_STRENGTH_QUALITY keep the qualities the role last chose
// (the bag's sell-by-quality, the strengthen window's auto-feed), sent back in INFO's equipment message
// (EquipFeature.Info). EQUIP_RESOLVE breaks a piece of the bag or a worn one (case 0) into its materials (its
// row's deequip; the Steel Helm into Iron Ore): they come into the bag (BAG_CHANGE) and the reply lists them; a
// piece with no materials is refused (ERRNO_EQUIP_RESOLVE_PROPERTY_NOT_EXIST). EQUIP_REFINE swaps an advanced
// attribute (refine) of a worn piece with one of a bag piece of its kind (the making window's pieces come with
// one); a piece or an attribute not had is refused (ERRNO_EQUIP_REFINE_PROPERTY_NOT_EXISTS), as is one the
// other piece has already (ERRNO_EQUIP_REFINE_PROPERTY_REPEAT).
// The catalogue is the server's copy of the rows the client ships (tools/start-tables/rows/ResItemsList.*.json).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class EquipBagFeature : IFeature
    {
        // equipment id -> its sell price in coins (ResItemsList price)
        static readonly Dictionary<int, int> Prices = new Dictionary<int, int>
        {
            { 824001, 50 }, { 824002, 120 }, { 820001, 50 }, { 820005, 50 }, { 820006, 50 }, { 820007, 50 },
            { 821001, 100 }, { 821002, 60 }, { 822001, 500 }, { 822002, 500 }, { 822003, 500 },
        };

        // equipment id -> its materials when resolved {item id, count} (ResItemsList deequip)
        static readonly Dictionary<int, int[][]> Resolves = new Dictionary<int, int[][]>
        {
            { 824002, new[] { new[] { 200001, 2 } } },   // Steel Helm: 2 Iron Ore
        };

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_DOWN, Down);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_SELL, Sell);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_SELL_QUALITY, call => Quality(call, true));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_STRENGTH_QUALITY, call => Quality(call, false));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_RESOLVE, Resolve);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_EQUIP_REFINE, Refine);
        }

        /// <summary>The advanced attributes of the role's piece id (worn for case 0), or null.</summary>
        static List<tortador.AttrAdv> Refines(Role role, tortador.EquipId id)
        {
            if (id == null)
            {
                return null;
            }
            if (id.case_id == 0)
            {
                tortador.Equip e = EquipFeature.Worn(role).Find(w => w.equip_id == id.equip_id);
                return e != null ? e.refine : null;
            }
            tortador.UEquip u = role.Feature<EquipFeature.State>().Unworn.Find(p => p.equip_id == id.equip_id && p.case_id == id.case_id);
            return u != null ? u.refine : null;
        }

        /// <summary>Swaps the chosen advanced attribute of one piece with the chosen one of the other.</summary>
        static void Refine(Call call)
        {
            tortador.CSEquipRefineReq req = call.Body != null ? call.Body.equipRefineReq : null;
            if (call.Role == null || req == null || req.from_equip == null || req.to_equip == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (call.Role.Feature<EquipFeature.State>())
            {
                List<tortador.AttrAdv> from = Refines(call.Role, req.from_equip.equip);
                List<tortador.AttrAdv> to = Refines(call.Role, req.to_equip.equip);
                int i = from != null ? from.FindIndex(a => a.attradv_id == req.from_equip.propertyId) : -1;
                int j = to != null ? to.FindIndex(a => a.attradv_id == req.to_equip.propertyId) : -1;
                if (i < 0 || j < 0 || from == to)
                {
                    Log.Line("equip: " + call.Role.Name + " cannot refine " + req.from_equip.propertyId + " with " + req.to_equip.propertyId);
                    call.Fail(tortador.CS_ERRNO.ERRNO_EQUIP_REFINE_PROPERTY_NOT_EXISTS);
                    return;
                }
                if ((req.from_equip.propertyId != req.to_equip.propertyId) &&
                    (from.Exists(a => a.attradv_id == req.to_equip.propertyId) || to.Exists(a => a.attradv_id == req.from_equip.propertyId)))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_EQUIP_REFINE_PROPERTY_REPEAT);
                    return;
                }
                tortador.AttrAdv a1 = from[i];
                from[i] = to[j];
                to[j] = a1;
                Log.Line("equip: " + call.Role.Name + " refined " + req.from_equip.equip.equip_id + " (case " + req.from_equip.equip.case_id + "): " +
                    req.from_equip.propertyId + " for " + req.to_equip.propertyId);
            }
            call.Reply(new tortador.SCPackageBody());
        }

        static void Quality(Call call, bool sell)
        {
            tortador.CSEquipSetQualityReq req = call.Body != null ? call.Body.equipSetQualityReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            EquipFeature.State s = call.Role.Feature<EquipFeature.State>();
            if (sell)
            {
                s.SellQuality = req.quality;
            }
            else
            {
                s.StrengthQuality = req.quality;
            }
            Log.Line("equip: " + call.Role.Name + " set the " + (sell ? "sell" : "strengthen") + " quality to " + req.quality);
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>Takes the piece off its slot into the bag under a new case id.</summary>
        static void Down(Call call)
        {
            tortador.CSEquipDownReq req = call.Body != null ? call.Body.equipDownReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            EquipFeature.State s = call.Role.Feature<EquipFeature.State>();
            tortador.SCEquipCaseIdRsp rsp = new tortador.SCEquipCaseIdRsp();
            lock (s)
            {
                List<tortador.Equip> worn = EquipFeature.Worn(call.Role);
                tortador.Equip e = worn.Find(w => w.pos == req.pos);
                if (e == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                worn.Remove(e);
                rsp.case_id = ++s.LastCase;
                tortador.UEquip u = new tortador.UEquip
                {
                    equip_id = e.equip_id, case_id = rsp.case_id, strength_level = e.strength_level, exp = e.exp, awake = e.awake,
                    promotion_lev = e.promotion_lev, promotion_radio = e.promotion_radio,
                };
                u.refine.AddRange(e.refine);
                s.Unworn.Add(u);
                Log.Line("equip: " + call.Role.Name + " took " + e.equip_id + " off slot " + req.pos + " (case " + rsp.case_id + ")");
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipCaseIdRsp = rsp;
            call.Reply(body);
        }

        /// <summary>Sells bag pieces for their prices; refused whole if one is not in the bag.</summary>
        static void Sell(Call call)
        {
            tortador.CSEquipSellReq req = call.Body != null ? call.Body.equipSellReq : null;
            if (call.Role == null || req == null || req.id.Count == 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            EquipFeature.State s = call.Role.Feature<EquipFeature.State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int coins = 0;
            lock (s)
            {
                List<tortador.UEquip> sold = new List<tortador.UEquip>();
                foreach (tortador.EquipId id in req.id)
                {
                    tortador.UEquip u = s.Unworn.Find(p => p.equip_id == id.equip_id && p.case_id == id.case_id && !sold.Contains(p));
                    int price;
                    if (u == null || !Prices.TryGetValue(u.equip_id, out price))
                    {
                        Log.Line("equip: " + call.Role.Name + " cannot sell " + id.equip_id + " (case " + id.case_id + "): not in the bag");
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                        return;
                    }
                    sold.Add(u);
                    coins += price;
                }
                s.Unworn.RemoveAll(p => sold.Contains(p));
                lock (call.Role.Feature<BagFeature.State>())
                {
                    BagFeature.Add(call.Role, BagFeature.Coin, coins, changed);
                }
                Log.Line("equip: " + call.Role.Name + " sold " + sold.Count + " pieces for " + coins + " coins, coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>Breaks a bag piece into its materials, which come into the bag.</summary>
        static void Resolve(Call call)
        {
            tortador.CSEquipResolveReq req = call.Body != null ? call.Body.equipResolveReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            EquipFeature.State s = call.Role.Feature<EquipFeature.State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.equipResolveRsp = new tortador.SCEquipResolveRsp();
            lock (s)
            {
                tortador.UEquip u = req.case_id != 0 ? s.Unworn.Find(p => p.equip_id == req.equip_id && p.case_id == req.case_id) : null;
                tortador.Equip e = req.case_id == 0 ? EquipFeature.Worn(call.Role).Find(w => w.equip_id == req.equip_id) : null;
                int[][] materials;
                if ((u == null && e == null) || !Resolves.TryGetValue(req.equip_id, out materials))
                {
                    Log.Line("equip: " + call.Role.Name + " cannot resolve " + req.equip_id + " (case " + req.case_id + ")");
                    call.Fail(tortador.CS_ERRNO.ERRNO_EQUIP_RESOLVE_PROPERTY_NOT_EXIST);
                    return;
                }
                s.Unworn.Remove(u);
                EquipFeature.Worn(call.Role).Remove(e);
                lock (call.Role.Feature<BagFeature.State>())
                {
                    foreach (int[] m in materials)
                    {
                        BagFeature.Add(call.Role, m[0], m[1], changed);
                        body.equipResolveRsp.items.Add(new tortador.BagItem { id = m[0], num = m[1] });
                    }
                }
                Log.Line("equip: " + call.Role.Name + " resolved " + req.equip_id + " (case " + req.case_id + ") into " + materials.Length + " materials");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }
    }
}
