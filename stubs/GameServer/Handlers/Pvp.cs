// Stand-in of the game's servers: the one-on-one challenge (CSoloPvpSys) on the logic server and its fight on the
// area/PvP server (RealTimePVPSys, registerPVPMsgDeal; the "area" endpoint on World.AreaPort). On the logic server a
// challenge (PVP_CHANLLENGE) is pushed to the online role challenged (PVP_CHANLLENGE_PUSH); its reply
// (PVP_CHANLLENGE_REPLY) either refuses (the challenger is told by PVP_CHANLLENGE_REJECTED) or accepts: then both
// are put in a room of two, the accepter gets the challenger's details and the area server's address, the
// challenger the same of the accepter (PVP_CHANLLENGE_ACCEPTED). On the area server the room's two connections
// tell they are ready with their hp (CHANLLENGE_READY: answered whether both are, the other told by
// SC_CHANLLENGE_READY; a role in a country's area, Portal.cs, is answered ready at once) and their moves, skill moves, inputs, buffs and buff changes are relayed to the other
// (CHANLLENGE_MOVE, SKILL_MOVE, INPUT, BUFF, BUFF_CHANGE_ATTR, each as its _PUSH). The server keeps each side's hp:
// the damage a side reports on the other (CHANLLENGE_NORMAL_ATTACK_DAMAGE) is taken from it and pushed to the
// other (NORMAL_ATTACK_DAMAGE_PUSH); when it falls to 0 the fight is settled instead, the striker the winner (reason
// 2, a death, which the loser's client plays from the result), and when the fight's time (FightSeconds after both are ready, as row 805003, plus the 4 s count-down)
// has run out at a request of the room, the side with the larger share of its hp left wins (reason 3, a tie the
// challenged's); both are told (CS_CHANLLENGE_RESULT: the winner with the reason, the loser with 3, which opens its
// lose window) and the room ends. One quitting (CHANLLENGE_QUIT) ends the
// room and the other is told (CHANLLENGE_QUIT_PUSH). The area connection's heartbeat (AREA_CMD_HEARTBEAT) is
// answered. The fighting pet's part is relayed as the role's own (PET_INPUT its attacks, PET_BUFF_CHANGE_ATTR,
// PET_CHANGE: the pet called or sent back, PET_NORMAL_ATTACK_DAMAGE: its hp after the blows it took; each as its
// _PUSH, in a duel or an area of Portal.cs). A medicine drunk in a fight (CHANLLENGE_USE_ITEM) takes one of the item
// from the bag and brings the drinker's hp back to what it had at the start (its duel's ready, its area's entering):
// the drinker is answered its hp, the other side told it (SC_CHANLLENGE_USE_ITEM_PUSH). A dropped area connection's
// reconnect (PVP_CMD_RECONNECT) binds the new connection to the role's duel, battle or area and answers its area and
// whether it lies dead (last_relive_type 1).
using System.Collections.Generic;

namespace GameServer
{
    public class PvpFeature : IFeature
    {
        class Room
        {
            public Role Inviter;
            public Role Accepter;
            public Conn[] Area = new Conn[2];
            public bool[] Ready = new bool[2];
            // Each side's hp as it told when ready, and what is left of it.
            public long[] StartHp = new long[2];
            public long[] Hp = new long[2];
            // When the fight's time runs out (set once both are ready); a settled room is over.
            public System.DateTimeOffset Ends = System.DateTimeOffset.MaxValue;
            public bool Over;

            public int Side(ulong uid)
            {
                return Inviter.Uid == uid ? 0 : 1;
            }

            public Role Of(int side)
            {
                return side == 0 ? Inviter : Accepter;
            }
        }

        // The challenges waiting for an answer: the challenged role's rid -> the challenger.
        static readonly Dictionary<long, Role> s_invites = new Dictionary<long, Role>();
        // The rooms of the fights, by each member's account.
        static readonly Dictionary<ulong, Room> s_rooms = new Dictionary<ulong, Room>();

        /// <summary>The fight's seconds (the client's row 805003, CSoloPvpSys.GetSingleChallengeTime).</summary>
        public static int FightSeconds = 90;
        /// <summary>The client's count-down from both ready to the fight (HandleRTPvpWindow: 3, 2, 1, 0).</summary>
        const int CountDownSeconds = 4;

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE, Challenge);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY, Reply);
            d.On(tortador.CS_CMD.CS_CHANLLENGE_READY, Ready);
            d.On(tortador.CS_CMD.CS_CHANLLENGE_MOVE, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_MOVE_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_SKILL_MOVE, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_SKILL_MOVE_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_INPUT, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_INPUT_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_BUFF, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_BUFF_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE, Damage);
            d.On(tortador.CS_CMD.CS_CHANLLENGE_QUIT, Quit);
            d.On(tortador.CS_CMD.CS_CHANLLENGE_PET_INPUT, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_PET_INPUT_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_PET_CHANGE, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_PET_CHANGE_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_USE_ITEM, UseItem);
            d.On(tortador.CS_CMD.CS_PVP_CMD_RECONNECT, Reconnect);
            // The area connection's heartbeat (RealTimePVPSys): answered as it comes; a fight whose time has run out
            // is settled.
            d.On(tortador.CS_CMD.CS_AREA_CMD_HEARTBEAT, call =>
            {
                int side;
                RoomOf(call, out side);
                call.Reply();
            });
        }

        static void Challenge(Call call)
        {
            tortador.CSPVPChanllengeReq req = call.Body != null ? call.Body.PVPChanllengeReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role target = call.World.RoleOf(call.Role.Sid, req.rid);
            Conn conn = target != null ? call.World.OnlineConn(target) : null;
            if (conn == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            lock (s_rooms)
            {
                s_invites[target.Rid] = call.Role;
            }
            Log.Line("pvp: " + call.Role.Name + " challenges " + target.Name);
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.PVPChanllengePush = new tortador.SCPVPChanllengePush
            {
                name = call.Role.Name, level = call.Role.Level, fight = 1, rid = call.Role.Rid, zid = 0,
            };
            Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH, push);
            call.Reply();
        }

        /// <summary>The challenged role's answer: 1 accepts, 2 refuses, 3 could not be asked.</summary>
        static void Reply(Call call)
        {
            tortador.CSPVPChanllengeReply req = call.Body != null ? call.Body.PVPChanllengeReply : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role inviter;
            lock (s_rooms)
            {
                if (!s_invites.TryGetValue(call.Role.Rid, out inviter) || inviter.Rid != req.rid)
                {
                    inviter = null;
                }
                s_invites.Remove(call.Role.Rid);
            }
            Conn conn = inviter != null ? call.World.OnlineConn(inviter) : null;
            if (conn == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            if (req.accept != 1)
            {
                Log.Line("pvp: " + call.Role.Name + " refuses " + inviter.Name + " (" + req.accept + ")");
                tortador.SCPackageBody no = new tortador.SCPackageBody();
                no.PVPChanllengeReject = new tortador.SCPVPChanllengeRejected { rid = call.Role.Rid, reply = req.accept };
                Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED, no);
                call.Reply();
                return;
            }
            Room room = new Room { Inviter = inviter, Accepter = call.Role };
            lock (s_rooms)
            {
                s_rooms[inviter.Uid] = room;
                s_rooms[call.Role.Uid] = room;
            }
            Log.Line("pvp: " + call.Role.Name + " accepts " + inviter.Name);
            tortador.SCPackageBody yes = new tortador.SCPackageBody();
            yes.PVPChanllengeAccepted = new tortador.SCPVPChanllengeAccepted
            {
                basicInfo = ArenaFeature.Opponent(call.Role, 0), detailInfo = ArenaFeature.Detail(call.Role),
                ip = World.Host, port = World.AreaPort,
            };
            Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED, yes);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.PVPChanllengeReply = new tortador.SCPVPChanllengeReply
            {
                basicInfo = ArenaFeature.Opponent(inviter, 0), detailInfo = ArenaFeature.Detail(inviter),
                ip = World.Host, port = World.AreaPort,
            };
            call.Reply(body);
        }

        /// <summary>The room of the area connection's account, the connection kept as its side's.</summary>
        static Room RoomOf(Call call, out int side)
        {
            side = 0;
            if (call.Account == null)
            {
                return null;
            }
            Room room;
            lock (s_rooms)
            {
                if (!s_rooms.TryGetValue(call.Account.Uid, out room))
                {
                    return null;
                }
                side = room.Side(call.Account.Uid);
                room.Area[side] = call.Conn;
            }
            if (World.Now() >= room.Ends)
            {
                // The time ran out: the larger share of its hp left wins, a tie goes to the challenged.
                long[] hp, start;
                lock (s_rooms)
                {
                    hp = (long[])room.Hp.Clone();
                    start = room.StartHp;
                }
                bool inviterWins = hp[0] * System.Math.Max(start[1], 1) > hp[1] * System.Math.Max(start[0], 1);
                Settle(room, inviterWins ? 0 : 1, 3);
                return null;
            }
            return room;
        }

        /// <summary>
        /// Ends the room's fight once: both sides are told the winner and the reason (2 the loser died, 3 the time
        /// ran out), and the room is gone.
        /// </summary>
        static void Settle(Room room, int winner, int reason)
        {
            Conn[] area;
            lock (s_rooms)
            {
                if (room.Over)
                {
                    return;
                }
                room.Over = true;
                s_rooms.Remove(room.Inviter.Uid);
                s_rooms.Remove(room.Accepter.Uid);
                area = (Conn[])room.Area.Clone();
            }
            Log.Line("pvp: " + room.Of(winner).Name + " beat " + room.Of(1 - winner).Name + " (" + (reason == 2 ? "fell" : "time ran out") + ")");
            for (int side = 0; side < 2; side++)
            {
                if (area[side] != null)
                {
                    // The loser is told it lost (3, its lose window), the winner why it won (2: it plays the other's
                    // fall before its end window).
                    tortador.SCPackageBody push = new tortador.SCPackageBody();
                    push.chanllengeResult = new tortador.SCChanllengeResult { winner = room.Of(winner).Rid, reason = side == winner ? reason : 3 };
                    Dispatcher.Push(area[side], tortador.CS_CMD.CS_CHANLLENGE_RESULT, push);
                }
            }
        }

        /// <summary>
        /// The damage one side did to the other since its last report: taken from the other's hp and pushed to it
        /// (with the hp left); at 0 the striker wins.
        /// </summary>
        /// <summary>A role's input (an attack or a skill) as it is pushed to the others who see the role rid.</summary>
        public static tortador.SCChanllengeInput InputPush(long rid, tortador.CSChanllengeInput i)
        {
            tortador.SCChanllengeInput push = new tortador.SCChanllengeInput
            {
                targetRid = rid, input = i.input, skillInfo = i.skillInfo, posNow = i.posNow, type = i.type,
                angle = i.angle, posTarget = i.posTarget, pet_id = i.pet_id,
            };
            push.damagePotInfo.AddRange(i.damagePotInfo);
            return push;
        }

        static void Damage(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            tortador.CSChanllengeNormalAttackDamage req = call.Body != null ? call.Body.chanllengeNormalAttackDamage : null;
            if (room == null && BattleRoomFeature.Damage(call))
            {
                return;
            }
            if (room == null && CountryFeature.WarDamage(call))
            {
                return;
            }
            if (room == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            int other = 1 - side;
            Role target = room.Of(other);
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.chanllengeNormalAttackDamage = new tortador.SCChanllengeNormalAttackDamage { rid = room.Of(side).Rid, skill = req.skill };
            long left;
            Conn conn;
            lock (s_rooms)
            {
                foreach (tortador.DamageInfo di in req.damages)
                {
                    if (di.targetRid != target.Rid || di.hpChanged <= 0)
                    {
                        continue;
                    }
                    room.Hp[other] = System.Math.Max(0, room.Hp[other] - di.hpChanged);
                    push.chanllengeNormalAttackDamage.damages.Add(new tortador.DamageInfo
                    {
                        targetRid = di.targetRid, hpChanged = di.hpChanged, curHP = room.Hp[other], isCrit = di.isCrit,
                    });
                }
                left = room.Hp[other];
                conn = room.Area[other];
            }
            call.Reply();
            if (push.chanllengeNormalAttackDamage.damages.Count == 0)
            {
                return;
            }
            Log.Line("pvp: " + room.Of(side).Name + " hits " + target.Name + ", " + left + " hp left");
            if (left <= 0)
            {
                // The fatal blow is told by the result: the loser's client plays its own death from it.
                Settle(room, side, 2);
                return;
            }
            if (conn != null)
            {
                Dispatcher.Push(conn, tortador.CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, push);
            }
        }

        static void Ready(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            if (room == null && PortalFeature.AreaOf(call.Conn) != 0)
            {
                // A role in a country's area (Portal.cs) fights there as soon as it is ready.
                call.Reply(new tortador.SCPackageBody { chanllengeReady = new tortador.SCChanllengeReady { can_fight = true } });
                BattleRoomFeature.CountDown(call);
                return;
            }
            if (room == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Conn other;
            bool both;
            lock (s_rooms)
            {
                room.Ready[side] = true;
                long hp = call.Body != null && call.Body.chanllengeReady != null ? call.Body.chanllengeReady.hp : 0;
                room.StartHp[side] = hp;
                room.Hp[side] = hp;
                both = room.Ready[0] && room.Ready[1];
                if (both)
                {
                    room.Ends = World.Now().AddSeconds(FightSeconds + CountDownSeconds);
                }
                other = room.Area[1 - side];
            }
            Log.Line("pvp: " + room.Of(side).Name + " is ready" + (both ? ", the fight begins" : ""));
            if (other != null)
            {
                tortador.SCPackageBody push = new tortador.SCPackageBody();
                push.chanllengeReadyPush = new tortador.SCChanllengeReadyPush
                {
                    rid = room.Of(side).Rid, hp = call.Body != null && call.Body.chanllengeReady != null ? call.Body.chanllengeReady.hp : 0,
                };
                Dispatcher.Push(other, tortador.CS_CMD.SC_CHANLLENGE_READY, push);
            }
            if (both)
            {
                // Each fighter's fighting pet enters with it: the other side is told as of a pet called (its client
                // makes the pet only from PET_CHANGE_PUSH; the duel's details carry none).
                for (int s = 0; s < 2; s++)
                {
                    tortador.Pet pet = LuaFeature.FightingPet(room.Of(s));
                    Conn to;
                    lock (s_rooms)
                    {
                        to = room.Area[1 - s];
                    }
                    if (pet != null && to != null)
                    {
                        Log.Line("pvp: " + room.Of(s).Name + "'s " + pet.name + " enters the fight, " + room.Of(1 - s).Name + " is told");
                        Dispatcher.Push(to, tortador.CS_CMD.CS_CHANLLENGE_PET_CHANGE_PUSH, new tortador.SCPackageBody
                        {
                            chanllengeChangePet = new tortador.SCChanllengeChangePet { rid = room.Of(s).Rid, pet = pet },
                        });
                    }
                }
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.chanllengeReady = new tortador.SCChanllengeReady { can_fight = both };
            call.Reply(body);
        }

        /// <summary>A move, skill move or input of one side, pushed to the other with the sender's rid.</summary>
        static void Relay(Call call, tortador.CS_CMD pushCmd)
        {
            int side;
            Room room = RoomOf(call, out side);
            if (room == null && PortalFeature.Relay(call, pushCmd))
            {
                return;
            }
            if (room == null || call.Body == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Conn other;
            lock (s_rooms)
            {
                other = room.Area[1 - side];
            }
            tortador.SCPackageBody push = PushOf(room.Of(side).Rid, call.Body);
            if (push == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("pvp: " + pushCmd + " of " + room.Of(side).Name + " relayed");
            if (other != null)
            {
                Dispatcher.Push(other, pushCmd, push);
            }
            // The buffs are answered as they were sent (the client reads their control times back).
            call.Reply(push.chanllengeBuff != null ? new tortador.SCPackageBody { chanllengeBuff = push.chanllengeBuff } : null);
        }

        /// <summary>
        /// What the others are pushed of a fighter's move, input, buff or its pet's part (rid the fighter's); null
        /// for another request.
        /// </summary>
        public static tortador.SCPackageBody PushOf(long rid, tortador.CSPackageBody b)
        {
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            if (b.chanllengeMove != null)
            {
                tortador.CSChanllengeMove m = b.chanllengeMove;
                push.chanllengeMove = new tortador.SCChanllengeMove { rid = rid, posNow = m.posNow, pet_id = m.pet_id };
            }
            else if (b.chanllengeInput != null)
            {
                push.chanllengeInput = InputPush(rid, b.chanllengeInput);
            }
            else if (b.chanllengeBuff != null)
            {
                push.chanllengeBuff = new tortador.SCChanllengeBuff { rid = rid, add = b.chanllengeBuff.add };
                push.chanllengeBuff.buff.AddRange(b.chanllengeBuff.buff);
            }
            else if (b.chanllengeBuffChangedAttr != null)
            {
                push.chanllengeBuffChangedAttr = new tortador.SCChanllengeBuffChangedAttr { rid = rid, pet_id = b.chanllengeBuffChangedAttr.pet_id };
                push.chanllengeBuffChangedAttr.attrs.AddRange(b.chanllengeBuffChangedAttr.attrs);
            }
            else if (b.chanllengeChangePet != null)
            {
                // The pet called (pet 0: sent back) with its hp.
                tortador.CSChanllengeChangePet c = b.chanllengeChangePet;
                push.chanllengeChangePet = new tortador.SCChanllengeChangePet
                {
                    rid = rid, pet = c.pet_id == 0 ? null : new tortador.Pet { pet_id = c.pet_id, pet_hp = c.hp, dead = c.hp <= 0 },
                };
            }
            else if (b.chanllengePetNormalAttackDamage != null && b.chanllengePetNormalAttackDamage.damages != null)
            {
                tortador.PetDamageInfo d = b.chanllengePetNormalAttackDamage.damages;
                push.chanllengePetNormalAttackDamage = new tortador.SCChanllengePetNormalAttackDamage
                {
                    damage_info = new tortador.PetDamageInfo { rid = rid, pet_id = d.pet_id, curHP = d.curHP },
                };
            }
            else
            {
                return null;
            }
            return push;
        }

        /// <summary>
        /// A medicine drunk in a duel or an area: one of the item is taken from the bag, the drinker's hp is back at
        /// its start, and the other side is told.
        /// </summary>
        static void UseItem(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            tortador.CSChanllengeUseItem req = call.Body != null ? call.Body.chanllengeUseItem : null;
            Role role = room != null ? room.Of(side) : PortalFeature.RoleOf(call);
            if (role == null || req == null || BagFeature.Count(role, req.item_id) <= 0)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_NOT_EXIST);
                return;
            }
            long hp;
            List<Conn> others = new List<Conn>();
            if (room != null)
            {
                lock (s_rooms)
                {
                    room.Hp[side] = room.StartHp[side];
                    hp = room.Hp[side];
                    if (room.Area[1 - side] != null)
                    {
                        others.Add(room.Area[1 - side]);
                    }
                }
            }
            else
            {
                hp = PortalFeature.Heal(role, others);
                if (hp < 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            BagFeature.Add(role, req.item_id, -1, changed);
            tortador.SCPackageBody bag = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
            bag.bagChangePush.items.AddRange(changed);
            call.World.PushTo(role, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, bag);
            Log.Line("pvp: " + role.Name + " drinks item " + req.item_id + ", hp " + hp);
            call.Reply(new tortador.SCPackageBody { chanllengeUseItem = new tortador.SCChanllengeUseItem { hp = hp } });
            tortador.SCPackageBody push = new tortador.SCPackageBody
            {
                chanllengeUseItemPush = new tortador.SCChanllengeUseItemPush { rid = role.Rid, hp = hp },
            };
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, tortador.CS_CMD.SC_CHANLLENGE_USE_ITEM_PUSH, push);
            }
        }

        /// <summary>
        /// A dropped area connection come back: the new connection is the role's in its duel, battle or area; answered
        /// its area and whether it lies dead.
        /// </summary>
        static void Reconnect(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            bool dead = room != null ? room.Hp[side] == 0 && room.Ready[side] : BattleRoomFeature.Dead(call);
            int aid = room != null ? 0 : PortalFeature.Rebind(call);
            Log.Line("pvp: uid " + (call.Account != null ? call.Account.Uid : 0) + " reconnects" + (aid != 0 ? " to area " + aid : "") + (dead ? ", dead" : ""));
            call.Reply(new tortador.SCPackageBody { areaReconnect = new tortador.SCAreaReconnect { area_id = aid, last_relive_type = dead ? 1 : 0 } });
        }

        static void Quit(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            if (room == null && BattleRoomFeature.Quit(call))
            {
                return;
            }
            if (room == null)
            {
                call.Reply();
                return;
            }
            Conn other;
            lock (s_rooms)
            {
                s_rooms.Remove(room.Inviter.Uid);
                s_rooms.Remove(room.Accepter.Uid);
                other = room.Area[1 - side];
            }
            Log.Line("pvp: " + room.Of(side).Name + " quits the fight with " + room.Of(1 - side).Name);
            if (other != null)
            {
                Dispatcher.Push(other, tortador.CS_CMD.CS_CHANLLENGE_QUIT_PUSH, null);
            }
            call.Reply();
        }
    }
}
