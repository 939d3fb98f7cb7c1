// Stand-in of the game's servers: the role's cards and its formation (phalanx).
// Cards: the cards a role owns (a new role none) reach the client in the character data (CWS_INFO,
// cardData_one_Rsp) at advance 0, star 1, with no card teams.
// Formation: its part of the player's info at login (INFO, phalanxDataRsp): the formation's level (1), its places
// (three, each with its level, experience and card; card 0 is an empty place), the place to upgrade next
// (low_space: the first of the lowest level, 0 when all are at the top level) and the soul tier (beast, 1).
// Placing cards (PHALANX_SET_CARD) puts each given card (owned, at most once; 0 empties) in its place and replies
// all the places. Upgrading a place (PHALANX_SPACE_UP) must name low_space at its level; it takes the place
// level's cost from the bag (coins short ERRNO_GOLD_LESS, pushed as BAG_CHANGE before the reply) and adds the
// soul tier's experience; the level's need filled raises the place's level. The catalogue is the server's copy of
// tools/start-tables/rows/ResPhalanxSpaceList.growth.json (level -> cost item, its count, experience needed and
// given).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class CardFeature : IFeature
    {
        // place level -> {cost item, its count, experience needed, experience given}; the last level has no row
        static readonly Dictionary<int, int[]> Spaces = new Dictionary<int, int[]>
        {
            { 1, new[] { BagFeature.Coin, 300, 100, 50 } },
            { 2, new[] { BagFeature.Coin, 300, 100, 50 } },
        };

        const int TopLevel = 3, Places = 3;

        public class State
        {
            public List<int> Cards;
            public List<tortador.phalanxSpace> Spaces;
        }

        /// <summary>The role's state, its cards and empty formation places on first use.</summary>
        static State Of(Role role)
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
                if (s.Spaces[i].level < TopLevel && (low == 0 || s.Spaces[i].level < s.Spaces[low - 1].level))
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

        static tortador.SCPhalanxDataRsp Data(Role role)
        {
            tortador.SCPhalanxDataRsp rsp = new tortador.SCPhalanxDataRsp { level = 1, beast = 1 };
            if (role != null)
            {
                State s = Of(role);
                lock (s)
                {
                    rsp.spaces.AddRange(s.Spaces);
                    rsp.low_space = LowSpace(s);
                }
            }
            return rsp;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_CWS_INFO, (call, body) =>
            {
                body.cardData_one_Rsp = new tortador.SCCardData_one_Rsp();
                if (call.Role != null)
                {
                    State s = Of(call.Role);
                    lock (s)
                    {
                        foreach (int id in s.Cards)
                        {
                            body.cardData_one_Rsp.cards.Add(Card(id));
                        }
                    }
                }
            });
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.phalanxDataRsp = Data(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.phalanxDataRsp = Data(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SET_CARD, SetCard);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SPACE_UP, SpaceUp);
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
                    s.Spaces[a.space_id - 1].card = Card(a.card_id);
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
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPhalanxSpaceUpRsp rsp;
            lock (s)
            {
                int low = LowSpace(s);
                int[] row;
                if (low == 0 || req.space_id != low || req.level != s.Spaces[low - 1].level || !Spaces.TryGetValue(req.level, out row))
                {
                    Log.Line("phalanx: " + call.Role.Name + " cannot upgrade place " + req.space_id + " at level " + req.level);
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                tortador.phalanxSpace p = s.Spaces[low - 1];
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int has = BagFeature.Count(call.Role, row[0]);
                    if (has < row[1])
                    {
                        Log.Line("phalanx: " + call.Role.Name + " cannot upgrade place " + low + ": " + has + " of " + row[0] + ", needs " + row[1]);
                        call.Fail(row[0] == BagFeature.Coin ? tortador.CS_ERRNO.ERRNO_GOLD_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, row[0], -row[1], changed);
                }
                p.exp += row[3];
                if (p.exp >= row[2])
                {
                    p.exp -= row[2];
                    p.level++;
                }
                rsp = new tortador.SCPhalanxSpaceUpRsp { space_id = low, level = p.level, exp = p.exp, low_space = LowSpace(s), beast = 1 };
                Log.Line("phalanx: " + call.Role.Name + " upgraded place " + low + " to level " + p.level + " exp " + p.exp + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.phalanxSpaceUpRsp = rsp;
            call.Reply(body);
        }
    }
}
