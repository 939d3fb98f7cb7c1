// Stand-in of the game's servers: teams (TeamSys). It keeps the zone's teams (id, leader, purpose, auto-join,
// members in joining order, at most TeamSize) and answers: the team's details (TEAM_DETAILINFO), the team
// actions (TEAM_MANAGE: create, invite a role or apply to a team, agree to an invite or an application, leave
// or kick, hand over the lead, auto-join, purpose), the roles online in the zone (NEAR_ROLE) and the zone's
// teams (TEAM_SAMPLEINFO). A new team's details are pushed to its leader (TEAM_DETAILINFO_PUSH); an invite is
// pushed to the invited role, an application to the leader (TEAM_AREA_INVITE); a joiner gets the team's
// details and the other members the joiner (JOIN_TEAM); a leaver's team mates get LEAVE_TEAM with the new
// leader, and a new leader is pushed to the team (UPDATE_TEAM). Creating with a team, inviting without one
// or into a full team, inviting a role that is offline or has a team, and joining a team that is full or gone
// are refused. A role without a team asking to be matched (TEAM_AUTO_MATCHING, for a team map or any) joins the
// first team of the zone with that purpose, a place left and auto-join on, as an agreed invite joins; with none
// it is answered and asks again (the client repeats it); a role with a team is refused.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class TeamFeature : IFeature
    {
        /// <summary>Members of a team at most (ResConstantList 501701, TeamSys.TeammateNum).</summary>
        public const int TeamSize = 4;

        public class Team
        {
            public int Tid;
            public int Sid;
            public long Leader;
            public int Purpose;
            public int AutoJoin = 1;
            public List<Role> Members = new List<Role>();
        }

        class State
        {
            public int Tid;
        }

        static readonly Dictionary<int, Team> s_teams = new Dictionary<int, Team>();
        static int s_nextTid = 1;

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_DETAILINFO, Detail);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, Manage);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_NEAR_ROLE, NearRoles);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_SAMPLEINFO, Samples);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_AUTO_MATCHING, Match);
            // The main city's team panel sits in its task panel, shown once the player's tasks are known: a
            // role of whose tasks nothing else told gets none (the tasks' own part, where present, sets them).
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                if (body.taskInfo == null)
                {
                    body.taskInfo = new tortador.SCTaskInfoRsp();
                }
            });
        }

        /// <summary>The role's team, or null.</summary>
        public static Team TeamOf(Role r)
        {
            lock (s_teams)
            {
                Team t;
                s_teams.TryGetValue(r.Feature<State>().Tid, out t);
                return t;
            }
        }

        static tortador.TeamMember Member(World world, Role r)
        {
            return new tortador.TeamMember
            {
                rid = r.Rid, name = r.Name, level = r.Level, zid = r.Sid, avatar = r.Model,
                online = world.OnlineConn(r) != null ? 0 : 1,
            };
        }

        static tortador.TeamArea Area(World world, Team t)
        {
            tortador.TeamArea a = new tortador.TeamArea
            {
                tid = t.Tid, leader = t.Leader, purpose = t.Purpose, auto_join = t.AutoJoin,
                country = t.Members[0].Country, declaration = "",
            };
            foreach (Role m in t.Members)
            {
                a.teamMembers.Add(Member(world, m));
            }
            return a;
        }

        static tortador.SCPackageBody DetailBody(World world, Team t)
        {
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.teamDetailInfoPush = new tortador.SCTeamDetailInfoPush();
            body.teamDetailInfoPush.teamAreas = t != null ? Area(world, t) : null;
            return body;
        }

        static void PushTo(World world, IEnumerable<Role> roles, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            foreach (Role r in roles)
            {
                world.PushTo(r, cmd, body);
            }
        }

        static void Detail(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            lock (s_teams)
            {
                call.Reply(DetailBody(call.World, TeamOf(call.Role)));
            }
        }

        static void Manage(Call call)
        {
            tortador.CSTeamManageReq req = call.Body != null ? call.Body.teamManageReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_teams)
            {
                switch ((CS_TEAM_ACTION_ID)req.action)
                {
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_CREATE_TEAM:
                        Create(call, req);
                        break;
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_INVITE:
                        Invite(call, req);
                        break;
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_AGREE_INVITE:
                        Agree(call, req);
                        break;
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_LEAVE:
                        Leave(call, req);
                        break;
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_CHANGE_LEADER:
                        ChangeLeader(call, req);
                        break;
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_SET_AUTO:
                    case CS_TEAM_ACTION_ID.CS_ACTION_ID_SET_PURPOSE:
                        Team t = TeamOf(call.Role);
                        if (t == null || t.Leader != call.Role.Rid)
                        {
                            call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                            return;
                        }
                        if (req.action == (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_SET_AUTO)
                        {
                            t.AutoJoin = req.auto_join;
                        }
                        else
                        {
                            t.Purpose = req.purpose;
                        }
                        call.Reply();
                        break;
                    default:
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        break;
                }
            }
        }

        static void Create(Call call, tortador.CSTeamManageReq req)
        {
            if (TeamOf(call.Role) != null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM);
                return;
            }
            Team t = new Team { Tid = s_nextTid++, Sid = call.Role.Sid, Leader = call.Role.Rid, Purpose = req.purpose };
            t.Members.Add(call.Role);
            s_teams.Add(t.Tid, t);
            call.Role.Feature<State>().Tid = t.Tid;
            call.Reply();
            Log.Line("team: " + call.Role.Name + " made team " + t.Tid);
            call.Push(tortador.CS_CMD.SC_LOGIC_CMD_TEAM_DETAILINFO_PUSH, DetailBody(call.World, t));
        }

        /// <summary>
        /// An invite of a role to the sender's team (target_id), or the sender's application to a team (tid):
        /// pushed to the invited role, or to the team's leader, as TEAM_AREA_INVITE naming the team and the one
        /// who asks.
        /// </summary>
        static void Invite(Call call, tortador.CSTeamManageReq req)
        {
            Team t;
            Role to;
            if (req.tid > 0)
            {
                if (TeamOf(call.Role) != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM);
                    return;
                }
                if (!s_teams.TryGetValue(req.tid, out t))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                    return;
                }
                to = t.Members.Find(m => m.Rid == t.Leader);
            }
            else
            {
                t = TeamOf(call.Role);
                if (t == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                    return;
                }
                to = call.World.RoleOf(call.Role.Sid, req.target_id);
                if (to == null || call.World.OnlineConn(to) == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
                if (TeamOf(to) != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_ALLOW_JOIN);
                    return;
                }
            }
            if (t.Members.Count >= TeamSize)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_TEAM_FULL);
                return;
            }
            call.Reply();
            Log.Line("team: " + call.Role.Name + (req.tid > 0 ? " applies to team " : " invites " + to.Name + " to team ") + t.Tid);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.teamAreaInvite = new tortador.SCTeamAreaInvite
            {
                tid = t.Tid, zid = call.Role.Sid, rid = call.Role.Rid, name = call.Role.Name, level = call.Role.Level,
            };
            PushTo(call.World, new[] { to }, tortador.CS_CMD.SC_LOGIC_CMD_TEAM_AREA_INVITE, body);
        }

        /// <summary>
        /// An invite agreed by the invited role (target_id is the sender), or an application agreed by the
        /// team's leader (target_id is the applicant): the joiner gets the team's details, the others the joiner.
        /// </summary>
        static void Agree(Call call, tortador.CSTeamManageReq req)
        {
            Team t;
            if (!s_teams.TryGetValue(req.tid, out t))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                return;
            }
            Role joiner;
            if (req.target_id == call.Role.Rid)
            {
                joiner = call.Role;
            }
            else if (t.Leader == call.Role.Rid)
            {
                joiner = call.World.RoleOf(call.Role.Sid, req.target_id);
                if (joiner == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
            }
            else
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                return;
            }
            if (TeamOf(joiner) != null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM);
                return;
            }
            if (t.Members.Count >= TeamSize)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_TEAM_FULL);
                return;
            }
            call.Reply();
            Join(call, t, joiner);
        }

        /// <summary>The joiner into the team: it gets the team's details, the others the joiner.</summary>
        static void Join(Call call, Team t, Role joiner)
        {
            List<Role> others = new List<Role>(t.Members);
            t.Members.Add(joiner);
            joiner.Feature<State>().Tid = t.Tid;
            Log.Line("team: " + joiner.Name + " joined team " + t.Tid + " (" + t.Members.Count + " members)");
            PushTo(call.World, new[] { joiner }, tortador.CS_CMD.SC_LOGIC_CMD_TEAM_DETAILINFO_PUSH, DetailBody(call.World, t));
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.joinTeamArea = new tortador.SCJoinTeamArea { tid = t.Tid };
            body.joinTeamArea.teamMembers.Add(Member(call.World, joiner));
            PushTo(call.World, others, tortador.CS_CMD.SC_LOGIC_CMD_JOIN_TEAM, body);
        }

        /// <summary>
        /// The sender leaves, or the leader removes a member: the rest get LEAVE_TEAM with the leader after it
        /// (the first one left when the leader went), a removed member too; an emptied team is gone.
        /// </summary>
        static void Leave(Call call, tortador.CSTeamManageReq req)
        {
            Team t = TeamOf(call.Role);
            if (t == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                return;
            }
            Role gone = t.Members.Find(m => m.Rid == req.target_id);
            if (gone == null || (gone != call.Role && t.Leader != call.Role.Rid))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            t.Members.Remove(gone);
            gone.Feature<State>().Tid = 0;
            if (t.Members.Count == 0)
            {
                s_teams.Remove(t.Tid);
            }
            else if (t.Leader == gone.Rid)
            {
                t.Leader = t.Members[0].Rid;
            }
            call.Reply();
            Log.Line("team: " + gone.Name + " left team " + t.Tid + " (" + t.Members.Count + " members)");
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.leaveTeamArea = new tortador.SCLeaveTeamArea { tid = t.Tid, new_leader = t.Leader };
            body.leaveTeamArea.rid.Add(gone.Rid);
            List<Role> to = new List<Role>(t.Members);
            if (gone != call.Role)
            {
                to.Add(gone);
            }
            PushTo(call.World, to, tortador.CS_CMD.SC_LOGIC_CMD_LEAVE_TEAM, body);
        }

        static void ChangeLeader(Call call, tortador.CSTeamManageReq req)
        {
            Team t = TeamOf(call.Role);
            if (t == null || t.Leader != call.Role.Rid || t.Members.Find(m => m.Rid == req.target_id) == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            t.Leader = req.target_id;
            call.Reply();
            Log.Line("team: " + call.Role.Name + " makes " + t.Members.Find(m => m.Rid == req.target_id).Name + " the leader of team " + t.Tid);
            PushTo(call.World, t.Members.FindAll(m => m != call.Role), tortador.CS_CMD.SC_LOGIC_CMD_UPDATE_TEAM, DetailBody(call.World, t));
        }

        static void Match(Call call)
        {
            int purpose = call.Body != null && call.Body.teamAutoMatchingReq != null ? call.Body.teamAutoMatchingReq.purpose : 0;
            lock (s_teams)
            {
                if (TeamOf(call.Role) != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM);
                    return;
                }
                call.Reply();
                foreach (Team t in s_teams.Values)
                {
                    if (t.Sid == call.Role.Sid && (purpose == 0 || t.Purpose == purpose) && t.AutoJoin == 1 && t.Members.Count < TeamSize)
                    {
                        Log.Line("team: " + call.Role.Name + " matched team " + t.Tid);
                        Join(call, t, call.Role);
                        return;
                    }
                }
                Log.Line("team: " + call.Role.Name + " waits for a team (purpose " + purpose + ")");
            }
        }

        /// <summary>The zone's online roles with their teams (the client drops itself from the list).</summary>
        static void NearRoles(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCNearRoleInfoPush rsp = new tortador.SCNearRoleInfoPush();
            lock (s_teams)
            {
                foreach (Role r in call.World.RolesOf(call.Role.Sid))
                {
                    if (call.World.OnlineConn(r) == null)
                    {
                        continue;
                    }
                    Team t = TeamOf(r);
                    Role leader = t != null ? t.Members.Find(m => m.Rid == t.Leader) : null;
                    rsp.nearRoles.Add(new tortador.NearRole
                    {
                        rid = r.Rid, name = r.Name, level = r.Level, avatar = r.Model,
                        tid = t != null ? t.Tid : 0, tname = leader != null ? leader.Name : "",
                    });
                }
            }
            call.Reply(new tortador.SCPackageBody { nearRoleInfoPush = rsp });
        }

        /// <summary>The zone's teams, all or those of one purpose (a team map).</summary>
        static void Samples(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            int purpose = call.Body != null && call.Body.teamSampleInfo != null ? call.Body.teamSampleInfo.purpose : 0;
            tortador.SCTeamSampleInfoPush rsp = new tortador.SCTeamSampleInfoPush();
            lock (s_teams)
            {
                foreach (Team t in s_teams.Values)
                {
                    if (t.Sid != call.Role.Sid || (purpose != 0 && t.Purpose != purpose))
                    {
                        continue;
                    }
                    Role leader = t.Members.Find(m => m.Rid == t.Leader);
                    rsp.teamSamples.Add(new tortador.TeamSample
                    {
                        tid = t.Tid, zid = t.Sid, name = leader != null ? leader.Name : "", purpose = t.Purpose, tnum = t.Members.Count,
                    });
                }
            }
            call.Reply(new tortador.SCPackageBody { teamSampleInfoPush = rsp });
        }
    }
}
