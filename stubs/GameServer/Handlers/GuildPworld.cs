// Stand-in of the game's servers: the guild dungeon (GuildSys, HandleGuildFuBen*Window, CFightInfoSys). It keeps
// each guild's dungeon (the boss HP left of each level, the members' damage on it) and each role's fights of the
// day, and answers: the dungeon's data (GUILD_PWORLD_DATA: the fights done and left, the city under attack with
// its progress and boss HP, the cities taken), a fight's start (GUILD_PWORLD_START: a fight of the day, a guild
// of the level's open level; the level's city is under attack from then on, pushed to the other online members
// as GUILD_PWORLD_START_PUSH), its end (GUILD_PWORLD_FINISH: the damage taken off the guild's boss, the progress
// of level and city, the fighter's rewards: coins into the bag, guild exp to the guild, and the guild's for each
// quarter of the boss's HP; pushed to the other online members as GUILD_PWORLD_SCHEDULE_PUSH) and the members'
// damage ranking of a city (GUILD_PWORLD_RANK) and, once the guild took a city, each member's first-clear reward
// (GUILD_PWORLD_GET_FIRST_REWARD: the level's firstReward into the bag, once); fights bought for diamonds
// (GUILD_PWORLD_BUY_TIMES). A city taken adds its finishReward to the guild's booty (Guild.cs's GUILD_ZLP_*).
// A level being fought is taken for the others until its fight ends or its time limit
// (the row's timelimit) passes: the start's push and the dungeon's data (the map's status 1, eFlatStatus
// StatusBattle, with the fighter's head) give the client the level's cool-down, so their fight button opens
// guild_fuben_tips_ui_window with the fighter's name.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GuildPworldFeature : IFeature
    {
        // tools/start-tables/rows/ResGongHuiMapList.guild.json: a level's id (city * 100 + stage), its city, the
        // guild level it opens at, its boss's HP, a fighter's reward (mapReward: coins, guild exp) and the guild's
        // at each quarter of the boss's HP (stageReward, guild exp).
        class Level
        {
            public int Id, City, OpenLevel;
            public long Hp;
            public int Coins, GuildExp, QuarterExp;
            public int[][] FirstReward;
            public int[][] FinishReward;   // the guild's booty when the city falls (GuildSys.InitGuildBootyTableData)
            public int TimeLimit = 120;
        }

        static readonly Level[] Levels =
        {
            new Level { Id = 101, City = 1, OpenLevel = 2, Hp = 800, Coins = 30, GuildExp = 20, QuarterExp = 10,
                FirstReward = new[] { new[] { 810002, 1 }, new[] { BagFeature.Coin, 100 } },
                FinishReward = new[] { new[] { 100130, 5 } } },
        };
        // ResConstantList.guild2.json: the free fights a day (220043).
        const int FightsADay = 3;
        // ResConstantList.guild43.json: a bought fight's diamonds (220012) and the fights to buy a day (220044).
        const int FightDiamonds = 20, BuysADay = 2;
        const int Full = 10000;   // a schedule's whole, in hundredths of a percent (as the client divides it)

        /// <summary>A guild's dungeon: the boss HP left of each level fought, each member's damage on it.</summary>
        class Dungeon
        {
            public Dictionary<int, long> BossHp = new Dictionary<int, long>();
            public Dictionary<int, Dictionary<Role, int[]>> Damage = new Dictionary<int, Dictionary<Role, int[]>>();
            // A level being fought: its fighter and when its fight's time is up.
            public Dictionary<int, KeyValuePair<Role, DateTimeOffset>> Fighting = new Dictionary<int, KeyValuePair<Role, DateTimeOffset>>();
        }

        /// <summary>A role's fights of a day, and the levels whose first-clear reward it took.</summary>
        public class Fights
        {
            public int Day;
            public int Done;
            public int Bought;
            public HashSet<int> FirstTaken = new HashSet<int>();
        }

        static readonly Dictionary<GuildFeature.Guild, Dungeon> s_dungeons = new Dictionary<GuildFeature.Guild, Dungeon>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_DATA, Data);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START, Start);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_FINISH, Finish);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RANK, Rank);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_GET_FIRST_REWARD, FirstReward);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES, BuyTimes);
        }

        static Dungeon Of(GuildFeature.Guild g)
        {
            Dungeon dg;
            if (!s_dungeons.TryGetValue(g, out dg))
            {
                dg = new Dungeon();
                s_dungeons.Add(g, dg);
            }
            return dg;
        }

        static Fights Today(Role role)
        {
            Fights f = role.Feature<Fights>();
            if (f.Day != World.Today())
            {
                f.Day = World.Today();
                f.Done = 0;
                f.Bought = 0;
            }
            return f;
        }

        static int Schedule(Level l, long hpLeft)
        {
            return (int)((l.Hp - hpLeft) * Full / l.Hp);
        }

        static void Data(Call call)
        {
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            tortador.SCGuildPworldDataRsp rsp = new tortador.SCGuildPworldDataRsp();
            lock (s_dungeons)
            {
                Fights f = Today(call.Role);
                rsp.times = f.Done;
                rsp.surplus_times = Math.Max(0, FightsADay + f.Bought - f.Done);
                Dungeon dg = Of(g);
                foreach (Level l in Levels)
                {
                    long left;
                    if (!dg.BossHp.TryGetValue(l.Id, out left))
                    {
                        continue;
                    }
                    if (left <= 0)
                    {
                        rsp.captured_cityIDs.Add(l.City);
                        rsp.passMaps.Add(new tortador.PassMaps { mapID = l.Id, received = f.FirstTaken.Contains(l.Id) });
                        continue;
                    }
                    tortador.AttackCity city = new tortador.AttackCity { cityID = l.City, city_schedule = Schedule(l, left) };
                    tortador.AttackMap map = new tortador.AttackMap { mapID = l.Id, curr_schedule = Schedule(l, left), boss_hp = left };
                    KeyValuePair<Role, DateTimeOffset> fight;
                    if (dg.Fighting.TryGetValue(l.Id, out fight) && fight.Key != call.Role && fight.Value > World.Now())
                    {
                        map.status = 1;
                        map.info = new tortador.ChallengerInfo { avatar = fight.Key.Model, name = fight.Key.Name };
                    }
                    city.maps.Add(map);
                    rsp.citys.Add(city);
                }
            }
            call.Reply(new tortador.SCPackageBody { guildPworldDataRsp = rsp });
        }

        /// <summary>Fights bought for the day (GUILD_PWORLD_BUY_TIMES): their diamonds taken from the bag (refused when
        /// short), at most the day's fights to buy.</summary>
        static void BuyTimes(Call call)
        {
            tortador.CSGuildPworldBuytimesReq req = call.Body != null ? call.Body.guildPworldBuytimesReq : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null || req == null || req.times <= 0)
            {
                call.Fail(g == null ? tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD : tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_dungeons)
            {
                Fights f = Today(call.Role);
                if (f.Bought + req.times > BuysADay)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LESS);
                    return;
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < FightDiamonds * req.times)
                {
                    Log.Line("guild: " + call.Role.Name + "'s dungeon fight not bought, diamonds short");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -FightDiamonds * req.times, changed);
                f.Bought += req.times;
                Log.Line("guild: " + call.Role.Name + " buys " + req.times + " dungeon fights");
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void Start(Call call)
        {
            tortador.CSGuildPworldStartReq req = call.Body != null ? call.Body.guildPworldStartReq : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            Level l = req != null ? Array.Find(Levels, x => x.Id == req.mapID) : null;
            if (g == null || l == null)
            {
                call.Fail(g == null ? tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD : tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            int seed;
            lock (s_dungeons)
            {
                Fights f = Today(call.Role);
                if (f.Done >= FightsADay + f.Bought)
                {
                    Log.Line("guild: " + call.Role.Name + "'s dungeon fight refused, none left today");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LESS);
                    return;
                }
                if (g.Level < l.OpenLevel)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                Dungeon dg = Of(g);
                if (!dg.BossHp.ContainsKey(l.Id))
                {
                    dg.BossHp.Add(l.Id, l.Hp);
                }
                f.Done++;
                dg.Fighting[l.Id] = new KeyValuePair<Role, DateTimeOffset>(call.Role, World.Now().AddSeconds(l.TimeLimit));
                seed = l.Id * 10 + f.Done;
                Log.Line("guild: " + call.Role.Name + " of \"" + g.Name + "\" starts dungeon level " + l.Id + ", fight " + f.Done + " of " + FightsADay);
            }
            tortador.SCGuildPworldStartRsp rsp = new tortador.SCGuildPworldStartRsp();
            // The fight's random numbers (its damage rolls and drops), the same for the same fight of a level.
            Random rnd = new Random(seed);
            for (int i = 0; i < 10; i++)
            {
                rsp.random.Add(rnd.Next(1, 10000));
            }
            call.Reply(new tortador.SCPackageBody { guildPworldStartRsp = rsp });
            tortador.SCGuildPworldStartPushRsp push = new tortador.SCGuildPworldStartPushRsp
            {
                mapID = l.Id,
                info = new tortador.ChallengerInfo { avatar = call.Role.Model, name = call.Role.Name },
            };
            foreach (Conn c in GuildFeature.Online(call.World, g, r => r != call.Role))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH, new tortador.SCPackageBody { guildPworldStartPushRsp = push });
            }
        }

        static void Finish(Call call)
        {
            tortador.CSGuildPworldFinishReq req = call.Body != null ? call.Body.guildPworldFinishReq : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            Level l = req != null ? Array.Find(Levels, x => x.Id == req.mapID) : null;
            Dungeon dg = null;
            long before;
            lock (s_dungeons)
            {
                if (g != null && l != null)
                {
                    dg = Of(g);
                }
                if (dg == null || !dg.BossHp.TryGetValue(l.Id, out before))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCGuildPworldFinishRsp rsp = new tortador.SCGuildPworldFinishRsp();
            long left;
            int quarters;
            lock (s_dungeons)
            {
                long damage = Math.Min(Math.Max(0, req.boss_hp), before);
                left = before - damage;
                dg.BossHp[l.Id] = left;
                dg.Fighting.Remove(l.Id);
                Dictionary<Role, int[]> byRole;
                if (!dg.Damage.TryGetValue(l.Id, out byRole))
                {
                    byRole = new Dictionary<Role, int[]>();
                    dg.Damage.Add(l.Id, byRole);
                }
                int[] mine;
                if (!byRole.TryGetValue(call.Role, out mine))
                {
                    mine = new int[2];
                    byRole.Add(call.Role, mine);
                }
                mine[0] += (int)damage;
                mine[1]++;
                quarters = Schedule(l, left) * 4 / Full - Schedule(l, before) * 4 / Full;
                rsp.curr_map_schedule = Schedule(l, left);
                rsp.curr_city_schedule = Schedule(l, left);
                rsp.curr_boss_hp = left;
                rsp.mapRewardItems.Add(new tortador.GuildPworldMapRewardItem { type = 1, id = BagFeature.Coin, num = l.Coins });
                rsp.mapRewardItems.Add(new tortador.GuildPworldMapRewardItem { type = 1, id = GuildExpItem, num = l.GuildExp });
                Log.Line("guild: " + call.Role.Name + " deals " + damage + " to the boss of level " + l.Id + ", " + left + " left, "
                    + (rsp.curr_map_schedule / 100) + "% done, " + l.Coins + " coins, guild exp " + (l.GuildExp + quarters * l.QuarterExp));
            }
            BagFeature.Add(call.Role, BagFeature.Coin, l.Coins, changed);
            GuildFeature.GainExp(g, l.GuildExp + quarters * l.QuarterExp);
            GuildFeature.Gained(call.World, g, call.Role, 2);
            if (left == 0 && before > 0)
            {
                foreach (int[] r in l.FinishReward)
                {
                    GuildFeature.AddBooty(call.World, g, r[0], r[1]);
                    Log.Line("guild: \"" + g.Name + "\" takes city " + l.City + ", " + r[1] + " of item " + r[0] + " to its booty");
                }
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { guildPworldFinishRsp = rsp });
            tortador.SCGuildPworldSchedulePushRsp push = new tortador.SCGuildPworldSchedulePushRsp
            {
                mapID = l.Id,
                curr_map_schedule = rsp.curr_map_schedule,
                curr_city_schedule = rsp.curr_city_schedule,
                boss_hp = left,
            };
            foreach (Conn c in GuildFeature.Online(call.World, g, r => r != call.Role))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH, new tortador.SCPackageBody { guildPworldSchedulePushRsp = push });
            }
        }

        // ResItemsList.guild.json: the guild exp (shown among a fight's rewards, kept by the guild).
        const int GuildExpItem = 100100;

        static void Rank(Call call)
        {
            tortador.CSGuildPworldRankReq req = call.Body != null ? call.Body.guildPworldRankReq : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            tortador.SCGuildPworldRankRsp rsp = new tortador.SCGuildPworldRankRsp { cityID = req.cityID };
            lock (s_dungeons)
            {
                Dungeon dg = Of(g);
                foreach (Level l in Levels)
                {
                    Dictionary<Role, int[]> byRole;
                    if (l.City != req.cityID || !dg.Damage.TryGetValue(l.Id, out byRole))
                    {
                        continue;
                    }
                    tortador.GuildPworldRecord record = new tortador.GuildPworldRecord { mapID = l.Id };
                    foreach (KeyValuePair<Role, int[]> kv in byRole)
                    {
                        record.records.Add(new tortador.GuildMapRecord
                        {
                            rid = (int)kv.Key.Rid, name = kv.Key.Name, level = kv.Key.Level,
                            damage = kv.Value[0], times = kv.Value[1], schedule = (int)(kv.Value[0] * Full / l.Hp),
                        });
                    }
                    record.records.Sort((a, b) => b.damage.CompareTo(a.damage));
                    rsp.MapRecords.Add(record);
                }
            }
            call.Reply(new tortador.SCPackageBody { guildPworldRankRsp = rsp });
        }
    
        static void FirstReward(Call call)
        {
            tortador.CSGuildPworldFirstRewardReq req = call.Body != null ? call.Body.guildPworldFirstRewardReq : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            Level l = req != null ? Array.Find(Levels, x => x.Id == req.mapID) : null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_dungeons)
            {
                long left;
                Fights f = call.Role != null ? call.Role.Feature<Fights>() : null;
                if (g == null || l == null || !Of(g).BossHp.TryGetValue(l.Id, out left) || left > 0 || f.FirstTaken.Contains(l.Id))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                f.FirstTaken.Add(l.Id);
                foreach (int[] item in l.FirstReward)
                {
                    BagFeature.Add(call.Role, item[0], item[1], changed);
                }
                Log.Line("guild: " + call.Role.Name + " takes the first-clear reward of dungeon level " + l.Id);
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }
    }
}
