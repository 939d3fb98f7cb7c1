// Stand-in of the game's servers: the logic server's fishing. Each role has the day's bait (10 a day), its rods
// (the bamboo rod, 1) and the day's target (catch 3 Carps for the reward of bonus 1); FISH_DATA gives them. A round
// (FISH_START) takes a bait, refused with none left (ERRNO_TIMES_LIMIT); its end (FISH_FINISH, with the good and
// perfect strikes) lands a Carp: its coins with 10 % more a good strike and 20 % more a perfect one (and 5 % a rod
// step), times the running activities' multiple of fishing (Lua.cs, "Fishing Days"), pushed as BAG_CHANGE before
// the reply, and FISH_DATA pushed with the target's count; with the target met, FISH_GET_REWARD takes its reward
// once. The quick sweep (FISH_SWEEP) lands a Carp for each bait left at once, for 2 diamonds a bait (refused with
// ERRNO_DIAMOND_LESS when the diamonds are short, with no bait left ERRNO_TIMES_LIMIT). Bait is bought ten at a time
// (FISH_BUY_BAIT) for the diamonds of ResBuytimesList sys 9 (num 1 below 20 bait of the day, else num 2;
// ResBuytimesList.social48.json), up to 30 bait a day; the silver and gold rods (FISH_BUY_FISH_ROD, 2 and 3) cost
// FishWindow's 98 and 888 diamonds; a target refresh (FISH_REFRESH_TARGET, 10 diamonds, FishWindow) raises the day's
// target to the next bonus row (ResFishbonusList.social48.json), refused at the last. Each is refused short of
// diamonds (ERRNO_DIAMOND_LESS). The catalogue is the server's copy of the client's rows ResFishTaskList.activity.json,
// ResFishbonusList.activity.json and ResConstantList.activity.json (240014, 240015) and ResConstantList.activity3.json (240017).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class FishFeature : IFeature
    {
        const int BaitADay = 10;
        const int Carp = 10001;
        const int CarpCoins = 100;
        const int TargetNum = 3;
        const int TargetBonus = 1;
        // The diamonds a bait left costs to sweep (240017).
        const int SweepCost = 2;
        // The running activities' multiple of fishing's rewards (their multiple_type 8, FishWindow.InitTips).
        const int FishMultipleType = 8;
        // The target's reward: {item id, count}.
        static readonly int[][] TargetReward = { new[] { BagFeature.Coin, 500 }, new[] { 200211, 1 } };
        // The raised target's reward (bonus 2).
        static readonly int[][] TargetReward2 = { new[] { BagFeature.Coin, 1000 }, new[] { 200211, 2 } };
        const int BaitBuy = 10, BaitDayLimit = 30, BaitPrice1 = 20, BaitPrice2 = 40, RefreshCost = 10;
        static readonly int[] RodCost = { 0, 0, 98, 888 };

        public class State
        {
            public int Day = -1;
            public int Bait;
            public int Caught;
            public bool RewardTaken;
            public bool InRound;
            public int Rod = 1;
            public List<int> Rods = new List<int> { 1 };
            public int Bought;
            public int Bonus = TargetBonus;

            /// <summary>Starts the day over (bait, target) on a new day.</summary>
            public void Today()
            {
                if (Day != World.Today())
                {
                    Day = World.Today();
                    Bait = BaitADay;
                    Caught = 0;
                    RewardTaken = false;
                    Bought = 0;
                    Bonus = TargetBonus;
                }
            }
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.fishDataRsp = Data(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_START, Start);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_FINISH, Finish);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_GET_REWARD, TakeReward);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_SWEEP, Sweep);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_BUY_BAIT, BuyBait);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_BUY_FISH_ROD, BuyRod);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_REFRESH_TARGET, Refresh);
        }

        static tortador.SCFishDataRsp Data(Role role)
        {
            State s = role.Feature<State>();
            tortador.SCFishDataRsp rsp = new tortador.SCFishDataRsp();
            lock (s)
            {
                s.Today();
                rsp.target = new tortador.FishTarget { ID = Carp, rewardID = s.Bonus, num = TargetNum, status = 0 };
                rsp.surplus_times = s.Bait;
                rsp.curr_rod = s.Rod;
                rsp.rodIDs.AddRange(s.Rods);
                rsp.items.Add(new tortador.CSItem { id = Carp, num = Math.Min(s.Caught, TargetNum) });
                if (s.Caught >= TargetNum && !s.RewardTaken)
                {
                    foreach (int[] item in s.Bonus == TargetBonus ? TargetReward : TargetReward2)
                    {
                        rsp.rewardItems.Add(new tortador.CSItem { id = item[0], num = item[1] });
                    }
                }
            }
            return rsp;
        }

        static void Start(Call call)
        {
            State s = call.Role.Feature<State>();
            lock (s)
            {
                s.Today();
                if (s.Bait <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                s.Bait--;
                s.InRound = true;
                Log.Line("fish: " + call.Role.Name + " casts, " + s.Bait + " bait left");
            }
            call.Reply();
        }

        static void Finish(Call call)
        {
            tortador.CSFishFinishReq req = call.Body != null ? call.Body.fishFinishReq : null;
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int coins;
            lock (s)
            {
                if (req == null || !s.InRound)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                s.InRound = false;
                s.Caught++;
                coins = (int)(CarpCoins * (1 + 0.2 * req.perfect + 0.1 * req.pretty + 0.05 * (s.Rod - 1)) * LuaFeature.MultipleOf(FishMultipleType));
                BagFeature.Add(call.Role, BagFeature.Coin, coins, changed);
                Log.Line("fish: " + call.Role.Name + " lands a Carp (" + req.pretty + " good, " + req.perfect + " perfect) for " + coins + " coins, " + s.Caught + " caught today");
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody data = new tortador.SCPackageBody();
            data.fishDataRsp = Data(call.Role);
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_FISH_DATA, data);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.fishFinishRsp = new tortador.SCFishFinishRsp { fishID = Carp };
            call.Reply(body);
        }

        static void Sweep(Call call)
        {
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCFishSweepRsp rsp = new tortador.SCFishSweepRsp();
            int coins;
            lock (s)
            {
                s.Today();
                int baits = s.Bait;
                if (baits <= 0 || s.InRound)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < baits * SweepCost)
                {
                    Log.Line("fish: " + call.Role.Name + " cannot pay " + baits * SweepCost + " diamonds to sweep");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                s.Bait = 0;
                s.Caught += baits;
                coins = (int)(baits * CarpCoins * (1 + 0.05 * (s.Rod - 1)) * LuaFeature.MultipleOf(FishMultipleType));
                BagFeature.Add(call.Role, BagFeature.Diamond, -baits * SweepCost, changed);
                BagFeature.Add(call.Role, BagFeature.Coin, coins, changed);
                for (int i = 0; i < baits; i++)
                {
                    rsp.fishIDs.Add(Carp);
                }
                Log.Line("fish: " + call.Role.Name + " sweeps " + baits + " bait for " + baits * SweepCost + " diamonds, " + coins + " coins");
            }
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.fishSweepRsp = rsp;
            call.Reply(body);
        }

        static void TakeReward(Call call)
        {
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                s.Today();
                if (s.Caught < TargetNum || s.RewardTaken)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_CMD_REPEAT);
                    return;
                }
                s.RewardTaken = true;
                foreach (int[] item in s.Bonus == TargetBonus ? TargetReward : TargetReward2)
                {
                    BagFeature.Add(call.Role, item[0], item[1], changed);
                }
            }
            Log.Line("fish: " + call.Role.Name + " takes the target's reward");
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.fishGetrewardRsp = new tortador.SCFishGetrewardRsp { rewardID = s.Bonus };
            call.Reply(body);
        }

        /// <summary>Takes the diamonds, or refuses (false) when the role has too few. Called under the state's lock.</summary>
        static bool Pay(Call call, int diamonds, List<tortador.BagItem> changed)
        {
            if (BagFeature.Count(call.Role, BagFeature.Diamond) < diamonds)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return false;
            }
            BagFeature.Add(call.Role, BagFeature.Diamond, -diamonds, changed);
            return true;
        }

        static void BuyBait(Call call)
        {
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                s.Today();
                if (BaitADay + s.Bought + BaitBuy > BaitDayLimit)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                int price = BaitADay + s.Bought < 20 ? BaitPrice1 : BaitPrice2;
                if (!Pay(call, price, changed))
                {
                    return;
                }
                s.Bought += BaitBuy;
                s.Bait += BaitBuy;
                Log.Line("fish: " + call.Role.Name + " buys " + BaitBuy + " bait for " + price + " diamonds");
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void BuyRod(Call call)
        {
            tortador.CSFishBuyfishrodReq req = call.Body != null ? call.Body.fishBuyfishrodReq : null;
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (req == null || req.rodID < 2 || req.rodID >= RodCost.Length || s.Rods.Contains(req.rodID))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, RodCost[req.rodID], changed))
                {
                    return;
                }
                s.Rods.Add(req.rodID);
                s.Rod = req.rodID;
                Log.Line("fish: " + call.Role.Name + " buys rod " + req.rodID + " for " + RodCost[req.rodID] + " diamonds");
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void Refresh(Call call)
        {
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCFishRefreshtarget rsp = new tortador.SCFishRefreshtarget();
            lock (s)
            {
                s.Today();
                if (s.Bonus != TargetBonus || s.RewardTaken)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                if (!Pay(call, RefreshCost, changed))
                {
                    return;
                }
                s.Bonus = TargetBonus + 1;
                rsp.target = new tortador.FishTarget { ID = Carp, rewardID = s.Bonus, num = TargetNum, status = 0 };
                rsp.status = 1;
                Log.Line("fish: " + call.Role.Name + " raises the day's target to bonus " + s.Bonus + " for " + RefreshCost + " diamonds");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { fishRefreshtargetRsp = rsp });
        }
    }
}
