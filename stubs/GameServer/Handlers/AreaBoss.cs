// Stand-in of the game's servers: the area bosses of the capitals (AreaBossSys, RealTimeMonsterSys; the area/PvP
// endpoint). Each capital (areas 1-3, Portal.cs) has one area boss a day, RT monster N of type 7 in capital N
// (ResRTMonsterList.pvpboss.json, .bosses3.json), up from StartHour:00 for Length seconds on the server's clock (UTC) until it
// falls. Entering a capital while it is up lists it in the enter reply (SCAreaBossEnter: its HP and where it
// stands); while it is closed or fallen the reply lists none. Reported damage (AREA_CMD_BOSS_ADD_DAMAGE) is taken
// off its HP and its HP is pushed to every role in the area (AREA_CMD_BOSS_HP_SYNCHP); damage while it is not up
// is refused. The boss's skill moves its clients report (PVE_SKILL_MOVE) are acknowledged. Its HP runs from MaxHp, the model row's (ResMonsterModelList.pvpboss.json).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class AreaBossFeature : IFeature
    {
        public const int StartHour = 20;
        public const int Length = 3600;
        public const long MaxHp = 3000;
        const int Type = 7;
        const int Seq = 1;

        class Boss
        {
            public int Day = int.MinValue;
            public long Hp;
        }

        static readonly Dictionary<int, Boss> s_bosses = new Dictionary<int, Boss>();

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_AREA_CMD_ENTER, Enter);
            d.On(tortador.CS_CMD.CS_AREA_CMD_BOSS_ADD_DAMAGE, Damage);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PVE_SKILL_MOVE, call => call.Reply());
        }

        /// <summary>The boss of capital aid today (full HP at each new day), or null where no boss stands.</summary>
        static Boss Of(int aid)
        {
            if (aid < 1 || aid > 3)
            {
                return null;
            }
            lock (s_bosses)
            {
                Boss b;
                if (!s_bosses.TryGetValue(aid, out b))
                {
                    b = new Boss();
                    s_bosses.Add(aid, b);
                }
                if (b.Day != World.Today())
                {
                    b.Day = World.Today();
                    b.Hp = MaxHp;
                }
                return b;
            }
        }

        /// <summary>Whether the boss is up now: in its hours and alive.</summary>
        static bool IsUp(Boss b)
        {
            long second = World.Now().ToUnixTimeSeconds() % 86400;
            return b != null && b.Hp > 0 && second >= StartHour * 3600 && second < StartHour * 3600 + Length;
        }

        static void Enter(Call call, tortador.SCPackageBody body)
        {
            int aid = call.Body.areaEnter != null ? call.Body.areaEnter.aid : 0;
            Boss b = Of(aid);
            if (b == null)
            {
                return;
            }
            body.areaBossEnter = new tortador.SCAreaBossEnter();
            lock (s_bosses)
            {
                if (!IsUp(b))
                {
                    Log.Line("areaboss: area " + aid + " has no boss up");
                    return;
                }
                body.areaBossEnter.items.Add(new tortador.AreaBossEnterItem
                {
                    monster = aid, level = 0, seq = Seq, hp = b.Hp,
                    pos = new tortador.Position { x = 0, y = 0, z = 2 },
                });
                Log.Line("areaboss: area " + aid + " shows its boss, hp " + b.Hp + "/" + MaxHp);
            }
        }

        static void Damage(Call call)
        {
            tortador.CSAreaBossAddDamage req = call.Body.areaBossAddDamage;
            int aid = PortalFeature.AreaOf(call.Conn);
            Boss b = Of(aid);
            Conn logic = call.Role == null && call.Account != null ? call.World.LogicConn(call.Account.Uid) : null;
            string name = call.Role != null ? call.Role.Name : logic != null && logic.Role != null ? logic.Role.Name : "?";
            tortador.SCPackageBody hp;
            lock (s_bosses)
            {
                if (req == null || req.type != Type || req.id != aid || req.seq != Seq || req.damage <= 0 || !IsUp(b))
                {
                    Log.Line("areaboss: " + name + "'s damage refused, no boss up in area " + aid);
                    call.Fail(tortador.CS_ERRNO.COMMON_UNDEFINED);
                    return;
                }
                b.Hp -= Math.Min(req.damage, b.Hp);
                Log.Line("areaboss: " + name + " did " + req.damage + ", boss hp " + b.Hp + (b.Hp == 0 ? ", it falls" : ""));
                hp = new tortador.SCPackageBody { areaBossSyncHP = new tortador.SCAreaBossSyncHP() };
                hp.areaBossSyncHP.hps.Add(new tortador.AreaBossSyncHP { m_id = aid, seq = Seq, hp = b.Hp });
            }
            call.Reply();
            foreach (Conn c in PortalFeature.ConnsIn(aid))
            {
                Dispatcher.Push(c, tortador.CS_CMD.SC_AREA_CMD_BOSS_HP_SYNCHP, hp);
            }
        }
    }
}
