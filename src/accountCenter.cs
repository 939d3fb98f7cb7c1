/*
 * Account panel that shows whether the player logged in as a guest or with a full account,
 * followed by the client data name, with the matching button. Its buttons switch account, open the
 * register window in state 1, or close the panel.
 */
using UnityEngine;

class accountCenter : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, mBtoMainCamera: false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "switchAccBtn":
                OnSwitchAccount();
                return;
            case "bindAccBtn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.register_ui_window, RessType.RT_CommonWindow, true, 1);
                return;
            case "closebtn":
                InitWindow(false);
                return;
        }
    }

    void OnSwitchAccount()
    {
        // Clears the token, closes this panel and opens the login window, then logs out of the
        // SDK.
        GameRoot.GetGameSystem<CNetSys>().ResetToken();
        InitWindow(false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, true, 0);
        // 游戏切换账号
        CSDKData.SDKLogout();
    }

    void InitWindowDetail()
    {
        Transform playerNameLabel = GetTrans("playerNameLabel");
        string accountLable = "";
        // Guest and full accounts show opposite buttons, so exactly one of guestBtn and accBtn is
        // active.
        if (CNetSys.Instance.m_stClientData.m_isGuestLogin)//游客登陆
        {
            accountLable += TextData.GetText(400201);
            SetActive(GetTrans("guestBtn"), true);
            SetActive(GetTrans("accBtn"), false);
        }
        else
        {
            accountLable += TextData.GetText(400202);//正式帐号
            SetActive(GetTrans("guestBtn"), false);
            SetActive(GetTrans("accBtn"), true);
            
        }
        accountLable += CNetSys.Instance.m_stClientData.name;
        SetLabel(playerNameLabel, accountLable);
    }
}
