// Stand-in of the game's servers: friends and flowers. It keeps each role's friends, the invitations it was
// sent, and the flowers it was given (its charm) and sent today, and answers: the friend and flower data of
// the player's info at login (INFO), suggested roles (FRIENDS_RANDOM), a role by name (FRIENDS_SEARCH,
// refused with FRIENDS_NO_ROLE when no role has that name), an invitation (FRIENDS_ADD, pushed to the invited
// role as FRIENDS_INVITE), the answer to invitations (FRIENDS_RESPOND: on acceptance both roles become
// friends, each pushed FRIENDS_ADDED with the other), a deletion (FRIENDS_DEL, the other pushed
// FRIENDS_DELETED), a role put on the black list (FRIENDS_BLACK: no longer a friend of either, answered with
// its info) or taken off it (FRIENDS_UNBLACK), the flower data of a role (SENDFLOWERS_OPP_RECEIVE) and a
// flower sent (SENDFLOWERS_SEND: its price taken from the sender's bag, the flower's reward given for the
// day's first five roles, the receiver's charm raised and pushed SENDFLOWERS_RECEIVE_PUSH). Its flowers match
// tools/start-tables/rows/ResSendFlowersList.social.json. A role's combat value in the lists is Combat.cs's.
// The friends online (FRIENDS_ONLINES: the team dungeon room's invite list) are the role's friends with a connection.
// A role's friends online are told when it logs in or out (FRIENDS_ONLINE_PUSH), and its level and combat value
// (FRIENDS_ATTR_PUSH) when its level changes and after each request of the role that changed its combat value (the
// value last told is kept from its login on).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class FriendFeature : IFeature
    {
        const int RandomCount = 6;
        const int RewardedSends = 5;

        class Flower
        {
            public int Id, CostId, CostNum, Charm, RewardId, RewardNum;
        }

        static readonly Flower[] s_flowers =
        {
            new Flower { Id = 1, CostId = BagFeature.Coin, CostNum = 10, Charm = 1, RewardId = 200001, RewardNum = 1 },
            new Flower { Id = 2, CostId = BagFeature.Coin, CostNum = 100, Charm = 10, RewardId = 200001, RewardNum = 2 },
            new Flower { Id = 3, CostId = BagFeature.Diamond, CostNum = 99, Charm = 99, RewardId = 200001, RewardNum = 5 },
        };

        public class State
        {
            public List<long> Friends = new List<long>();
            public List<long> Invitors = new List<long>();
            public List<long> Black = new List<long>();
            public List<tortador.FlowerRecvInfo> Flowers = new List<tortador.FlowerRecvInfo>();
            public int Charm;
            public int Day;
            public int UsedTimes;
            public int Times99;
            public List<int> SentToday = new List<int>();
            public int Fight;   // the combat value its friends were last told (at its login, at each FRIENDS_ATTR_PUSH)
        }

        static readonly object s_lock = new object();

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_RANDOM, Random);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_SEARCH, Search);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_ADD, Add);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, Respond);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_DEL, Delete);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_BLACK, Black);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_UNBLACK, Unblack);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE, FlowersOf);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_SEND, SendFlower);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_ONLINES, Onlines);
            d.After(FightChanged);
        }

        /// <summary>
        /// After each request of a role with friends: the combat value the request changed (wearing, strengthening,
        /// skills, cards, mounts, pets...) is told to its friends online.
        /// </summary>
        static void FightChanged(Call call)
        {
            Role r = call.Role;
            int told;
            lock (s_lock)
            {
                if (r == null || Of(r).Friends.Count == 0)
                {
                    return;
                }
                told = Of(r).Fight;
            }
            if (Combat.Of(r) != told)
            {
                PushAttr(call.World, r);
            }
        }

        static void Onlines(Call call)
        {
            tortador.SCFriendsOnlines rsp = new tortador.SCFriendsOnlines();
            lock (s_lock)
            {
                foreach (long rid in Of(call.Role).Friends)
                {
                    Role r = call.World.RoleOf(call.Role.Sid, rid);
                    if (r != null && call.World.OnlineConn(r) != null)
                    {
                        rsp.friends.Add(InfoOf(call.World, r));
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { friendsOnlines = rsp });
        }

        static State Of(Role r)
        {
            State s = r.Feature<State>();
            int day = World.Today();
            if (s.Day != day)
            {
                s.Day = day;
                s.UsedTimes = 0;
                s.Times99 = 0;
                s.SentToday.Clear();
            }
            return s;
        }

        /// <summary>A role as the friend lists show it.</summary>
        public static tortador.FriendInfo InfoOf(World world, Role r)
        {
            tortador.FriendInfo info = new tortador.FriendInfo();
            info.rid = (int)r.Rid;
            info.name = r.Name;
            info.level = r.Level;
            info.avatar = r.Model;
            info.country = r.Country;
            info.fight = Combat.Of(r);
            info.gname = "";
            info.is_online = world.OnlineConn(r) != null ? 1 : 0;
            return info;
        }

        /// <summary>Pushes body (cmd) to each friend of r who is online.</summary>
        static void PushToFriends(World world, Role r, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            List<long> friends;
            lock (s_lock)
            {
                friends = new List<long>(Of(r).Friends);
            }
            foreach (long rid in friends)
            {
                world.PushTo(world.RoleOf(r.Sid, rid), cmd, body);
            }
        }

        /// <summary>Tells r's friends that r logged in (1) or out (0).</summary>
        public static void PushOnline(World world, Role r, int online)
        {
            if (r != null)
            {
                Log.Line("friends: " + r.Name + (online == 1 ? " online" : " offline"));
                PushToFriends(world, r, tortador.CS_CMD.SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH, new tortador.SCPackageBody
                {
                    friendsOnlinePush = new tortador.SCFriendsOnlinePush { rid = r.Rid, is_online = online },
                });
            }
        }

        /// <summary>Tells r's friends its level and combat value.</summary>
        public static void PushAttr(World world, Role r)
        {
            int fight = Combat.Of(r);
            lock (s_lock)
            {
                Of(r).Fight = fight;
            }
            Log.Line("friends: " + r.Name + "'s level " + r.Level + " and power " + fight + " told");
            PushToFriends(world, r, tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_ATTR_PUSH, new tortador.SCPackageBody
            {
                friendsAttrPush = new tortador.SCFriendsAttrPush { rid = r.Rid, level = r.Level, fight = fight },
            });
        }

        /// <summary>The charm a role's flowers gave it (the charm rank's value).</summary>
        public static int CharmOf(Role r)
        {
            lock (s_lock)
            {
                return Of(r).Charm;
            }
        }

        static void Info(Call call, tortador.SCPackageBody body)
        {
            if (call.Role == null)
            {
                return;
            }
            tortador.SCFriendsInfo friends = new tortador.SCFriendsInfo();
            tortador.SCSendflowersDataRsp flowers = new tortador.SCSendflowersDataRsp();
            lock (s_lock)
            {
                State s = Of(call.Role);
                s.Fight = Combat.Of(call.Role);
                foreach (long rid in s.Friends)
                {
                    Role f = call.World.RoleOf(call.Role.Sid, rid);
                    if (f != null)
                    {
                        friends.friends.Add(InfoOf(call.World, f));
                    }
                }
                foreach (long rid in s.Invitors)
                {
                    Role f = call.World.RoleOf(call.Role.Sid, rid);
                    if (f != null)
                    {
                        friends.invitors.Add(InfoOf(call.World, f));
                    }
                }
                foreach (long rid in s.Black)
                {
                    Role f = call.World.RoleOf(call.Role.Sid, rid);
                    if (f != null)
                    {
                        friends.blacklist.Add(InfoOf(call.World, f));
                    }
                }
                flowers.recv_flowers.AddRange(s.Flowers);
                flowers.used_times = s.UsedTimes;
                flowers.curcharm_value = s.Charm;
                flowers.newComming = s.Flowers.Count > 0;
                flowers.curday_sendlist.AddRange(s.SentToday);
                flowers.flowerid99_times = s.Times99;
            }
            body.friendsInfo = friends;
            body.sendflowersDataRsp = flowers;
        }

        static void Random(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCFriendsSearch rsp = new tortador.SCFriendsSearch();
            lock (s_lock)
            {
                State s = Of(call.Role);
                foreach (Role r in call.World.RolesOf(call.Role.Sid))
                {
                    if (r != call.Role && !s.Friends.Contains(r.Rid) && rsp.result.Count < RandomCount)
                    {
                        rsp.result.Add(InfoOf(call.World, r));
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { friendsRandom = rsp });
        }

        static void Search(Call call)
        {
            string name = call.Body != null && call.Body.friendsSearch != null ? call.Body.friendsSearch.name : null;
            Role found = call.Role == null ? null : call.World.RolesOf(call.Role.Sid).Find(r => r.Name == name && r != call.Role);
            if (found == null)
            {
                Log.Line("friends: no role named \"" + name + "\"");
                call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_NO_ROLE);
                return;
            }
            tortador.SCFriendsSearch rsp = new tortador.SCFriendsSearch();
            rsp.result.Add(InfoOf(call.World, found));
            call.Reply(new tortador.SCPackageBody { friendsSearch = rsp });
        }

        static void Add(Call call)
        {
            int rid = call.Body != null && call.Body.friendsAdd != null ? call.Body.friendsAdd.rid : 0;
            Role target = call.Role == null ? null : call.World.RoleOf(call.Role.Sid, rid);
            if (target == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_NO_ROLE);
                return;
            }
            if (target == call.Role)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_ADD_SELF);
                return;
            }
            lock (s_lock)
            {
                if (Of(call.Role).Friends.Contains(target.Rid))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_AREADY_FRIEND);
                    return;
                }
                List<long> invitors = Of(target).Invitors;
                invitors.Remove(call.Role.Rid);
                invitors.Add(call.Role.Rid);
            }
            call.Reply();
            Log.Line("friends: " + call.Role.Name + " invites " + target.Name);
            tortador.FriendInfo me = InfoOf(call.World, call.Role);
            tortador.SCFriendsInvite invite = new tortador.SCFriendsInvite
            {
                rid = me.rid, name = me.name, level = me.level, avatar = me.avatar, fight = me.fight, country = me.country,
            };
            call.World.PushTo(target, tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_INVITE, new tortador.SCPackageBody { friendsInvite = invite });
        }

        static void Respond(Call call)
        {
            tortador.CSFriendsInviteRespond req = call.Body != null ? call.Body.friendsRespond : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCFriendRespondResponse rsp = new tortador.SCFriendRespondResponse();
            List<Role> added = new List<Role>();
            lock (s_lock)
            {
                State s = Of(call.Role);
                foreach (int rid in req.rids)
                {
                    if (!s.Invitors.Remove(rid))
                    {
                        continue;
                    }
                    Role inviter = call.World.RoleOf(call.Role.Sid, rid);
                    if (req.respond != 1 || inviter == null || s.Friends.Contains(rid))
                    {
                        continue;
                    }
                    s.Friends.Add(rid);
                    Of(inviter).Friends.Add(call.Role.Rid);
                    Of(inviter).Invitors.Remove(call.Role.Rid);
                    rsp.succ.Add(rid);
                    added.Add(inviter);
                }
            }
            call.Reply(new tortador.SCPackageBody { friendResResponse = rsp });
            foreach (Role inviter in added)
            {
                Log.Line("friends: " + call.Role.Name + " and " + inviter.Name + " are friends");
                call.World.PushTo(call.Role, tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_ADDED,
                    new tortador.SCPackageBody { friendsAdd = new tortador.SCFriendsAdd { info = InfoOf(call.World, inviter) } });
                call.World.PushTo(inviter, tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_ADDED,
                    new tortador.SCPackageBody { friendsAdd = new tortador.SCFriendsAdd { info = InfoOf(call.World, call.Role) } });
            }
        }

        static void Delete(Call call)
        {
            int rid = call.Body != null && call.Body.friendsDel != null ? call.Body.friendsDel.rid : 0;
            Role other = call.Role == null ? null : call.World.RoleOf(call.Role.Sid, rid);
            lock (s_lock)
            {
                if (other == null || !Of(call.Role).Friends.Remove(rid))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_NOT_EXIST);
                    return;
                }
                Of(other).Friends.Remove(call.Role.Rid);
            }
            call.Reply();
            Log.Line("friends: " + call.Role.Name + " deletes " + other.Name);
            call.World.PushTo(other, tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_DELETED,
                new tortador.SCPackageBody { friendsDeleted = new tortador.SCFriendsDeleted { rid = call.Role.Rid } });
        }

        static void Black(Call call)
        {
            int rid = call.Body != null && call.Body.friendsBlack != null ? call.Body.friendsBlack.rid : 0;
            Role other = call.Role == null ? null : call.World.RoleOf(call.Role.Sid, rid);
            if (other == null || other == call.Role)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_NO_ROLE);
                return;
            }
            bool wasFriend;
            lock (s_lock)
            {
                State s = Of(call.Role);
                wasFriend = s.Friends.Remove(rid);
                Of(other).Friends.Remove(call.Role.Rid);
                s.Invitors.Remove(rid);
                if (!s.Black.Contains(rid))
                {
                    s.Black.Add(rid);
                }
            }
            call.Reply(new tortador.SCPackageBody { friendsBlacked = new tortador.SCFriendsBlacked { info = InfoOf(call.World, other) } });
            Log.Line("friends: " + call.Role.Name + " blacks " + other.Name);
            if (wasFriend)
            {
                call.World.PushTo(other, tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_DELETED,
                    new tortador.SCPackageBody { friendsDeleted = new tortador.SCFriendsDeleted { rid = call.Role.Rid } });
            }
        }

        static void Unblack(Call call)
        {
            int rid = call.Body != null && call.Body.friendsUnblack != null ? call.Body.friendsUnblack.rid : 0;
            lock (s_lock)
            {
                if (call.Role == null || !Of(call.Role).Black.Remove(rid))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_FRIENDS_NOT_EXIST);
                    return;
                }
            }
            call.Reply();
        }

        /// <summary>A role's flower data as the send window shows it: who it is, its charm and the flowers it was given.</summary>
        static void FlowersOf(Call call)
        {
            int rid = call.Body != null && call.Body.sendflowersOppreceiveReq != null ? (int)call.Body.sendflowersOppreceiveReq.rid : 0;
            Role target = call.Role == null ? null : call.World.RoleOf(call.Role.Sid, rid);
            if (target == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                return;
            }
            tortador.SCSendflowersOppreceiveRsp rsp = new tortador.SCSendflowersOppreceiveRsp();
            rsp.avatar = target.Model;
            rsp.name = target.Name;
            rsp.level = target.Level;
            lock (s_lock)
            {
                State s = Of(target);
                rsp.curcharm_value = s.Charm;
                foreach (tortador.FlowerRecvInfo f in s.Flowers)
                {
                    rsp.info.Add(new tortador.OppFlowerRecvInfo { time = f.time, rid = f.rid, name = f.name, flower_id = f.flower_id });
                }
            }
            call.Reply(new tortador.SCPackageBody { sendflowersOppreceiveRsp = rsp });
        }

        static void SendFlower(Call call)
        {
            tortador.CSSendflowersSendReq req = call.Body != null ? call.Body.sendflowersSendReq : null;
            Role target = call.Role == null || req == null ? null : call.World.RoleOf(call.Role.Sid, req.sender_rid);
            Flower flower = req == null ? null : Array.Find(s_flowers, f => f.Id == req.flower_id);
            if (target == null || flower == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                return;
            }
            if (target == call.Role)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_SENDFLOWERS_SEND_OWN);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.FlowerRecvInfo given;
            lock (s_lock)
            {
                State s = Of(call.Role);
                // A flower other than the last kind goes to a role once a day.
                if (s.SentToday.Contains((int)target.Rid) && flower.Id != s_flowers.Length)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_SENDFLOWERS_SENDEDTODAY);
                    return;
                }
                if (BagFeature.Count(call.Role, flower.CostId) < flower.CostNum)
                {
                    call.Fail(flower.CostId == BagFeature.Diamond ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                    return;
                }
                BagFeature.Add(call.Role, flower.CostId, -flower.CostNum, changed);
                if (!s.SentToday.Contains((int)target.Rid))
                {
                    if (s.UsedTimes < RewardedSends)
                    {
                        s.UsedTimes++;
                        BagFeature.Add(call.Role, flower.RewardId, flower.RewardNum, changed);
                    }
                    s.SentToday.Add((int)target.Rid);
                }
                if (flower.Id == 3)
                {
                    s.Times99++;
                }
                State t = Of(target);
                t.Charm += flower.Charm;
                given = new tortador.FlowerRecvInfo
                {
                    name = call.Role.Name, rid = (int)call.Role.Rid, flower_id = flower.Id, avatar = call.Role.Model,
                    time = (int)World.Now().ToUnixTimeSeconds(),
                };
                t.Flowers.Add(given);
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
            Log.Line("flowers: " + call.Role.Name + " gives flower " + flower.Id + " to " + target.Name + " (charm " + Of(target).Charm + ")");
            tortador.SCSendflowersReceivePushRsp push = new tortador.SCSendflowersReceivePushRsp
            {
                rid = given.rid, name = given.name, flower_id = given.flower_id, avatar = given.avatar,
            };
            call.World.PushTo(target, tortador.CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH, new tortador.SCPackageBody { sendflowersReceivePushRsp = push });
        }
    }
}
