// Stand-in of the game's servers: the logic server's Lua commands (CS_LOGIC_CMD_CLIENT_LUA, a command and a body
// written as a Lua literal; the reply is SCClientLuaRsp with a Lua-literal body, or its err). It keeps each
// role's pets, check-in days, picked activity rewards, wheel spins, PvP score and room, invited friends, and takes and gives
// items through the role's bag (BagFeature, pushing the changed counts), and answers from them: pets (pet_info, pet_call, pet_fight, pet_feed, pet_wash), check-in
// (checkin_info, checkin_sign), activities (activity_list, activity_pick), new PvP (pvp_info, pvp_room_enter,
// pvp_room_leave), the wheel (zhuanpan_info, zhuanpan_spin), the mall (mall_buy) and friend invites (invite_fk). Its catalogue (pets,
// activities, wheel, mall prices) is the server's own copy of the rows the client ships
// (tools/start-tables/rows/*.lua.json). Nothing here adds diamonds: a purchase needs the diamonds the role has;
// calling a pet takes its call-up item, feeding one takes a feed item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
    public class LuaFeature : IFeature
    {
        // ---------------------------------------------------------------- the server's catalogue

        class PetKind
        {
            public int Id, CallItem, Attack, HP, Defense, MagicDefense;
            public string Name, Type;
            public int[] Inborn;
        }

        static readonly PetKind[] Pets =
        {
            new PetKind { Id = 7901, Name = "Cub", Type = "physical", CallItem = 790001, Attack = 100, HP = 1000, Defense = 50, MagicDefense = 40, Inborn = new[] { 79001 } },
            new PetKind { Id = 7902, Name = "Owl", Type = "magic", CallItem = 790002, Attack = 80, HP = 800, Defense = 40, MagicDefense = 60, Inborn = new[] { 79002 } },
        };

        // The learned skills a wash draws from.
        static readonly int[] WashSkills = { 79011, 79012, 79013, 79014 };

        class Activity
        {
            public int Id, Kind, MultipleType, Multiple, Need;
            public string Name;
            public int[][] Rewards;   // {item id, count}
            public int[][] Pops = new int[0][];   // kind 5: {picture id, version, rank, system id, activity id}
        }

        // Kinds: 1 a multiple of rewards, 3 continuous charge (its rewards need Need days charged), 5 the pop-ups
        // shown on entering the main city (ActivityPopSys; a picture picked is not shown again, and gives nothing).
        static readonly Activity[] Activities =
        {
            new Activity { Id = 1, Kind = 1, Name = "Gold Rush", MultipleType = 9, Multiple = 2, Rewards = new[] { new[] { 790001, 1 }, new[] { 790010, 10 } } },
            new Activity { Id = 2, Kind = 1, Name = "Fishing Days", MultipleType = 8, Multiple = 3, Rewards = new[] { new[] { 790010, 5 } } },
            new Activity { Id = 3, Kind = 3, Name = "Charge Days", Need = 3, Rewards = new[] { new[] { 790002, 1 } } },
            new Activity { Id = 4, Kind = 5, Name = "News", Rewards = new int[0][], Pops = new[] { new[] { 1, 1, 1, 0, 1 } } },
        };

        // The wheel's slots: {item id, count}; one spin a day.
        static readonly int[][] Wheel =
        {
            new[] { 790010, 5 }, new[] { 790010, 10 }, new[] { 790001, 1 }, new[] { 790010, 20 }, new[] { 790002, 1 }, new[] { 790010, 2 },
        };

        // mall id -> {item id, price in diamonds}
        static readonly Dictionary<int, int[]> Mall = new Dictionary<int, int[]>
        {
            { 7901, new[] { 790010, 20 } },
            { 7902, new[] { 790001, 300 } },
        };

        // ---------------------------------------------------------------- a role's state

        class Pet
        {
            public PetKind Kind;
            public int Level = 1;
            public int Star;
            public List<int> Learned = new List<int>();
            public int Washes;
        }

        class State
        {
            public Dictionary<int, Pet> Pets = new Dictionary<int, Pet>();
            public int FightId;
            public SortedSet<int> SignedDays = new SortedSet<int>();
            public Dictionary<int, List<int>> Picked = new Dictionary<int, List<int>>();
            public int Charged;
            public int PvpScore;
            public int Elo = 1000;
            public bool InRoom;
            public int SpinDay = -1;
            public int Spins;
            public int Invited;
        }

        public void Register(Dispatcher d)
        {
            d.OnLua("pet_info", call => Answer(call, PetsReply(S(call))));
            d.OnLua("pet_call", PetCall);
            d.OnLua("pet_fight", PetFight);
            d.OnLua("pet_feed", PetFeed);
            d.OnLua("pet_wash", PetWash);
            d.OnLua("checkin_info", call => Answer(call, CheckinReply(S(call))));
            d.OnLua("checkin_sign", CheckinSign);
            d.OnLua("activity_list", call => Answer(call, ActivityReply(S(call))));
            d.OnLua("activity_pick", ActivityPick);
            d.OnLua("pvp_info", call => Answer(call, PvpReply(call)));
            d.OnLua("pvp_room_enter", call => { S(call).InRoom = true; Answer(call, PvpReply(call)); });
            d.OnLua("pvp_room_leave", call => { S(call).InRoom = false; Answer(call, PvpReply(call)); });
            d.OnLua("mall_buy", MallBuy);
            d.OnLua("zhuanpan_info", call => Answer(call, WheelReply(S(call))));
            d.OnLua("zhuanpan_spin", WheelSpin);
            // friends invited (the friend window's invite, the SDK's invite result): the role's invited count grows
            d.OnLua("invite_fk", call =>
            {
                State s = S(call);
                s.Invited += Int(Body(call), "count");
                Log.Line("lua: " + call.Role.Name + " invited friends, " + s.Invited + " in all");
                Answer(call, new Dictionary<string, object> { { "count", s.Invited } });
            });
        }

        static State S(Call call)
        {
            return call.Role.Feature<State>();
        }

        /// <summary>The role is out of the new PvP room (its battle began: BattleRoom.cs took it out).</summary>
        public static void LeaveRoom(Role role)
        {
            role.Feature<State>().InRoom = false;
        }

        /// <summary>
        /// Takes the items in take and gives those in give through the role's bag, when it holds all of take;
        /// pushes the changed counts. False (and nothing changed) when an item is short.
        /// </summary>
        static bool Trade(Call call, int[][] take, int[][] give)
        {
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (call.Role.Feature<BagFeature.State>())
            {
                foreach (int[] t in take)
                {
                    if (BagFeature.Count(call.Role, t[0]) < t[1])
                    {
                        return false;
                    }
                }
                foreach (int[] t in take)
                {
                    BagFeature.Add(call.Role, t[0], -t[1], changed);
                }
                foreach (int[] g in give)
                {
                    BagFeature.Add(call.Role, g[0], g[1], changed);
                }
            }
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            return true;
        }

        static readonly int[][] None = new int[0][];
        public const int FeedItem = 790010;

        // ---------------------------------------------------------------- pets

        static Dictionary<string, object> Attr(int min, int level, int star, int perLevel)
        {
            return new Dictionary<string, object> { { "min", min }, { "curr", min * (10 + star) / 10 + (level - 1) * perLevel } };
        }

        static Dictionary<string, object> PetInfo(Pet p)
        {
            PetKind k = p.Kind;
            return new Dictionary<string, object>
            {
                { "id", k.Id }, { "name", k.Name }, { "type", k.Type }, { "level", p.Level }, { "star", p.Star },
                { "attributes", new Dictionary<string, object>
                    {
                        { "attack", Attr(k.Attack, p.Level, p.Star, 10) },
                        { "HP", Attr(k.HP, p.Level, p.Star, 100) },
                        { "defense", Attr(k.Defense, p.Level, p.Star, 5) },
                        { "magicDefense", Attr(k.MagicDefense, p.Level, p.Star, 5) },
                    } },
                { "inborn_skills", new List<object>(Array.ConvertAll(k.Inborn, s => (object)s)) },
                { "random_skills", p.Learned.ConvertAll(s => (object)s) },
            };
        }

        static Dictionary<string, object> PetsReply(State s)
        {
            List<object> pets = new List<object>();
            foreach (Pet p in s.Pets.Values)
            {
                pets.Add(PetInfo(p));
            }
            List<object> fight = new List<object>();
            if (s.FightId != 0)
            {
                fight.Add(s.FightId);
            }
            return new Dictionary<string, object> { { "pets", pets }, { "fight", fight } };
        }

        /// <summary>The fighting pet's score as PetSys.GetPetScore weighs its attributes (Combat.cs's pet term).</summary>
        public static int PetScore(Role r)
        {
            Pet p;
            if (!r.Feature<State>().Pets.TryGetValue(r.Feature<State>().FightId, out p))
            {
                return 0;
            }
            Func<int, int, int> curr = (min, perLevel) => min * (10 + p.Star) / 10 + (p.Level - 1) * perLevel;
            PetKind k = p.Kind;
            return curr(k.Attack, 10) * 2 + curr(k.HP, 100) / 5 + curr(k.Defense, 5) + curr(k.MagicDefense, 5);
        }

        /// <summary>The role's fighting pet as a fight shows it to the other side (PetSys.CreatePetToolFunc), or null.</summary>
        public static tortador.Pet FightingPet(Role r)
        {
            Pet p;
            if (!r.Feature<State>().Pets.TryGetValue(r.Feature<State>().FightId, out p))
            {
                return null;
            }
            Func<int, int, int> curr = (min, perLevel) => min * (10 + p.Star) / 10 + (p.Level - 1) * perLevel;
            PetKind k = p.Kind;
            return new tortador.Pet
            {
                pet_id = k.Id, pet_lev = p.Level, name = k.Name, ptype = k.Type, HP = curr(k.HP, 100), minHP = k.HP,
                attack = curr(k.Attack, 10), minatk = k.Attack, defense = curr(k.Defense, 5), mindef = k.Defense,
                magicDefense = curr(k.MagicDefense, 5), minmgd = k.MagicDefense,
            };
        }

        /// <summary>The call-up item (taken from the bag) calls its pet: the role gets it (once) and it fights.</summary>
        static void PetCall(Call call)
        {
            State s = S(call);
            int item = Int(Body(call), "item_id");
            PetKind kind = Array.Find(Pets, k => k.CallItem == item);
            if (kind == null)
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_ITEM_COND_UNMATCH);
                return;
            }
            if (!Trade(call, new[] { new[] { item, 1 } }, None))
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            if (!s.Pets.ContainsKey(kind.Id))
            {
                s.Pets.Add(kind.Id, new Pet { Kind = kind });
            }
            s.FightId = kind.Id;
            Answer(call, PetsReply(s));
        }

        static Pet OwnPet(Call call)
        {
            Pet p;
            S(call).Pets.TryGetValue(Int(Body(call), "pet_id"), out p);
            if (p == null)
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_NOT_OWN_HERO);
            }
            return p;
        }

        static void PetFight(Call call)
        {
            Pet p = OwnPet(call);
            if (p == null)
            {
                return;
            }
            S(call).FightId = p.Kind.Id;
            Answer(call, PetsReply(S(call)));
        }

        /// <summary>Feeding (one feed item from the bag) raises the pet a level, up to the role's level.</summary>
        static void PetFeed(Call call)
        {
            Pet p = OwnPet(call);
            if (p == null)
            {
                return;
            }
            if (p.Level >= call.Role.Level)
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_LEVEL_LESS);
                return;
            }
            if (!Trade(call, new[] { new[] { FeedItem, 1 } }, None))
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            p.Level++;
            Answer(call, PetsReply(S(call)));
        }

        /// <summary>Washing draws the learned skills anew: each wash the next two of the wash list.</summary>
        static void PetWash(Call call)
        {
            Pet p = OwnPet(call);
            if (p == null)
            {
                return;
            }
            p.Washes++;
            p.Learned.Clear();
            p.Learned.Add(WashSkills[(2 * p.Washes) % WashSkills.Length]);
            p.Learned.Add(WashSkills[(2 * p.Washes + 1) % WashSkills.Length]);
            Answer(call, PetsReply(S(call)));
        }

        // ---------------------------------------------------------------- check-in

        static Dictionary<string, object> CheckinReply(State s)
        {
            int today = World.Today();
            int max = 0, run = 0, last = int.MinValue;
            foreach (int day in s.SignedDays)
            {
                run = day == last + 1 ? run + 1 : 1;
                last = day;
                max = Math.Max(max, run);
            }
            // The current run: the days signed in a row up to today (or yesterday, today not signed yet).
            int series = 0;
            int d = s.SignedDays.Contains(today) ? today : today - 1;
            while (s.SignedDays.Contains(d))
            {
                series++;
                d--;
            }
            return new Dictionary<string, object>
            {
                { "total", s.SignedDays.Count }, { "series", series }, { "max_series", max },
                { "today", s.SignedDays.Contains(today) },
            };
        }

        static void CheckinSign(Call call)
        {
            State s = S(call);
            if (!s.SignedDays.Add(World.Today()))
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_CMD_REPEATED);
                return;
            }
            Answer(call, CheckinReply(s));
        }

        // ---------------------------------------------------------------- activities

        static List<int> PickedOf(State s, int id)
        {
            List<int> list;
            if (!s.Picked.TryGetValue(id, out list))
            {
                list = new List<int>();
                s.Picked.Add(id, list);
            }
            return list;
        }

        static Dictionary<string, object> ActivityInfo(State s, Activity a)
        {
            List<object> rewards = new List<object>();
            foreach (int[] r in a.Rewards)
            {
                rewards.Add(new Dictionary<string, object> { { "item_id", r[0] }, { "num", r[1] } });
            }
            Dictionary<string, object> info = new Dictionary<string, object>
            {
                { "id", a.Id }, { "kind", a.Kind }, { "name", a.Name }, { "rewards", rewards },
                { "picked", PickedOf(s, a.Id).ConvertAll(i => (object)i) },
            };
            if (a.MultipleType != 0)
            {
                info.Add("multiple_type", a.MultipleType);
                info.Add("multiple", a.Multiple);
            }
            if (a.Kind == 5)
            {
                // each picture from the update server's act/ folder (Http.cs)
                info.Add("content", Array.ConvertAll(a.Pops, p => (object)new Dictionary<string, object>
                {
                    { "pic_id", p[0] }, { "version", p[1] }, { "rank", p[2] }, { "system_id", p[3] }, { "activity_id", p[4] },
                    { "addr", "http://" + World.Host + ":" + Http.Port + "/act/pop_" + p[0] + ".png" },
                }));
            }
            if (a.Kind == 3)
            {
                info.Add("need", a.Need);
                info.Add("charged", s.Charged);
            }
            return info;
        }

        static Dictionary<string, object> ActivityReply(State s)
        {
            List<object> list = new List<object>();
            foreach (Activity a in Activities)
            {
                list.Add(ActivityInfo(s, a));
            }
            return new Dictionary<string, object> { { "activities", list } };
        }

        /// <summary>
        /// Picks reward index (from 1) of an activity once, into the bag; a charge activity's only when charged
        /// enough.
        /// </summary>
        static void ActivityPick(Call call)
        {
            State s = S(call);
            Dictionary<string, object> req = Body(call);
            Activity a = Array.Find(Activities, x => x.Id == Int(req, "act_id"));
            int index = Int(req, "index");
            if (a == null || index < 1 || index > (a.Kind == 5 ? a.Pops.Length : a.Rewards.Length))
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_ITEM_COND_UNMATCH);
                return;
            }
            if (a.Kind == 3 && s.Charged < a.Need)
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_BUY_ITEM_COND_LIMIT);
                return;
            }
            List<int> picked = PickedOf(s, a.Id);
            if (picked.Contains(index))
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_CMD_REPEATED);
                return;
            }
            picked.Add(index);
            if (a.Kind == 5)
            {
                Answer(call, ActivityInfo(s, a));
                return;
            }
            Trade(call, None, new[] { a.Rewards[index - 1] });
            Dictionary<string, object> reply = ActivityInfo(s, a);
            reply.Add("reward", new Dictionary<string, object> { { "item_id", a.Rewards[index - 1][0] }, { "num", a.Rewards[index - 1][1] } });
            Answer(call, reply);
        }

        // ---------------------------------------------------------------- new PvP

        /// <summary>The role's rank on its zone: one more than the roles with a higher score.</summary>
        static Dictionary<string, object> PvpReply(Call call)
        {
            State s = S(call);
            int rank = 1;
            foreach (Role r in call.World.RolesOf(call.Role.Sid))
            {
                State o = r.Feature<State>();
                if (r != call.Role && (o.PvpScore > s.PvpScore || (o.PvpScore == s.PvpScore && r.Rid < call.Role.Rid)))
                {
                    rank++;
                }
            }
            return new Dictionary<string, object>
            {
                { "basic", new Dictionary<string, object> { { "rank", rank }, { "score", s.PvpScore } } },
                { "in_room", s.InRoom },
                { "one", new Dictionary<string, object> { { "rank", rank }, { "elo", s.Elo }, { "records", new List<object>() }, { "matching", false } } },
            };
        }

        // ---------------------------------------------------------------- the wheel

        static readonly Random s_random = new Random();

        static Dictionary<string, object> WheelReply(State s)
        {
            List<object> slots = new List<object>();
            foreach (int[] w in Wheel)
            {
                slots.Add(new Dictionary<string, object> { { "item_id", w[0] }, { "num", w[1] } });
            }
            int spins = s.SpinDay == World.Today() ? s.Spins : 1;
            return new Dictionary<string, object> { { "slots", slots }, { "spins", spins } };
        }

        /// <summary>A spin draws one slot, whose items go to the bag; each day gives one spin.</summary>
        static void WheelSpin(Call call)
        {
            State s = S(call);
            if (s.SpinDay != World.Today())
            {
                s.SpinDay = World.Today();
                s.Spins = 1;
            }
            if (s.Spins < 1)
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_CMD_REPEATED);
                return;
            }
            s.Spins--;
            int won;
            lock (s_random)
            {
                won = s_random.Next(Wheel.Length);
            }
            Trade(call, None, new[] { Wheel[won] });
            Dictionary<string, object> reply = WheelReply(s);
            reply.Add("won", won + 1);
            Answer(call, reply);
        }

        // ---------------------------------------------------------------- the mall

        /// <summary>Buys count of a mall row for its price in diamonds, from the diamonds in the role's bag.</summary>
        static void MallBuy(Call call)
        {
            Dictionary<string, object> req = Body(call);
            int[] row;
            int num = Int(req, "num");
            if (!Mall.TryGetValue(Int(req, "mall_id"), out row) || row[0] != Int(req, "item_id") || num < 1)
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_ITEM_COND_UNMATCH);
                return;
            }
            int cost = row[1] * num;
            if (!Trade(call, new[] { new[] { BagFeature.Diamond, cost } }, new[] { new[] { row[0], num } }))
            {
                Refuse(call, tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return;
            }
            Answer(call, new Dictionary<string, object> { { "item_id", row[0] }, { "num", num }, { "diamond", BagFeature.Count(call.Role, BagFeature.Diamond) } });
        }

        // ---------------------------------------------------------------- the Lua bodies

        static void Answer(Call call, Dictionary<string, object> data)
        {
            Reply(call, Literal(data), 0);
        }

        static void Refuse(Call call, tortador.CS_ERRNO err)
        {
            Reply(call, "{}", (int)err);
        }

        static void Reply(Call call, string body, int err)
        {
            tortador.SCPackageBody b = new tortador.SCPackageBody();
            b.clientLuaRsp = new tortador.SCClientLuaRsp();
            b.clientLuaRsp.cmd = call.Body.clientLuaReq.cmd;
            b.clientLuaRsp.body = body;
            b.clientLuaRsp.err = err;
            call.Reply(b);
        }

        // The request's body: a flat Lua table of ["name"]=number/string/boolean (the scripts' literals) or name=...
        // (the C# callers', e.g. "{count=1}").
        static readonly Regex Field = new Regex("(?:\\[\"(\\w+)\"\\]|(?<![\\w\"])([A-Za-z_]\\w*))=(-?[0-9.]+|\"(?:[^\"\\\\]|\\\\.)*\"|true|false)");

        static Dictionary<string, object> Body(Call call)
        {
            Dictionary<string, object> body = new Dictionary<string, object>();
            string text = call.Body.clientLuaReq.body ?? "";
            foreach (Match m in Field.Matches(text))
            {
                string v = m.Groups[3].Value;
                string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                if (v.StartsWith("\""))
                {
                    body[name] = Regex.Unescape(v.Substring(1, v.Length - 2));
                }
                else if (v == "true" || v == "false")
                {
                    body[name] = v == "true";
                }
                else
                {
                    body[name] = double.Parse(v, CultureInfo.InvariantCulture);
                }
            }
            return body;
        }

        static int Int(Dictionary<string, object> body, string key)
        {
            object v;
            return body.TryGetValue(key, out v) && v is double ? (int)(double)v : 0;
        }

        /// <summary>A value as a Lua literal: dictionaries as tables by name, lists as sequences.</summary>
        public static string Literal(object v)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, v);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object v)
        {
            switch (v)
            {
                case null:
                    sb.Append("nil");
                    break;
                case bool b:
                    sb.Append(b ? "true" : "false");
                    break;
                case string str:
                    sb.Append('"').Append(str.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n")).Append('"');
                    break;
                case IDictionary dict:
                    sb.Append('{');
                    foreach (DictionaryEntry e in dict)
                    {
                        sb.Append(e.Key).Append('=');
                        Write(sb, e.Value);
                        sb.Append(',');
                    }
                    sb.Append('}');
                    break;
                case IList list:
                    sb.Append('{');
                    foreach (object o in list)
                    {
                        Write(sb, o);
                        sb.Append(',');
                    }
                    sb.Append('}');
                    break;
                default:
                    sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
                    break;
            }
        }

        // activity part: the multiple the running activities give rewards of type (1 when none runs), as the
        // client's ActivityData.GetMultipleByType reads them (Fish.cs: a catch's coins).
        public static int MultipleOf(int type)
        {
            int m = 1;
            foreach (Activity a in Activities)
            {
                if (a.MultipleType == type && a.Multiple > m)
                {
                    m = a.Multiple;
                }
            }
            return m;
        }
    }
}
