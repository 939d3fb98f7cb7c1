using UnityEngine;

/// <summary>
/// 登录状态: shows the login window; LoginWindow and CNetSys take the player from there.
/// </summary>
public class LoginState : BaseGameState
{
    public override void Init()
    {
        base.Init();
    }

    public override void Enter()
    {
        GameRoot.Instance.SetFPS(GameRoot.ms_uiFPS);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, true);
        m_progressValue = 1.0f;
        base.Enter();
    }

    public override void Leave()
    {
        base.Leave();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, false);
        // The server notice shown over the server page closes with it (as GameRoot's logout closes it), so it is
        // not among the windows the city reopens.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window, false);
    }

    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.LoginState;
    }
}
