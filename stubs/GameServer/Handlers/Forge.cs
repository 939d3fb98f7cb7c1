// Stand-in of the game's servers: making equipment (forge part). The country's workshops (CCountrySys,
// HandleGongfangWindow: 1 weapons, 2 armour, 3 accessories) make a piece of their recipe for the role's country
// contribution (item 100900): COUNTRY_WORKSHOP_INFO answers the country's makes so far, COUNTRY_WORKSHOP_COMPOSE
// takes the recipe's costs from the bag (BAG_CHANGE) and gives the piece (EQUIP_GET_PUSH, and in the reply with
// the country's new count), refused with the costs short (ERRNO_ITEM_LESS) or for a recipe not of that workshop;
// COUNTRY_COMPOSE_INFO lists who of the country made what. The making window's recipes (EquipMakeWinodw,
// BAG_COMPOSE for an equipment: the bag's Compose hands them here) take their materials and coins the same way,
// refused with a material short (ERRNO_ITEM_LESS) or the coins (ERRNO_GOLD_LESS).
// A piece of the making window comes with an advanced attribute (refine) of its recipe's, the role's n-th make of
// it the n-th in turn (equip45 part: the Iron Sword's, tools/start-tables/rows/ResEquipInfoList.equip45.json).
// The recipes are the server's copy of tools/start-tables/rows/ResComposeList.forge.json, .rows.json, .windows59.json and
// .qh60.json.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class ForgeFeature : IFeature
    {
        public const int Contribution = 100900;

        // equipment id -> {its workshop (0: the making window's), its quality}, then its costs {item id, count}
        static readonly Dictionary<int, int[][]> Recipes = new Dictionary<int, int[][]>
        {
            { 821001, new[] { new[] { 0, 5 }, new[] { 200001, 4 }, new[] { BagFeature.Coin, 300 } } },   // Bronze Sword
            { 821002, new[] { new[] { 0, 5 }, new[] { 200001, 2 }, new[] { BagFeature.Coin, 200 } } },   // Iron Sword
            { 822001, new[] { new[] { 1, 9 }, new[] { Contribution, 50 } } },                            // Dragon Blade
            { 822002, new[] { new[] { 2, 9 }, new[] { Contribution, 50 } } },                            // Dragon Plate
            { 822003, new[] { new[] { 3, 9 }, new[] { Contribution, 50 } } },                            // Dragon Charm
            // windows59 part: the cloth pieces of slots 2-8 (a full suit with the helm and two weapons)
            { 823002, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Charm
            { 823003, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Robe
            { 823004, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Belt
            { 823005, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Gloves
            { 823006, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Ring
            { 823007, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Boots
            { 823008, new[] { new[] { 0, 5 }, new[] { 200101, 1 }, new[] { BagFeature.Coin, 100 } } },   // Cloth Bracer
            // qh60 part: a gold helm of level 1 (the strengthen window's advance and grade tabs)
            { 824003, new[] { new[] { 0, 7 }, new[] { 200101, 2 }, new[] { BagFeature.Coin, 200 } } },   // Gilded Helm
        };

        // equipment id -> the advanced attributes its makes come with, in turn (ResEquipInfoList rows)
        static readonly Dictionary<int, tortador.AttrAdv[]> Refines = new Dictionary<int, tortador.AttrAdv[]>
        {
            { 821002, new[] { new tortador.AttrAdv { attradv_id = 860001, attradv_attack = 5 }, new tortador.AttrAdv { attradv_id = 860002, attradv_attack = 12, attradv_score = 10 } } },
        };

        public class State
        {
            // equipment id -> how many the role made
            public Dictionary<int, int> Made = new Dictionary<int, int>();
        }

        // country -> what its roles made, oldest first
        static readonly Dictionary<int, List<tortador.CountryComposeInfo>> Made = new Dictionary<int, List<tortador.CountryComposeInfo>>();

        static List<tortador.CountryComposeInfo> MadeIn(int country)
        {
            List<tortador.CountryComposeInfo> list;
            if (!Made.TryGetValue(country, out list))
            {
                list = new List<tortador.CountryComposeInfo>();
                Made[country] = list;
            }
            return list;
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_WORKSHOP_INFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.countryWorkshopInfoRsp = new tortador.SCCountryWorkshopRsp();
                if (call.Role != null)
                {
                    lock (Made)
                    {
                        body.countryWorkshopInfoRsp.make_times = MadeIn(call.Role.Country).Count;
                    }
                }
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_WORKSHOP_COMPOSE, Workshop);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_COMPOSE_INFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.countryComposeInfoRsp = new tortador.SCCountryComposeInfoRsp();
                if (call.Role != null)
                {
                    lock (Made)
                    {
                        body.countryComposeInfoRsp.infos.AddRange(MadeIn(call.Role.Country));
                    }
                }
                call.Reply(body);
            });
        }

        /// <summary>Whether id is a recipe of the making window (BAG_COMPOSE of an equipment).</summary>
        public static bool Makes(int id)
        {
            int[][] recipe;
            return Recipes.TryGetValue(id, out recipe) && recipe[0][0] == 0;
        }

        /// <summary>The making window's request: the piece for its materials and coins.</summary>
        public static void Make(Call call, tortador.CSBagComposeReq req)
        {
            tortador.UEquip piece = Give(call, req.id);
            if (piece != null)
            {
                call.Reply();
            }
        }

        static void Workshop(Call call)
        {
            tortador.CSCountryWorkshopComposeReq req = call.Body != null ? call.Body.countryWorkshopComposeReq : null;
            int[][] recipe;
            if (call.Role == null || req == null || !Recipes.TryGetValue(req.equip_id, out recipe) || recipe[0][0] != req.workshop_type)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_EQUIP_CANNT_COMPOSE);
                return;
            }
            tortador.UEquip piece = Give(call, req.equip_id);
            if (piece == null)
            {
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.countryWorkshopComposeRsp = new tortador.SCCountryWorkshopComposeRsp { equip_info = piece };
            lock (Made)
            {
                List<tortador.CountryComposeInfo> made = MadeIn(call.Role.Country);
                made.Add(new tortador.CountryComposeInfo { name = call.Role.Name, quality = recipe[0][1], equip_id = piece.equip_id });
                body.countryWorkshopComposeRsp.make_times = made.Count;
            }
            call.Reply(body);
        }

        /// <summary>
        /// Takes the recipe's costs from the role's bag and gives it the piece (unworn, pushed as EQUIP_GET_PUSH);
        /// null, the request refused, when a cost is short.
        /// </summary>
        static tortador.UEquip Give(Call call, int id)
        {
            int[][] recipe = Recipes[id];
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.UEquip piece;
            EquipFeature.State s = call.Role.Feature<EquipFeature.State>();
            lock (s)
            {
                lock (call.Role.Feature<BagFeature.State>())
                {
                    for (int i = 1; i < recipe.Length; i++)
                    {
                        if (BagFeature.Count(call.Role, recipe[i][0]) < recipe[i][1])
                        {
                            Log.Line("forge: " + call.Role.Name + " cannot make " + id + ": " + BagFeature.Count(call.Role, recipe[i][0]) + " of " + recipe[i][0] + " for " + recipe[i][1]);
                            call.Fail(recipe[i][0] == BagFeature.Coin ? tortador.CS_ERRNO.ERRNO_GOLD_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                            return null;
                        }
                    }
                    for (int i = 1; i < recipe.Length; i++)
                    {
                        BagFeature.Add(call.Role, recipe[i][0], -recipe[i][1], changed);
                    }
                }
                piece = new tortador.UEquip { equip_id = id, case_id = ++s.LastCase };
                tortador.AttrAdv[] refines;
                if (Refines.TryGetValue(id, out refines))
                {
                    int n;
                    call.Role.Feature<State>().Made.TryGetValue(id, out n);
                    call.Role.Feature<State>().Made[id] = n + 1;
                    tortador.AttrAdv a = refines[n % refines.Length];
                    piece.refine.Add(new tortador.AttrAdv { attradv_id = a.attradv_id, attradv_attack = a.attradv_attack, attradv_score = a.attradv_score });
                }
                s.Unworn.Add(piece);
            }
            Log.Line("forge: " + call.Role.Name + " made " + id + " (case " + piece.case_id + ")");
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.equipGetPush = new tortador.SCEquipGetPush();
            tortador.EquipItem got = new tortador.EquipItem { equip_id = piece.equip_id, case_id = piece.case_id };
            got.refine.AddRange(piece.refine);
            push.equipGetPush.items.Add(got);
            call.Push(tortador.CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, push);
            return piece;
        }
    }
}
