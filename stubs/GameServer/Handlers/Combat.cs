// Stand-in of the game's servers: a role's combat value as its own client sums it (CombatValue.
// CaculateCurrentTotalAttackCombat), from the state the other features keep and the server's copies of the rows:
// the worn weapons' skills (ResSkillscoreList.combat.json: level L gives L times level 1's, the attack column
// 10, the skills' 20; the server's skills are the Wooden Sword's set 1), the worn pieces (their score times the
// strength level's factor, ResEquipUpgradeList.equip.json), the costume soul (ResAvatarList.growth.json 9001's 50
// times its level's score, ResAvatarUpgradeList.growth.json, in 1/1000), the wing (ResWingList.growth2.json, the
// order's row else order 0's), the titles activated (ResChengHaoList.growth.json), the peerage
// (ResPeerageList.guild.json), the constellation (ResConstellationModelList.equip2.json: 10 for each level up to
// its own), the cards (the best owned one's star score, ResCardStarUpList, a second from level 20 and a third from
// 30; the bonds' score times their star / 5, ResCardRelationList), the formation (each placed card's score times
// its place level's addition / 1000, ResPhalanxSpaceList.growth.json), the mounts in time (ResMountList.growth.json)
// with the worn mount equipment's attributes, and the fighting pet (LuaFeature.PetScore). The role level's score
// (ResRoleList), the runes socketed, the ornaments, the equipment suit and the weapons' SPA have no rows or no
// state here: 0 on both sides.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Combat
    {
        // strength level -> its score factor; equipment -> its score (ResItemsList; the others' 0)
        static readonly float[] Strength = { 1f, 1.1f, 1.2f, 1.3f };
        static readonly Dictionary<int, int> Items = new Dictionary<int, int>
        {
            { 824001, 100 }, { 824002, 160 }, { 820005, 60 }, { 820006, 60 }, { 820007, 60 }, { 821001, 200 }, { 821002, 80 },
            { 822001, 900 }, { 822002, 850 }, { 822003, 800 },
        };
        // weapon -> its set (ResItemsList): the swords 1, the spear 2, the pistols 3, the hammer 4
        static readonly Dictionary<int, int> Sets = new Dictionary<int, int>
        {
            { 820001, 1 }, { 821001, 1 }, { 821002, 1 }, { 822001, 1 }, { 820005, 2 }, { 820006, 3 }, { 820007, 4 },
        };
        // costume soul level -> its score; (wing level, order) -> its score; title, peerage -> its score
        static readonly int[] AvatarLevels = { 0, 1000, 1200, 1500 };
        static readonly Dictionary<(int, int), int> Wings = new Dictionary<(int, int), int>
        {
            { (1, 0), 20 }, { (2, 0), 30 }, { (3, 0), 40 }, { (10, 0), 110 }, { (10, 1), 150 }, { (20, 0), 260 }, { (20, 2), 320 }, { (30, 0), 480 },
        };
        static readonly Dictionary<int, int> Titles = new Dictionary<int, int> { { 301, 30 }, { 302, 40 } };
        static readonly int[] Peerages = { 0, 10, 20 };
        // (card, star) -> its score; bond -> its score; place level -> its addition; mount -> its score
        static readonly Dictionary<(int, int), int> Cards = new Dictionary<(int, int), int>
        {
            { (1101, 1), 100 }, { (1102, 1), 120 }, { (1103, 1), 110 }, { (1103, 2), 130 }, { (30106, 1), 120 },
        };
        static readonly Dictionary<int, int> Bonds = new Dictionary<int, int> { { 1, 100 }, { 2, 150 } };
        static readonly int[] Places = { 0, 100, 150, 200 };
        static readonly Dictionary<int, int> Mounts = new Dictionary<int, int> { { 2001, 40 }, { 2002, 80 } };

        static int Get<K>(Dictionary<K, int> rows, K key)
        {
            int v;
            return rows.TryGetValue(key, out v) ? v : 0;
        }

        /// <summary>The role's combat value (the client's GetCurrentTotalAttackCombat).</summary>
        public static int Of(Role r)
        {
            int value = 0;
            lock (r.Feature<EquipFeature.State>())
            {
                foreach (tortador.Equip e in EquipFeature.Worn(r))
                {
                    value += (int)(Get(Items, e.equip_id) * Strength[Math.Min(e.strength_level, Strength.Length - 1)]);
                    if (e.pos == 9 || e.pos == 10)
                    {
                        lock (r.Feature<SkillFeature.State>())
                        {
                            foreach (KeyValuePair<int, int> s in SkillFeature.Levels(r))
                            {
                                value += s.Key / 10000 == Get(Sets, e.equip_id) ? s.Value * ((s.Key / 10) % 10 == 0 ? 10 : 20) : 0;
                            }
                        }
                    }
                }
            }
            GrowthFeature.State g = r.Feature<GrowthFeature.State>();
            lock (g)
            {
                value += 50 * AvatarLevels[Math.Min(g.AvatarLevel, AvatarLevels.Length - 1)] / 1000;
                int wing = Get(Wings, (g.WingLevel, g.WingOrder));
                value += wing != 0 ? wing : Get(Wings, (g.WingLevel, 0));
                foreach (int t in g.Actived.Keys)
                {
                    value += Get(Titles, t);
                }
            }
            value += Peerages[Math.Min(r.Feature<CountryFeature.State>().Peerage, Peerages.Length - 1)];
            value += 10 * (Math.Min(r.Feature<ConstellationFeature.State>().Level, 10) + 1);
            CardFeature.State c = CardFeature.Of(r);
            lock (c)
            {
                Func<int, int> card = id => Get(Cards, (id, Math.Max(1, Get(c.Star, id))));
                List<int> scores = c.Cards.ConvertAll(id => card(id));
                scores.Sort((a, b) => b - a);
                int use = r.Level >= 30 ? 3 : r.Level >= 20 ? 2 : 1;
                for (int i = 0; i < scores.Count && i < use; i++)
                {
                    value += scores[i];
                }
                foreach (KeyValuePair<int, int> f in c.Fetters)
                {
                    value += Get(Bonds, f.Key) * f.Value / 5;
                }
                float placed = 0;
                foreach (tortador.phalanxSpace p in c.Spaces)
                {
                    if (p.card != null && c.Cards.Contains(p.card.id))
                    {
                        placed += card(p.card.id) * Places[p.level] * (1.0f / 1000.0f);
                    }
                }
                value += (int)placed;
            }
            MountFeature.State m = MountFeature.Of(r);
            int now = (int)World.Now().ToUnixTimeSeconds();
            lock (m)
            {
                foreach (tortador.Mount h in m.Mounts)
                {
                    value += h.timeout == -1 || h.timeout > now ? Get(Mounts, h.mount_id) : 0;
                }
                foreach (tortador.MEquip e in m.Equips.FindAll(x => x.case_id == 0))
                {
                    foreach (tortador.AttrAdv a in e.attrs)
                    {
                        value += a.attradv_score;
                    }
                }
            }
            return value + LuaFeature.PetScore(r);
        }
    }
}
