// Stand-in of the game's servers: ranks. It answers a rank's page (RANK_SHOWINFO) from the zone's roles as
// they are now, as HandleRankWindow reads each tab: the level rank orders them by level, then experience; the
// combat rank by combat power (Combat.cs), then level; the charm rank by the charm their
// flowers gave them (FriendFeature); the arena rank in the arena's order (ArenaFeature.Top); the country feats
// rank by the feats of their country (CountryFeature: peerage and feats); the country heroes rank by the enemies
// they killed (none is counted, so all 0), with their guild; roles of equal value keep the order they were made
// in. The asker's own place is my_rank. The countries' power and books ranks list the zone's three countries
// (countryInfos): by their power, with the king, and by their books (none is kept, so 0).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class RankFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_RANK_SHOWINFO, Show);
        }

        /// <summary>The roles of the zone in the rank's order, each with its rank info and place.</summary>
        public static List<tortador.RankInfo> Ranked(World world, int sid, tortador.RankEnum type)
        {
            List<tortador.RankInfo> list = new List<tortador.RankInfo>();
            bool arena = type == tortador.RankEnum.TYPE_ARENA;
            List<Role> roles;
            if (arena)
            {
                roles = ArenaFeature.Top(world, sid, int.MaxValue);
            }
            else if (type == tortador.RankEnum.TYPE_LEVEL || type == tortador.RankEnum.TYPE_FIGHT || type == tortador.RankEnum.TYPE_CHARM
                || type == tortador.RankEnum.TYPE_COUNTRY_FEAT || type == tortador.RankEnum.TYPE_COUNTRY_KILLER)
            {
                roles = world.RolesOf(sid);
                roles.Sort((x, y) => x.Rid.CompareTo(y.Rid));
            }
            else
            {
                return list;
            }
            List<long> exp = new List<long>();
            foreach (Role r in roles)
            {
                tortador.RankInfo info = new tortador.RankInfo();
                info.rid = (int)r.Rid;
                info.name = r.Name;
                info.level = r.Level;
                info.country = r.Country;
                info.zid = sid;
                info.charm = FriendFeature.CharmOf(r);
                info.fight = Combat.Of(r);
                CountryFeature.State cs = r.Feature<CountryFeature.State>();
                info.peerage = cs.Peerage;
                info.country_feat = cs.Feat;
                GuildFeature.Guild g = GuildFeature.Of(r);
                info.guild_name = g != null ? g.Name : "";
                info.value = type == tortador.RankEnum.TYPE_CHARM ? info.charm : type == tortador.RankEnum.TYPE_FIGHT ? info.fight
                    : type == tortador.RankEnum.TYPE_COUNTRY_FEAT ? info.country_feat : type == tortador.RankEnum.TYPE_COUNTRY_KILLER ? info.killer
                    : arena ? list.Count + 1 : r.Level;
                list.Add(info);
                exp.Add(r.Exp);
            }
            // A stable sort: highest value first, then (level and combat) more experience; the arena keeps its order.
            List<int> order = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                order.Add(i);
            }
            order.Sort((a, b) =>
            {
                int c = arena ? 0 : list[b].value.CompareTo(list[a].value);
                if (c == 0 && (type == tortador.RankEnum.TYPE_LEVEL || type == tortador.RankEnum.TYPE_FIGHT))
                {
                    c = list[b].level.CompareTo(list[a].level);
                    if (c == 0)
                    {
                        c = exp[b].CompareTo(exp[a]);
                    }
                }
                return c != 0 ? c : a.CompareTo(b);
            });
            List<tortador.RankInfo> sorted = new List<tortador.RankInfo>();
            foreach (int i in order)
            {
                list[i].rank = sorted.Count + 1;
                sorted.Add(list[i]);
            }
            return sorted;
        }

        /// <summary>The zone's countries by power (with the king) or by books, each with its place; none for other ranks.</summary>
        static List<tortador.CountryRankInfo> Countries(int sid, tortador.RankEnum type)
        {
            List<tortador.CountryRankInfo> list = new List<tortador.CountryRankInfo>();
            if (type != tortador.RankEnum.TYPE_COUNTRY && type != tortador.RankEnum.TYPE_COUNTRY_BOOK)
            {
                return list;
            }
            for (int country = 1; country <= 3; country++)
            {
                CountryFeature.Country c = CountryFeature.Get(sid, country);
                list.Add(new tortador.CountryRankInfo
                {
                    country_id = country, country = country, rid = c.King != null ? (int)c.King.Rid : 0, name = c.King != null ? c.King.Name : "",
                    value = type == tortador.RankEnum.TYPE_COUNTRY ? c.Power : 0,
                });
            }
            // A stable sort, highest value first.
            List<tortador.CountryRankInfo> sorted = new List<tortador.CountryRankInfo>(list);
            sorted.Sort((a, b) => a.value != b.value ? b.value.CompareTo(a.value) : a.country_id.CompareTo(b.country_id));
            for (int i = 0; i < sorted.Count; i++)
            {
                sorted[i].rank = i + 1;
            }
            return sorted;
        }

        static void Show(Call call)
        {
            tortador.CSRankShowInfoReq req = call.Body != null ? call.Body.RankShowInfoReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.RankInfo> ranked = Ranked(call.World, call.Role.Sid, (tortador.RankEnum)req.rank_type);
            tortador.SCRankShowInfoRsp rsp = new tortador.SCRankShowInfoRsp();
            rsp.rank_type = (tortador.RankEnum)req.rank_type;
            int per = req.num_per_page > 0 ? req.num_per_page : 20;
            int page = Math.Max(1, req.rank_page);
            rsp.rank_page = page;
            for (int i = (page - 1) * per; i < ranked.Count && i < page * per; i++)
            {
                rsp.infos.Add(ranked[i]);
            }
            tortador.RankInfo mine = ranked.Find(r => r.rid == (int)call.Role.Rid);
            rsp.my_rank = mine != null ? mine.rank : 0;
            // The countries on every page (the border portals ask the book rank with the country as the page).
            rsp.countryInfos.AddRange(Countries(call.Role.Sid, rsp.rank_type));
            List<string> line = rsp.infos.ConvertAll(r => r.rank + "." + r.name + "(" + r.value + ")");
            line.AddRange(rsp.countryInfos.ConvertAll(c => c.rank + ".country " + c.country_id + "(" + c.value + ")"));
            Log.Line("rank " + req.rank_type + " page " + page + ": " + string.Join(", ", line));
            call.Reply(new tortador.SCPackageBody { RankShowInfoRsp = rsp });
        }
    }
}
