// Stand-in of the game's servers: the role's mounts. A new role owns the Swift Horse (2001) for 7 days, not yet
// activated. Its part of the player's info at login (INFO) is the mount message (mountGetPush): each owned mount
// with its days owned (timeown, seconds), the seconds left to activate (active_timeown) and its end (timeout,
// unix seconds; 0 before activation), the favourites and the mount ridden (0 none).
// MOUNT_UP_DOWN's actions: 5 activates an owned mount (its time starts now), 3 and 4 add it to the favourites and
// take it out (an active mount only; the last favourite stays), 1 rides an active mount and 2 gets off. Anything
// else is refused (COMMON_ERROR).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class MountFeature : IFeature
    {
        const int Horse = 2001, HorseSeconds = 7 * 86400;

        public class State
        {
            public List<tortador.Mount> Mounts;
            public List<int> Loves = new List<int>();
            public int Riding;
        }

        static State Of(Role role)
        {
            State s = role.Feature<State>();
            if (s.Mounts == null)
            {
                s.Mounts = new List<tortador.Mount>
                {
                    new tortador.Mount { mount_id = Horse, timeown = HorseSeconds, active_timeown = HorseSeconds, timeout = 0 },
                };
            }
            return s;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                body.mountGetPush = new tortador.SCMountGetPUsh();
                if (call.Role != null)
                {
                    State s = Of(call.Role);
                    lock (s)
                    {
                        body.mountGetPush.mounts.AddRange(s.Mounts);
                        body.mountGetPush.love_mounts_id.AddRange(s.Loves);
                        body.mountGetPush.mount_id = s.Riding;
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MOUNT_UP_DOWN, UpDown);
        }

        static void UpDown(Call call)
        {
            tortador.CSMountUpDownReq req = call.Body != null ? call.Body.mountUpDownReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = Of(call.Role);
            int now = (int)World.Now().ToUnixTimeSeconds();
            string refused = null;
            lock (s)
            {
                tortador.Mount m = s.Mounts.Find(x => x.mount_id == req.mount_id);
                bool active = m != null && (m.timeout == -1 || m.timeout > now);
                switch (req.action)
                {
                    case 5:
                        if (m == null || m.active_timeown == 0)
                        {
                            refused = "nothing to activate";
                            break;
                        }
                        m.timeout = now + m.active_timeown;
                        m.active_timeown = 0;
                        break;
                    case 3:
                        if (!active || s.Loves.Contains(req.mount_id))
                        {
                            refused = "not active or a favourite already";
                            break;
                        }
                        s.Loves.Add(req.mount_id);
                        break;
                    case 4:
                        if (!s.Loves.Contains(req.mount_id) || s.Loves.Count <= 1)
                        {
                            refused = "not a favourite or the last one";
                            break;
                        }
                        s.Loves.Remove(req.mount_id);
                        break;
                    case 1:
                        if (!active)
                        {
                            refused = "not active";
                            break;
                        }
                        s.Riding = req.mount_id;
                        break;
                    case 2:
                        s.Riding = 0;
                        break;
                    default:
                        refused = "no such action";
                        break;
                }
            }
            if (refused != null)
            {
                Log.Line("mount: " + call.Role.Name + " cannot " + req.action + " mount " + req.mount_id + ": " + refused);
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("mount: " + call.Role.Name + " did " + req.action + " on mount " + req.mount_id + ", favourites " + string.Join(",", s.Loves));
            call.Reply();
        }
    }
}
