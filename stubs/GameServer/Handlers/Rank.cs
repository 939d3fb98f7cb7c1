// Stand-in of the game's servers: ranks. It answers a rank's page (RANK_SHOWINFO) from the zone's roles as
// they are now: the level rank orders them by level, then experience; the combat rank by combat power (no
// role has any yet, so by level after it); the charm rank by the charm their flowers gave them
// (FriendFeature); roles of equal value keep the order they were made in. The asker's own place is my_rank
// (0 when the rank has no place for it). Ranks of other kinds have no roles.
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

        /// <summary>The roles of the zone in the rank's order, each with its rank info (place not yet set).</summary>
        public static List<tortador.RankInfo> Ranked(World world, int sid, tortador.RankEnum type)
        {
            List<tortador.RankInfo> list = new List<tortador.RankInfo>();
            if (type != tortador.RankEnum.TYPE_LEVEL && type != tortador.RankEnum.TYPE_FIGHT && type != tortador.RankEnum.TYPE_CHARM)
            {
                return list;
            }
            List<Role> roles = world.RolesOf(sid);
            roles.Sort((x, y) => x.Rid.CompareTo(y.Rid));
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
                info.value = type == tortador.RankEnum.TYPE_CHARM ? info.charm : type == tortador.RankEnum.TYPE_FIGHT ? info.fight : r.Level;
                list.Add(info);
                exp.Add(r.Exp);
            }
            // A stable sort: highest value first, then (level and combat) more experience.
            List<int> order = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                order.Add(i);
            }
            order.Sort((a, b) =>
            {
                int c = list[b].value.CompareTo(list[a].value);
                if (c == 0 && type != tortador.RankEnum.TYPE_CHARM)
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
            Log.Line("rank " + req.rank_type + " page " + page + ": " + string.Join(", ", rsp.infos.ConvertAll(r => r.rank + "." + r.name + "(" + r.value + ")")));
            call.Reply(new tortador.SCPackageBody { RankShowInfoRsp = rsp });
        }
    }
}
