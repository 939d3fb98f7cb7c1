// Stand-in of the game's servers: the router (which logic node serves a zone) and the logic server's
// account requests: the connection's first message (client info), the account and its role
// (GET_ACC, or ERRNO_NO_CREATE_USER with the country status when the account has no role there),
// the new role (NEW_USER), the login steps and the heartbeat, the client's error log (CLIENT_LOG, written to the
// server's log) and a reconnected client's RECONNECT after its GET_ACC (the role's state stays as it was: the
// reply carries no change).
using System;

namespace GameServer
{
    public class LogicFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ROUTER_GET, RouterGet);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_INFO, ClientInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACC, GetAcc);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_NEW_USER, NewUser);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ROLE_LOGIN_STEP, call => { });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_HEARTBEAT, call => { });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LOG, call =>
            {
                tortador.CSClientLogReq req = call.Body != null ? call.Body.ClientLogReq : null;
                if (req != null)
                {
                    foreach (string line in req.context)
                    {
                        Log.Line("client log (" + (call.Role != null ? call.Role.Name : "?") + "): " + line);
                    }
                }
                call.Reply();
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_RECONNECT, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                    return;
                }
                Log.Line("logic: " + call.Role.Name + " reconnected");
                call.Reply();
            });
        }

        static void RouterGet(Call call)
        {
            Zone z = call.World.GetZone(call.Body.RouterGetReq.sid);
            if (z == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ZONE_NOT_EXIST);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.RouterGetRsp = new tortador.SCRouterGetRsp();
            body.RouterGetRsp.index = z.LogicId;
            call.Reply(body);
        }

        static void ClientInfo(Call call)
        {
            if (call.Account == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            call.Conn.Sid = call.Body.ConnectServerReq != null ? call.Body.ConnectServerReq.sid : 0;
            call.Role = call.World.GetRole(call.Account, call.Conn.Sid);
            // An area connection (Portal.cs) tells its client too; pushes still go to the logic connection.
            if (call.Conn.Endpoint != "area")
            {
                call.World.SetLogicConn(call.Account.Uid, call.Conn);
            }
            Log.Line("logic: uid " + call.Account.Uid + " on zone " + call.Conn.Sid + (call.Role != null ? " role " + call.Role.Name : " no role"));
            call.Reply();
        }

        public static tortador.SCLogicAccInfo AccInfo(Call call)
        {
            Role r = call.Role;
            tortador.SCLogicAccInfo info = new tortador.SCLogicAccInfo();
            info.login_num = r.LoginNum;
            info.name = r.Name;
            info.uid = (long)r.Uid;
            info.rid = r.Rid;
            info.level = r.Level;
            info.exp = (int)r.Exp;
            info.zid = r.Sid;
            info.model = r.Model;
            info.position = new tortador.Possition { x = r.X, y = r.Y, z = r.Z };
            info.timezone = 0;
            info.open_date = r.CreateTime;
            info.rtime = r.CreateTime;
            info.smtime = (int)World.Now().ToUnixTimeSeconds();
            return info;
        }

        static tortador.SCCountryStatus CountryStatus()
        {
            // The three countries, none at war (the creation window's country choice reads each one's state).
            tortador.SCCountryStatus s = new tortador.SCCountryStatus();
            for (int id = 1; id <= 3; id++)
            {
                s.countryStatus.Add(new tortador.CountryStatus { id = id, status = 0 });
            }
            return s;
        }

        static void GetAcc(Call call)
        {
            if (call.Role == null)
            {
                tortador.SCPackageBody none = new tortador.SCPackageBody();
                none.countryStatusRsp = CountryStatus();
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER, none);
                return;
            }
            call.Role.LoginNum++;
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.accInfoRsp = AccInfo(call);
            body.countryStatusRsp = CountryStatus();
            call.Reply(body);
        }

        /// <summary>
        /// Makes the account's role on the connection's zone from the creation window's request: an
        /// empty name is invalid, a name in use is refused.
        /// </summary>
        static void NewUser(Call call)
        {
            tortador.CSLogicNewUserReq req = call.Body != null ? call.Body.newUserReq : null;
            string name = req != null ? req.name : "";
            if (call.Role != null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_CMD_REPEATED);
                return;
            }
            if (string.IsNullOrEmpty(name))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NAME_INVALID);
                return;
            }
            if (call.World.NameTaken(name))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NAME_ALREADY_USE);
                return;
            }
            call.Role = call.World.NewRole(call.Account, call.Conn.Sid, name, req.model, req.country);
            call.Role.LoginNum = 1;
            Log.Line("logic: new role " + name + " model " + req.model + " country " + req.country + " for uid " + call.Account.Uid);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.accInfoRsp = AccInfo(call);
            body.countryStatusRsp = CountryStatus();
            call.Reply(body);
        }
    }
}
