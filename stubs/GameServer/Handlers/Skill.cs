// Stand-in of the game's servers: the role's skills. A role starts with the skills of its Wooden Sword (weapon set
// 1: 10001 on the attack button, 10011, 10021 and 10031 on the skill buttons) at level 1; they reach the client in
// the character data (CWS_INFO) and the skill sync (SKILL_SYN) as SkillDataRsp. A level-up (SKILL_LEVUP, the id
// with its last digit cleared) raises a
// skill one level for the skill point and coins of the client's table
// (tools/start-tables/rows/ResPlayerSkillLevelUpList.combat.json: 200 coins times the next level, a level needing
// the role two levels below it, at least 1, and at most level 10); too few coins are refused (ERRNO_GOLD_LESS), no
// skill point left (ERRNO_SKILL_LACKPOINT), the last level (ERRNO_SKILL_LEVEL_FULL) and a level the role is too
// low for (ERRNO_SKILL_ACROSS_LEVEL) too. The coins go through the bag (pushed as BAG_CHANGE) before the reply. The
// skill points (SKILL_UPDATAUI) start at the VIP level's allowance of 10; each level spends one. Bought points
// (SKILL_BUYPOINT, HandleSecondSkillWindow's add_point_btn: 20 diamonds) fill them up to the allowance again, counted
// a day; too few diamonds are refused (ERRNO_DIAMOND_LESS), as is a buy with the points full (ERRNO_TIMES_LIMIT).
// A rank-up (SKILL_ADV, the skill window's advup_btn, offered at the rank's Levellocked) raises a skill's rank (adv)
// for the skill points and coins of rows/NewResPassiveSkillDescList.dungeon47b.json (only Rising Blade 10021 has
// ranks: 1 point and 100 coins, then 1 point and 300 coins); short of them it is refused (ERRNO_SKILL_LACKPOINT,
// ERRNO_SKILL_LACKMONEY), past the last rank too (ERRNO_SKILL_LEVEL_FULL).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class SkillFeature : IFeature
    {
        const int MaxLevel = 10, CoinsPerLevel = 200, Points = 10, PointsPrice = 20;

        public class State
        {
            // skill id -> level
            public Dictionary<int, int> Levels;
            // skill points left
            public int Points = SkillFeature.Points;
            // points bought on the day
            public int Bought, BoughtDay = -1;
            // skill id -> rank (adv)
            public Dictionary<int, int> Ranks = new Dictionary<int, int>();
        }

        public static Dictionary<int, int> Levels(Role role)
        {
            State s = role.Feature<State>();
            if (s.Levels == null)
            {
                s.Levels = new Dictionary<int, int> { { 10001, 1 }, { 10011, 1 }, { 10021, 1 }, { 10031, 1 } };
            }
            return s.Levels;
        }

        static tortador.SCSkillDataRsp Data(Role role)
        {
            tortador.SCSkillDataRsp rsp = new tortador.SCSkillDataRsp();
            if (role != null)
            {
                lock (role.Feature<State>())
                {
                    foreach (KeyValuePair<int, int> s in Levels(role))
                    {
                        int adv;
                        role.Feature<State>().Ranks.TryGetValue(s.Key, out adv);
                        rsp.skill_data_Rsp.Add(new tortador.SkillInfo { id = s.Key, lev = s.Value, adv = adv });
                    }
                }
            }
            return rsp;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_CWS_INFO, (call, body) => body.SkillDataRsp = Data(call.Role));
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_SYN, (call, body) => body.SkillDataRsp = Data(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_UPDATAUI, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                int left;
                lock (call.Role.Feature<State>())
                {
                    left = call.Role.Feature<State>().Points;
                }
                body.SkillUpdataUIRsp = new tortador.SCSkillUpdataUIRsp { skillpoint = left, nextaddsecs = 0 };
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_LEVUP, LevelUp);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_BUYPOINT, BuyPoints);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_ADV, Advance);
        }

        // skill id -> the coins of each rank (the rows' Money; each rank takes 1 skill point)
        static readonly Dictionary<int, int[]> RankCoins = new Dictionary<int, int[]> { { 10021, new[] { 100, 300 } } };

        static void Advance(Call call)
        {
            // Sent as the skill's id with its last digit cleared, as for a level-up.
            int sent = call.Body.AdvSkillRep.id;
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int id = 0, next;
            lock (s)
            {
                foreach (int known in Levels(call.Role).Keys)
                {
                    if (known - known % 10 == sent - sent % 10)
                    {
                        id = known;
                    }
                }
                int[] coins;
                int rank;
                s.Ranks.TryGetValue(id, out rank);
                next = rank + 1;
                if (!RankCoins.TryGetValue(id, out coins) || next > coins.Length)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_LEVEL_FULL);
                    return;
                }
                if (s.Points < 1)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_LACKPOINT);
                    return;
                }
                int price = coins[next - 1];
                if (BagFeature.Count(call.Role, BagFeature.Coin) < price)
                {
                    Log.Line("skill: " + call.Role.Name + " cannot pay " + price + " coins for skill " + id + " rank " + next);
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_LACKMONEY);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Coin, -price, changed);
                s.Points--;
                s.Ranks[id] = next;
                Log.Line("skill: " + call.Role.Name + " ranked skill " + id + " up to rank " + next + " for " + price + " coins");
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.SkillAdvRsp = new tortador.SCAdvSkillRsp { lev = next };
            call.Reply(body);
        }

        static void BuyPoints(Call call)
        {
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int bought;
            lock (s)
            {
                if (s.BoughtDay != World.Today())
                {
                    s.BoughtDay = World.Today();
                    s.Bought = 0;
                }
                if (s.Points >= Points)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < PointsPrice)
                {
                    Log.Line("skill: " + call.Role.Name + " cannot buy skill points for " + PointsPrice + " diamonds");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -PointsPrice, changed);
                s.Points = Points;
                bought = ++s.Bought;
            }
            Log.Line("skill: " + call.Role.Name + " bought skill points for " + PointsPrice + " diamonds");
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.skillbuypointRsp = new tortador.SCSkillBuyPointRsp { point_buycount = bought };
            call.Reply(body);
        }

        /// <summary>The role level a skill's level needs (the table's: two below it, at least 1).</summary>
        static int NeedLevel(int skillLevel)
        {
            return Math.Max(1, skillLevel - 2);
        }

        static void LevelUp(Call call)
        {
            // The client sends the skill's id with its last digit (the rank) cleared: 10001 comes as 10000.
            int sent = call.Body.LevUpSkillRep.id;
            int id = 0;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int next;
            lock (call.Role.Feature<State>())
            {
                foreach (int known in Levels(call.Role).Keys)
                {
                    if (known - known % 10 == sent - sent % 10)
                    {
                        id = known;
                    }
                }
                int level;
                if (!Levels(call.Role).TryGetValue(id, out level))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_HAS_STUDY);
                    return;
                }
                next = level + 1;
                if (next > MaxLevel)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_LEVEL_FULL);
                    return;
                }
                if (NeedLevel(next) > call.Role.Level)
                {
                    Log.Line("skill: " + call.Role.Name + " is below level " + NeedLevel(next) + " for skill " + id + " level " + next);
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_ACROSS_LEVEL);
                    return;
                }
                if (call.Role.Feature<State>().Points < 1)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_SKILL_LACKPOINT);
                    return;
                }
                int price = CoinsPerLevel * next;
                if (BagFeature.Count(call.Role, BagFeature.Coin) < price)
                {
                    Log.Line("skill: " + call.Role.Name + " cannot pay " + price + " coins for skill " + id);
                    call.Fail(tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Coin, -price, changed);
                Levels(call.Role)[id] = next;
                call.Role.Feature<State>().Points--;
                Log.Line("skill: " + call.Role.Name + " raised skill " + id + " to level " + next + " for " + price + " coins");
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.SkillLevUpRsp = new tortador.SCLevupSkillRsp { id = id, lev = next };
            call.Reply(body);
        }
    }
}
