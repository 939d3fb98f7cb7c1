// Stand-in of the game's servers: entering the main city. A view for each scene (ENTER_VIEW's screen: the
// roles already there, each of them told of the newcomer by ENTER_NOTIFY; MOVE: where a role stands, sent on
// to the others of its scene; LEAVE_VIEW, sent once the next scene has answered: the scene left before it), the player's
// info (INFO: the role's country, and each system's part; a feature adds its part with
// Dispatcher.AddTo), the client's saved values (CLIENT_STORE_GET/SET), and, until a feature answers
// them itself (Dispatcher.On), the other requests MainCityState/SceneBaseState send on entry: the
// character (CWS_INFO), charge info, yesterday's tasks, skills, fish data and the pulls of the
// features this stand-in keeps nothing of yet, each answered as for a role that has none of it.
using System.Collections.Generic;

namespace GameServer
{
    public class CityFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, EnterView);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, Move);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, LeaveView);
            // The buffs the role shows to others in the city: nothing else here reads them.
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VIEW_BUFF, call => call.Reply());
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_CWS_INFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.cardData_one_Rsp = new tortador.SCCardData_one_Rsp();
                body.shipin_Info = new tortador.SCShiPinInfoRsp();
                body.SkillDataRsp = new tortador.SCSkillDataRsp();
                body.skillnewRsp = new tortador.SCSkillNewRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_INFO, Info);
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.DiamondUIinfoRsp = new tortador.SCDiamondUIinfoRsp();
                call.Reply(body);
            });
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_TASK_YES_FIN_TIMES, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.yesTaskFinishedTimes = new tortador.SCTaskFinishedTimes();
                call.Reply(body);
            });
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_SYN, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.SkillDataRsp = new tortador.SCSkillDataRsp();
                body.skillnewRsp = new tortador.SCSkillNewRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.clientstoreGetRsp = ClientStore(call.Role, call.Body.clientstoreGetReq.type);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, call =>
            {
                lock (call.Role.Store)
                {
                    call.Role.Store[call.Body.clientstoreSetReq.type] = call.Body.clientstoreSetReq.value ?? "";
                }
            });
            // Pulls of features this stand-in keeps nothing of yet (daily activity, country war,
            // escort, questionnaire, team, country voice): a role with none of it.
            foreach (tortador.CS_CMD cmd in new[]
            {
                tortador.CS_CMD.CS_LOGIC_CMD_DAY_ACTIVE_INFO, tortador.CS_CMD.CS_LOGIC_CMD_CWAR_INFO,
                tortador.CS_CMD.CS_LOGIC_CMD_CWAR_HISTORY, tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_INFO,
                tortador.CS_CMD.CS_LOGIC_CMD_QUESTIONNAIRE_GET_URL_INFO, tortador.CS_CMD.CS_LOGIC_CMD_TEAM_DETAILINFO,
                tortador.CS_CMD.CS_LOGIC_CMD_VOICE_SHOW_COMMANDER_LIST,
            })
            {
                d.Fallback(cmd, call => call.Reply());
            }
            // The arena's and charm's top three (their statues in the city): none yet.
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_TOPTHREE_INFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.arenaTopthreeInfoRsp = new tortador.SCArenaTopthreeInfoRsp();
                call.Reply(body);
            });
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_FISH_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.fishDataRsp = new tortador.SCFishDataRsp();
                call.Reply(body);
            });
        }

        /// <summary>
        /// The player's info that the systems take on entry: the role's country and, for what this
        /// stand-in keeps nothing of yet, each system's message with nothing in it.
        /// </summary>
        static void Info(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.countryInfo = new tortador.SCCountryInfo();
            body.countryInfo.country = call.Role.Country;
            body.drawInfo = new tortador.SCDrawInfoRsp();
            body.casketInfo = new tortador.SCCasketInfoRsp();
            body.pworldDataRsp = new tortador.SCPworldDataRsp();
            body.pworldDataRsp.power = new tortador.Power();
            body.MailInfoRsp = new tortador.SCMailInfoRsp();
            body.avatarGetRsp = new tortador.SCAvatarGetRsp();
            body.noticeInfo = new tortador.SCNoticeInfo();
            body.friendsInfo = new tortador.SCFriendsInfo();
            body.fetterinfoRsp = new tortador.SCFetterInfoRsp();
            body.ShopInfoRsp = new tortador.SCShopInfoRsp();
            body.worldbossInfoRsp = new tortador.SCWorldBossInfoRsp();
            body.sysForbidRsp = new tortador.SCSysForbidRsp();
            body.activityGetCDtimeRsp = new tortador.SCActivityGetCDtimeRsp();
            // The role's worn equipment: none yet (EquipSys then fills every slot empty).
            body.equipInfoRsp = new tortador.SCEquipInfoRsp();
            body.clientstoreGetRsp = ClientStore(call.Role, 2);
            call.Reply(body);
        }

        /// <summary>The client's saved value of a type, "" when it has saved none.</summary>
        public static tortador.SCClientStoreGetRsp ClientStore(Role role, int type)
        {
            tortador.SCClientStoreGetRsp rsp = new tortador.SCClientStoreGetRsp();
            lock (role.Store)
            {
                string value;
                rsp.value = role.Store.TryGetValue(type, out value) ? value : "";
            }
            return rsp;
        }

        /// <summary>
        /// The roles now in each scene's view, by the screen the client enters (the main city 4, a guild's territory
        /// its guild info's territoryId, which Guild.cs leaves 0, a guild war room its index) and rid (entered, not
        /// left); a role stays in a view it left without LEAVE_VIEW. The scene a role entered last is the one it is in.
        /// </summary>
        static readonly Dictionary<long, Dictionary<long, Role>> s_views = new Dictionary<long, Dictionary<long, Role>>();
        static readonly Dictionary<long, long> s_sceneOf = new Dictionary<long, long>();
        // rid -> the scene it was in when it entered another: the client leaves it (LEAVE_VIEW) once the new
        // scene's view has answered (SceneManager.ReqEnterSceneSuc raises SelfLeaveScene then).
        static readonly Dictionary<long, long> s_leaving = new Dictionary<long, long>();

        /// <summary>The connections of the other roles of the role's zone in the view of the scene the role is in.</summary>
        internal static List<Conn> Others(World world, Role role)
        {
            long screen;
            lock (s_views)
            {
                if (!s_sceneOf.TryGetValue(role.Rid, out screen))
                {
                    return new List<Conn>();
                }
            }
            return Others(world, role, screen);
        }

        /// <summary>The connections of the roles of zone sid now in the main city (screen 4).</summary>
        internal static List<Conn> InMainCity(World world, int sid)
        {
            List<Conn> conns = new List<Conn>();
            foreach (Role r in world.RolesOf(sid))
            {
                long screen;
                Conn c = world.OnlineConn(r);
                lock (s_views)
                {
                    if (c != null && s_sceneOf.TryGetValue(r.Rid, out screen) && screen == 4)
                    {
                        conns.Add(c);
                    }
                }
            }
            return conns;
        }

        static List<Conn> Others(World world, Role role, long screen)
        {
            List<Conn> conns = new List<Conn>();
            lock (s_views)
            {
                Dictionary<long, Role> view;
                if (!s_views.TryGetValue(screen, out view))
                {
                    return conns;
                }
                foreach (Role r in view.Values)
                {
                    Conn c = world.OnlineConn(r);
                    if (r != role && r.Sid == role.Sid && c != null)
                    {
                        conns.Add(c);
                    }
                }
            }
            return conns;
        }

        /// <summary>
        /// The costume a role wears while it has put on no other: its profession's starter costume, the one the
        /// client itself wears then (CClothesSys.ChooseDefaultClothes), so that others see the same model.
        /// </summary>
        internal static int StarterCostume(int profession)
        {
            switch (profession)
            {
                case 2: return 2101;
                case 3: return 1102;
                case 4: return 2102;
                default: return 1101;
            }
        }

        /// <summary>How another client sees the role: name, level, guild, the mount it rides and where it stands (whole units, as the city takes them).</summary>
        static tortador.SCActivityViewEnterNotify Seen(Role r)
        {
            tortador.SCActivityViewEnterNotify n = new tortador.SCActivityViewEnterNotify();
            n.rid = r.Rid;
            n.name = r.Name;
            n.level = r.Level;
            n.avatar = StarterCostume(r.Model);
            n.country = r.Country;
            n.x = (int)r.X;
            n.y = (int)r.Y;
            n.z = (int)r.Z;
            n.pet_info = new tortador.PetTeamInfo();   // no pets: ScenePlayerManager compares a known role's pets with it
            n.mount_id = MountFeature.Of(r).Riding;
            GuildFeature.Guild g = GuildFeature.Of(r);
            if (g != null)
            {
                n.guildName = g.Name;
                n.gid = g.Id.ToString();
            }
            return n;
        }

        /// <summary>
        /// A scene's view (its screen): the other roles of the zone now in it; each of them is told of the
        /// newcomer (ENTER_NOTIFY).
        /// </summary>
        static void EnterView(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            long screen = call.Body != null && call.Body.viewEnterReq != null ? call.Body.viewEnterReq.screen : 0;
            List<Conn> others = Others(call.World, call.Role, screen);
            lock (s_views)
            {
                if (!s_views.ContainsKey(screen))
                {
                    s_views[screen] = new Dictionary<long, Role>();
                }
                long was;
                if (s_sceneOf.TryGetValue(call.Role.Rid, out was))
                {
                    s_leaving[call.Role.Rid] = was;
                }
                s_views[screen][call.Role.Rid] = call.Role;
                s_sceneOf[call.Role.Rid] = screen;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.viewEnterRsp = new tortador.SCActivityViewEnter();
            foreach (Conn c in others)
            {
                body.viewEnterRsp.list.Add(Seen(c.Role));
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, new tortador.SCPackageBody { viewEnterNotifyRsp = Seen(call.Role) });
            }
            Log.Line("city: " + call.Role.Name + " enters, sees " + others.Count + " roles");
            call.Reply(body);
        }

        /// <summary>
        /// A move in the city (hundredths of a unit): kept as where the role stands, and sent on to the
        /// other roles in the view; the mover's own answer carries the move as taken.
        /// </summary>
        static void Move(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            tortador.CSActivityViewMove req = call.Body.viewMoveReq;
            call.Role.X = req.x / 100f;
            call.Role.Y = req.y / 100f;
            call.Role.Z = req.z / 100f;
            tortador.SCActivityViewMove move = new tortador.SCActivityViewMove { rid = call.Role.Rid, x = req.x, y = req.y, z = req.z };
            List<Conn> others = Others(call.World, call.Role);
            foreach (Conn c in others)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_MOVE, new tortador.SCPackageBody { viewMoveRsp = move });
            }
            Log.Line("city: " + call.Role.Name + " moves to (" + req.x + "," + req.y + "," + req.z + "), sent to " + others.Count + " roles");
            call.Reply(new tortador.SCPackageBody { viewMoveRsp = move });
        }

        /// <summary>Leaving the view of the scene the role is in: the other roles there are told (LEAVE_VIEW).</summary>
        static void LeaveView(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            List<Conn> others;
            lock (s_views)
            {
                long screen, was;
                if (s_leaving.TryGetValue(call.Role.Rid, out was))
                {
                    // the scene left before the one just entered (the same one: still in it)
                    s_leaving.Remove(call.Role.Rid);
                    others = new List<Conn>();
                    if (s_sceneOf[call.Role.Rid] != was)
                    {
                        others = Others(call.World, call.Role, was);
                        s_views[was].Remove(call.Role.Rid);
                    }
                }
                else
                {
                    others = Others(call.World, call.Role);
                    if (s_sceneOf.TryGetValue(call.Role.Rid, out screen))
                    {
                        s_views[screen].Remove(call.Role.Rid);
                        s_sceneOf.Remove(call.Role.Rid);
                    }
                }
            }
            tortador.SCActivityViewLeave leave = new tortador.SCActivityViewLeave { rid = call.Role.Rid };
            foreach (Conn c in others)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, new tortador.SCPackageBody { viewLeaveRsp = leave });
            }
            Log.Line("city: " + call.Role.Name + " leaves");
            call.Reply(new tortador.SCPackageBody { viewLeaveRsp = leave });
        }
    }
}
