// Stand-in of the game's servers: the role's cards and its formation (phalanx).
// Cards: the cards a role owns (a new role none) reach the client in the character data (CWS_INFO, and
// CARD_DATA_ONE when the client asks again, cardData_one_Rsp) at advance 0 with their star, worn equipment and the
// card teams (the cards each fight type takes). Calling a card (CARD_SUMMON) takes its star 1 cost (its item and
// coins) from the bag (ERRNO_ITEM_LESS / ERRNO_GOLD_LESS when short, an owned card COMMON_ERROR) and replies the
// card; its star-up (CARD_STAR_UP) takes the next star's cost the same way. Wearing (CARD_WEAR) puts one of the
// bag's items in the card's equipment slot the catalogue names for it at its advance (owned card, free slot, item
// held); the advance (CARD_ADV) takes every slot worn (all of them, the next advance in the catalogue) and raises
// the card's advance, whose slots start empty. A card
// team (CARD_CHANGETEAMMEMBER) is kept per team type (owned cards, each once, at most three). Costs leave the bag
// pushed as BAG_CHANGE before the reply. A bond (FETTER_ACTIVE) is activated at a star, or raised to one, when
// every card of it is owned at that star at least; the active bonds reach the client in INFO (fetterinfoRsp).
// The card catalogue is the server's copy of tools/start-tables/rows/ResCardStarUpList.*.json,
// ResCardEquipList.cards.json and ResCardRelationList.cards.json.
// Formation: its part of the player's info at login (INFO, phalanxDataRsp): the formation's level (1 at first), its places
// (three at first, each with its level, experience and card; card 0 is an empty place), the place to upgrade next
// (low_space: the first of the lowest level, 0 when all are at the top level) and the soul tier (beast, 1).
// Placing cards (PHALANX_SET_CARD) puts each given card (owned, at most once; 0 empties) in its place and replies
// all the places. Upgrading a place (PHALANX_SPACE_UP) must name low_space at its level; it takes the place
// level's cost from the bag (formation books; short ERRNO_ITEM_LESS, pushed as BAG_CHANGE before the reply) and adds the
// soul tier's experience; the level's need filled raises the place's level. Raising the places at once
// (PHALANX_AUTO_SPACE_UP) makes up to ten such upgrades while the books last and replies each one's result (none
// affordable: refused as one upgrade is). The formation's next level (PHALANX_LEVEL_UP) once every place is at
// the level's top takes the level's cost (short ERRNO_ITEM_LESS) and adds an empty place. The catalogue is the
// server's copy of tools/start-tables/rows/ResPhalanxSpaceList.growth*.json (level -> cost item, its count,
// experience needed and given) and ResPhalanxList.growth*.json (places, their top level, the next level's cost).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class CardFeature : IFeature
    {
        // place level -> {cost item, its count, experience needed, experience given}; the last level has no row
        static readonly Dictionary<int, int[]> Spaces = new Dictionary<int, int[]>
        {
            { 1, new[] { Book, 30, 100, 50 } },
            { 2, new[] { Book, 30, 100, 50 } },
            { 3, new[] { Book, 30, 100, 50 } },
        };

        // formation level -> {its places, their top level, the next level's cost item, its count}
        static readonly Dictionary<int, int[]> Levels = new Dictionary<int, int[]>
        {
            { 1, new[] { 3, 3, Book, 50 } },
            { 2, new[] { 4, 4, 0, 0 } },
        };

        const int Places = 3;

        /// <summary>The formation book, the places' cost.</summary>
        public const int Book = 100180;

        // (card, star) -> {item, its count, coins}: star 1 is the cost to call the card, a higher star its star-up
        static readonly Dictionary<(int, int), int[]> Stars = new Dictionary<(int, int), int[]>
        {
            { (1101, 1), new[] { 200001, 20, 1000 } },
            { (1102, 1), new[] { 200001, 20, 1000 } },
            { (1103, 1), new[] { 200001, 5, 500 } },
            { (1103, 2), new[] { 200001, 10, 300 } },
            { (30106, 1), new[] { 200302, 10, 1000 } },
        };

        // (card, advance) -> its equipment slots (slot i + 1 takes item [i])
        static readonly Dictionary<(int, int), int[]> Equipment = new Dictionary<(int, int), int[]>
        {
            { (1103, 0), new[] { 200101 } },
            { (1103, 1), new[] { 200101 } },
        };

        // bond -> its cards
        static readonly Dictionary<int, int[]> Bonds = new Dictionary<int, int[]>
        {
            { 1, new[] { 1103 } },
            { 2, new[] { 1101, 1103 } },
        };

        public class State
        {
            public List<int> Cards;
            public List<tortador.phalanxSpace> Spaces;
            public int Level = 1;
            public Dictionary<int, int> Star = new Dictionary<int, int>();
            public Dictionary<int, int> Adv = new Dictionary<int, int>();
            public SortedDictionary<int, int> Fetters = new SortedDictionary<int, int>();
            public Dictionary<int, Dictionary<int, int>> Worn = new Dictionary<int, Dictionary<int, int>>();
            public SortedDictionary<int, List<int>> Teams = new SortedDictionary<int, List<int>>();
        }

        /// <summary>The role's state, its cards and empty formation places on first use.</summary>
        public static State Of(Role role)
        {
            State s = role.Feature<State>();
            if (s.Cards == null)
            {
                s.Cards = new List<int>();
                s.Spaces = new List<tortador.phalanxSpace>();
                for (int i = 0; i < Places; i++)
                {
                    s.Spaces.Add(new tortador.phalanxSpace { card = new tortador.CardInfo_one { id = 0 }, level = 1, exp = 0 });
                }
            }
            return s;
        }

        /// <summary>The place to upgrade next: the first of the lowest level below the top, 0 for none.</summary>
        static int LowSpace(State s)
        {
            int low = 0;
            for (int i = 0; i < s.Spaces.Count; i++)
            {
                if (s.Spaces[i].level < Levels[s.Level][1] && (low == 0 || s.Spaces[i].level < s.Spaces[low - 1].level))
                {
                    low = i + 1;
                }
            }
            return low;
        }

        static tortador.CardInfo_one Card(int id)
        {
            return new tortador.CardInfo_one { id = id, adv_level = 0, star_level = id == 0 ? 0 : 1 };
        }

        /// <summary>An owned card as the client reads it: its star and worn equipment.</summary>
        static tortador.CardInfo_one Card(State s, int id)
        {
            tortador.CardInfo_one c = Card(id);
            int star, adv;
            if (s.Star.TryGetValue(id, out star))
            {
                c.star_level = star;
            }
            if (s.Adv.TryGetValue(id, out adv))
            {
                c.adv_level = adv;
            }
            Dictionary<int, int> worn;
            if (s.Worn.TryGetValue(id, out worn))
            {
                foreach (KeyValuePair<int, int> w in worn)
                {
                    c.equips.Add(new tortador.equipinfo { index = w.Key, equip = w.Value });
                }
            }
            return c;
        }

        /// <summary>The role's cards and card teams (cardData_one_Rsp).</summary>
        static tortador.SCCardData_one_Rsp CardData(Role role)
        {
            tortador.SCCardData_one_Rsp rsp = new tortador.SCCardData_one_Rsp();
            if (role != null)
            {
                State s = Of(role);
                lock (s)
                {
                    foreach (int id in s.Cards)
                    {
                        rsp.cards.Add(Card(s, id));
                    }
                    foreach (KeyValuePair<int, List<int>> t in s.Teams)
                    {
                        tortador.CardTeam_one team = new tortador.CardTeam_one { team_id = t.Key };
                        team.members.AddRange(t.Value);
                        rsp.teams.Add(team);
                    }
                }
            }
            return rsp;
        }

        static tortador.SCPhalanxDataRsp Data(Role role)
        {
            tortador.SCPhalanxDataRsp rsp = new tortador.SCPhalanxDataRsp { level = 1, beast = 1 };
            if (role != null)
            {
                State s = Of(role);
                lock (s)
                {
                    rsp.level = s.Level;
                    rsp.spaces.AddRange(s.Spaces);
                    rsp.low_space = LowSpace(s);
                }
            }
            return rsp;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_CWS_INFO, (call, body) => body.cardData_one_Rsp = CardData(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CARD_DATA_ONE, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.cardData_one_Rsp = CardData(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CARD_SUMMON, Summon);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CARD_STAR_UP, StarUp);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CARD_WEAR, Wear);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CARD_ADV, Advance);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER, ChangeTeam);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                body.fetterinfoRsp = new tortador.SCFetterInfoRsp();
                if (call.Role != null)
                {
                    State s = Of(call.Role);
                    lock (s)
                    {
                        foreach (KeyValuePair<int, int> f in s.Fetters)
                        {
                            body.fetterinfoRsp.fetters.Add(new tortador.FetterInfo { id = f.Key, star = f.Value });
                        }
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FETTER_ACTIVE, FetterActive);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.phalanxDataRsp = Data(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.phalanxDataRsp = Data(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SET_CARD, SetCard);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SPACE_UP, SpaceUp);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP, AutoSpaceUp);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_LEVEL_UP, LevelUp);
        }

        /// <summary>
        /// The formation's next level (PHALANX_LEVEL_UP, from the level the request names): every place at the level's
        /// top, the level's cost taken from the bag (short ERRNO_ITEM_LESS); a new empty place at level 1.
        /// </summary>
        static void LevelUp(Call call)
        {
            tortador.CSPhalanxLevelUpReq req = call.Body != null ? call.Body.phalanxLevelUpReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            lock (s)
            {
                int[] level = Levels[s.Level];
                if (req.level != s.Level || !Levels.ContainsKey(s.Level + 1) || LowSpace(s) != 0)
                {
                    Log.Line("phalanx: " + call.Role.Name + " cannot raise the formation from level " + req.level + " (level " + s.Level + ", place " + LowSpace(s) + " to upgrade)");
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int has = BagFeature.Count(call.Role, level[2]);
                    if (has < level[3])
                    {
                        Log.Line("phalanx: " + call.Role.Name + " cannot raise the formation: " + has + " of " + level[2] + ", needs " + level[3]);
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, level[2], -level[3], changed);
                }
                s.Level++;
                s.Spaces.Add(new tortador.phalanxSpace { card = new tortador.CardInfo_one { id = 0 }, level = 1, exp = 0 });
                body.phalanxLevelUpRsp = new tortador.SCPhalanxLevelUpRsp { level = s.Level, low_space = LowSpace(s) };
                Log.Line("phalanx: " + call.Role.Name + " raised the formation to level " + s.Level + ", books " + BagFeature.Count(call.Role, Book));
            }
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }

        /// <summary>Puts each given card in its place; a card not owned, named twice or a place out of range is refused.</summary>
        static void SetCard(Call call)
        {
            tortador.CSPhalanxSetCardReq req = call.Body != null ? call.Body.phalanxSetCardReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.phalanxSetCardRsp = new tortador.SCPhalanxSetCardRsp();
            lock (s)
            {
                List<int> seen = new List<int>();
                foreach (tortador.setCardArgs a in req.sets)
                {
                    if (a.space_id < 1 || a.space_id > s.Spaces.Count || (a.card_id != 0 && (!s.Cards.Contains(a.card_id) || seen.Contains(a.card_id))))
                    {
                        Log.Line("phalanx: " + call.Role.Name + " cannot place card " + a.card_id + " at " + a.space_id);
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        return;
                    }
                    seen.Add(a.card_id);
                }
                foreach (tortador.setCardArgs a in req.sets)
                {
                    s.Spaces[a.space_id - 1].card = Card(s, a.card_id);
                }
                body.phalanxSetCardRsp.spaces.AddRange(s.Spaces);
                Log.Line("phalanx: " + call.Role.Name + " placed " + string.Join(",", s.Spaces.ConvertAll(p => p.card.id)));
            }
            call.Reply(body);
        }

        /// <summary>One upgrade of the place to upgrade next for its level's cost.</summary>
        static void SpaceUp(Call call)
        {
            tortador.CSPhalanxSpaceUpReq req = call.Body != null ? call.Body.phalanxSpaceUpReq : null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPhalanxSpaceUpRsp rsp = Upgrade(call, req, changed);
            if (rsp == null)
            {
                return;
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.phalanxSpaceUpRsp = rsp;
            call.Reply(body);
        }

        /// <summary>
        /// The places raised at once (PHALANX_AUTO_SPACE_UP, the upgrade window's ten): up to ten upgrades, each of the
        /// place to upgrade next, while the books last; each upgrade's result in order. None affordable is refused.
        /// </summary>
        static void AutoSpaceUp(Call call)
        {
            tortador.CSPhalanxSpaceUpReq req = call.Body != null ? call.Body.phalanxSpaceUpReq : null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody { phalanxAutoSpaceUpRsp = new tortador.SCPhalanxAutoSpaceUpRsp() };
            for (int i = 0; i < 10; i++)
            {
                tortador.SCPhalanxSpaceUpRsp rsp = Upgrade(i == 0 ? call : null, req, changed, call.Role);
                if (rsp == null)
                {
                    break;
                }
                body.phalanxAutoSpaceUpRsp.results.Add(rsp);
                req = new tortador.CSPhalanxSpaceUpReq { space_id = rsp.low_space, level = rsp.low_space == 0 ? 0 : Of(call.Role).Spaces[rsp.low_space - 1].level };
            }
            if (body.phalanxAutoSpaceUpRsp.results.Count == 0)
            {
                return;
            }
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }

        /// <summary>
        /// Upgrades the place the request names (it must be low_space at its level) once for its level's cost; null when
        /// refused, told to `call` (when given) as the reply.
        /// </summary>
        static tortador.SCPhalanxSpaceUpRsp Upgrade(Call call, tortador.CSPhalanxSpaceUpReq req, List<tortador.BagItem> changed, Role role = null)
        {
            role = role ?? (call != null ? call.Role : null);
            if (role == null || req == null)
            {
                if (call != null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                }
                return null;
            }
            State s = Of(role);
            tortador.SCPhalanxSpaceUpRsp rsp;
            lock (s)
            {
                int low = LowSpace(s);
                int[] row;
                if (low == 0 || req.space_id != low || req.level != s.Spaces[low - 1].level || !Spaces.TryGetValue(req.level, out row))
                {
                    Log.Line("phalanx: " + role.Name + " cannot upgrade place " + req.space_id + " at level " + req.level);
                    if (call != null)
                    {
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    }
                    return null;
                }
                tortador.phalanxSpace p = s.Spaces[low - 1];
                lock (role.Feature<BagFeature.State>())
                {
                    int has = BagFeature.Count(role, row[0]);
                    if (has < row[1])
                    {
                        Log.Line("phalanx: " + role.Name + " cannot upgrade place " + low + ": " + has + " of " + row[0] + ", needs " + row[1]);
                        if (call != null)
                        {
                            call.Fail(row[0] == BagFeature.Coin ? tortador.CS_ERRNO.ERRNO_GOLD_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        }
                        return null;
                    }
                    BagFeature.Add(role, row[0], -row[1], changed);
                }
                p.exp += row[3];
                if (p.exp >= row[2])
                {
                    p.exp -= row[2];
                    p.level++;
                }
                rsp = new tortador.SCPhalanxSpaceUpRsp { space_id = low, level = p.level, exp = p.exp, low_space = LowSpace(s), beast = 1 };
                Log.Line("phalanx: " + role.Name + " upgraded place " + low + " to level " + p.level + " exp " + p.exp + ", books " + BagFeature.Count(role, Book));
            }
            return rsp;
        }

        /// <summary>Takes a star's cost (item and coins) from the bag; false (nothing taken) when either is short.</summary>
        static bool Pay(Call call, int[] cost, List<tortador.BagItem> changed, string what)
        {
            lock (call.Role.Feature<BagFeature.State>())
            {
                int items = BagFeature.Count(call.Role, cost[0]), coins = BagFeature.Count(call.Role, BagFeature.Coin);
                if (items < cost[1] || coins < cost[2])
                {
                    Log.Line("card: " + call.Role.Name + " cannot " + what + ": " + items + " of " + cost[0] + " (needs " + cost[1] + "), coins " + coins + " (needs " + cost[2] + ")");
                    call.Fail(items < cost[1] ? tortador.CS_ERRNO.ERRNO_ITEM_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                    return false;
                }
                BagFeature.Add(call.Role, cost[0], -cost[1], changed);
                BagFeature.Add(call.Role, BagFeature.Coin, -cost[2], changed);
            }
            return true;
        }

        /// <summary>Calls a card not owned for its star 1 cost.</summary>
        static void Summon(Call call)
        {
            tortador.CSCardSummonReq req = call.Body != null ? call.Body.cardSummon : null;
            int[] cost;
            if (call.Role == null || req == null || !Stars.TryGetValue((req.id, 1), out cost))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            lock (s)
            {
                if (s.Cards.Contains(req.id))
                {
                    Log.Line("card: " + call.Role.Name + " cannot call card " + req.id + ": owned");
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, cost, changed, "call card " + req.id))
                {
                    return;
                }
                s.Cards.Add(req.id);
                s.Star[req.id] = 1;
                body.cardSummonRsp = new tortador.SCCardSummonRsp { card = Card(s, req.id) };
            }
            Log.Line("card: " + call.Role.Name + " called card " + req.id + ", " + BagFeature.Count(call.Role, cost[0]) + " of " + cost[0] + " and coins " + BagFeature.Count(call.Role, BagFeature.Coin) + " left");
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }

        /// <summary>Raises an owned card's star for the next star's cost.</summary>
        static void StarUp(Call call)
        {
            tortador.CSCardStarUpReq req = call.Body != null ? call.Body.cardStarUp : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            int[] cost;
            lock (s)
            {
                int star;
                if (!s.Star.TryGetValue(req.id, out star) || !Stars.TryGetValue((req.id, star + 1), out cost))
                {
                    Log.Line("card: " + call.Role.Name + " cannot star up card " + req.id);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, cost, changed, "star up card " + req.id))
                {
                    return;
                }
                s.Star[req.id] = star + 1;
                body.cardStarUpRsp = new tortador.SCCardStarUpRsp { id = req.id, star_level = star + 1 };
            }
            Log.Line("card: " + call.Role.Name + " raised card " + req.id + " to star " + body.cardStarUpRsp.star_level + ", " + BagFeature.Count(call.Role, cost[0]) + " of " + cost[0] + " and coins " + BagFeature.Count(call.Role, BagFeature.Coin) + " left");
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }

        /// <summary>Wears a bag item in an owned card's slot that names it.</summary>
        static void Wear(Call call)
        {
            tortador.CSCardWearReq req = call.Body != null ? call.Body.cardWear : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                int[] slots;
                int adv;
                s.Adv.TryGetValue(req.id, out adv);
                Dictionary<int, int> worn;
                if (!s.Worn.TryGetValue(req.id, out worn))
                {
                    worn = new Dictionary<int, int>();
                }
                if (!s.Cards.Contains(req.id) || !Equipment.TryGetValue((req.id, adv), out slots) || req.index < 1 || req.index > slots.Length
                    || slots[req.index - 1] != req.eid || worn.ContainsKey(req.index))
                {
                    Log.Line("card: " + call.Role.Name + " cannot wear " + req.eid + " on card " + req.id + " at " + req.index);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    if (BagFeature.Count(call.Role, req.eid) < 1)
                    {
                        Log.Line("card: " + call.Role.Name + " cannot wear " + req.eid + ": none in the bag");
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, req.eid, -1, changed);
                }
                worn[req.index] = req.eid;
                s.Worn[req.id] = worn;
            }
            Log.Line("card: " + call.Role.Name + " wore " + req.eid + " on card " + req.id + " at " + req.index + ", " + BagFeature.Count(call.Role, req.eid) + " left");
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        /// <summary>Keeps the cards a fight type takes (owned, each once, at most three).</summary>
        static void ChangeTeam(Call call)
        {
            tortador.CSCardChangeTeamMember req = call.Body != null ? call.Body.CardChangeTeamMember : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            lock (s)
            {
                List<int> seen = new List<int>();
                foreach (int id in req.cids)
                {
                    if (!s.Cards.Contains(id) || seen.Contains(id) || seen.Count >= Places)
                    {
                        Log.Line("card: " + call.Role.Name + " cannot take card " + id + " in team " + req.tid);
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        return;
                    }
                    seen.Add(id);
                }
                s.Teams[req.tid] = seen;
            }
            Log.Line("card: " + call.Role.Name + " team " + req.tid + ": " + string.Join(",", req.cids));
            call.Reply();
        }

        /// <summary>Activates a bond at a star, or raises it to one, when all its cards are owned at that star.</summary>
        static void FetterActive(Call call)
        {
            tortador.CSFetterActiveReq req = call.Body != null ? call.Body.fetterActiveReq : null;
            int[] cards;
            if (call.Role == null || req == null || req.active_fetter == null || !Bonds.TryGetValue(req.active_fetter.id, out cards))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            int id = req.active_fetter.id, star = req.active_fetter.star;
            State s = Of(call.Role);
            lock (s)
            {
                int now;
                s.Fetters.TryGetValue(id, out now);
                bool refused = star <= now;
                foreach (int c in cards)
                {
                    int have;
                    if (!s.Star.TryGetValue(c, out have) || have < star)
                    {
                        refused = true;
                    }
                }
                if (refused)
                {
                    Log.Line("card: " + call.Role.Name + " cannot activate bond " + id + " at star " + star);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                s.Fetters[id] = star;
            }
            Log.Line("card: " + call.Role.Name + " activated bond " + id + " at star " + star);
            call.Reply();
        }

        /// <summary>Raises an owned card's advance when every slot of its advance is worn; the worn items go.</summary>
        static void Advance(Call call)
        {
            tortador.CSCardAdvReq req = call.Body != null ? call.Body.cardAdv : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            int adv;
            lock (s)
            {
                s.Adv.TryGetValue(req.id, out adv);
                int[] slots;
                Dictionary<int, int> worn;
                s.Worn.TryGetValue(req.id, out worn);
                if (!s.Cards.Contains(req.id) || !Equipment.TryGetValue((req.id, adv), out slots) || !Equipment.ContainsKey((req.id, adv + 1))
                    || worn == null || worn.Count < slots.Length)
                {
                    Log.Line("card: " + call.Role.Name + " cannot advance card " + req.id + " from " + adv);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                adv++;
                s.Adv[req.id] = adv;
                s.Worn.Remove(req.id);
            }
            Log.Line("card: " + call.Role.Name + " advanced card " + req.id + " to " + adv);
            call.Reply();
        }
    }
}
