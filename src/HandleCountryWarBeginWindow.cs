/*
 * Shows a target country, chosen by the state passed to InitWindow, with its power, treasury and
 * king, and lets the player declare war on it. Opening sends a country view request. When the
 * reply names a king rid, a second arena opponent info request fetches that player's basic info to
 * fill the king fields. Declaring goes through the shared error dialog, whose static callbacks
 * check the treasury and send the declare request.
 */
using tortador;
using UnityEngine;

public class HandleCountryWarBeginWindow : WindowRoot {

    /// <summary>
    /// Taken from InitWindow's state on each open; both the view request and the declare request
    /// use it.
    /// </summary>
    private int countryId;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            countryId = state;
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    private void InitWindowDetail()
    {
        // King fields stay hidden until the second reply arrives, so a country with no king, or a
        // view reply without data, shows none.
        ShowKing(false);
        SetLabel(GetTrans(GetTrans("country"), "name"), CCountrySys.Instance.GetCountryName(countryId));
        var body = new CSPackageBody();
        body.countryView = new CSCountryView();
        body.countryView.country = countryId;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_VIEW, body, delegate(SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.countryView != null)
            {
                SetLabel(GetTrans(GetTrans("nationalpower"), "num"), msg.body.countryView.power);
                SetLabel(GetTrans(GetTrans("nationaltreasury"), "num"), msg.body.countryView.tresury);
                if (msg.body.countryView.king != null && msg.body.countryView.king.rid != 0)
                {
                    var assetBody = new CSPackageBody();
                    assetBody.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();
                    // The 64-bit rid is narrowed to int for this request; type 7 is passed as
                    // given.
                    assetBody.arenaOpponentInfoReq.rid = (int)msg.body.countryView.king.rid;
                    assetBody.arenaOpponentInfoReq.type = 7;
                    CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, assetBody, delegate(SCPackage _msg)
                    {
                        ShowKing(true);
                        var item = _msg.body.arenaOpponentInfoRsp.basicInfo;
                        item.vip = 0;
                        var kingName = GetTrans(GetTrans("king"), "name");
                        SetLabel(kingName, item.name);
                        var kingLevel = GetTrans(GetTrans("king"), "level");
                        SetLabel(kingLevel, TortaDorString.LinkString("Lv.", item.level));
                        var kingVIP = GetTrans(GetTrans("king"), "VIPRoot");
                        var kingVIPNum = GetTrans(GetTrans("king"), "VIP_Num");
                        SetVipLevel(kingVIP, kingVIPNum, item.vip);
                        kingName.localPosition = new Vector3(item.vip > 0 ? 145 : 104, 0, 0);
                    }, null);
                }
                else
                {
                    ShowKing(false);
                }
            }
        }, null);
    }

    private void ShowKing(bool show)
    {
        SetActive(GetTrans(GetTrans("king"), "name"), show);
        SetActive(GetTrans(GetTrans("king"), "level"), show);
        SetActive(GetTrans(GetTrans("king"), "VIPRoot"), show);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string gbName = gb.name;
        switch (gbName)
        {
        case "bg":
        case "btn_close":
        InitWindow(false);
        break;
        case "duel_btn":
        DeclareWar();
        break;
        }
    }

    /// <summary>
    /// Opens the confirm dialog, whose text includes the country name and constant 501307, then
    /// sets its static callbacks. Confirm refuses with tip 1100204 and leaves the dialog open when
    /// constant 501306 exceeds the treasury. Otherwise it sends the declare and closes both windows
    /// without waiting for the reply. Cancel only closes the dialog.
    /// </summary>
    private void DeclareWar()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(1100202, CCountrySys.Instance.GetCountryName(countryId), ConstantsData.GetValue(501307).ToString());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
        {
            if (ConstantsData.GetValue(501306) > CCountrySys.Instance.GetTresury())
                {
                    ShowTips(1100204);
                    return;
                }
            var body = new CSPackageBody();
            body.cwarDeclare = new CSCWarDeclare();
            body.cwarDeclare.target = countryId;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CWAR_DECLARE, body, delegate(SCPackage msg)
            {
            }, null);
            InitWindow(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0, "");
        };
        HandleErrorWindow.m_noCallBack = delegate(object p1, object p2)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0, "");
        };
    }

}
