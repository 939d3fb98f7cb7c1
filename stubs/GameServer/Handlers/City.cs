// Stand-in of the game's servers: entering the main city. The city view (ENTER_VIEW), the player's
// info (INFO: the role's country, and each system's part; a feature adds its part with
// Dispatcher.AddTo), the client's saved values (CLIENT_STORE_GET/SET), and, until a feature answers
// them itself (Dispatcher.On), the other requests MainCityState/SceneBaseState send on entry: the
// character (CWS_INFO), charge info, yesterday's tasks, skills, fish data and the pulls of the
// features this stand-in keeps nothing of yet, each answered as for a role that has none of it.
namespace GameServer
{
    public class CityFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, EnterView);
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

        /// <summary>The city view: the other roles of the zone now in the city (none are kept moving yet).</summary>
        static void EnterView(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.viewEnterRsp = new tortador.SCActivityViewEnter();
            call.Reply(body);
        }
    }
}
