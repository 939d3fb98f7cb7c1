// Stand-in of the game's servers: entering the main city. The city view (ENTER_VIEW) and the role's
// data that MainCityState/SceneBaseState ask for on entry: the character (CWS_INFO), bag, chat,
// player info, charge info, yesterday's tasks, skills and fish data. This stand-in's role holds no
// items, mails, skills or chat yet, so each reply carries its message with nothing in it; a
// feature that keeps such state answers its own command in its own Handlers file.
namespace GameServer
{
    public class CityFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, EnterView);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CWS_INFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.cardData_one_Rsp = new tortador.SCCardData_one_Rsp();
                body.shipin_Info = new tortador.SCShiPinInfoRsp();
                body.SkillDataRsp = new tortador.SCSkillDataRsp();
                body.skillnewRsp = new tortador.SCSkillNewRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_INFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.chatInfo = new tortador.SCChatInfoRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_INFO, call =>
            {
                // The role's worn equipment: none yet (EquipSys then fills every slot empty).
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.equipInfoRsp = new tortador.SCEquipInfoRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.DiamondUIinfoRsp = new tortador.SCDiamondUIinfoRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_YES_FIN_TIMES, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.yesTaskFinishedTimes = new tortador.SCTaskFinishedTimes();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_SYN, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.SkillDataRsp = new tortador.SCSkillDataRsp();
                body.skillnewRsp = new tortador.SCSkillNewRsp();
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FISH_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.fishDataRsp = new tortador.SCFishDataRsp();
                call.Reply(body);
            });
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
