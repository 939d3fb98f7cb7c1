/// <summary>
/// Login-stage account helper of LoginAuthSys: the login window's PlayerLogin (user name, password)
/// signs the account in at the login server and fetches the server list (CNetSys.LoginByDebugDir);
/// once the list has come, PlayerLoginSuc shows the chosen server on the login window (AuthServer).
/// </summary>
public class AuthAccount
{
    public bool m_inited;

    public void Init()
    {
        m_inited = true;
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        if (eventSys != null)
        {
            eventSys.AddHander(EEventType.PlayerLogin, OnPlayerLogin);
        }
    }

    private void OnPlayerLogin(EEventType eventId, object userName, object password)
    {
        GameRoot.GetGameSystem<CNetSys>().LoginByDebugDir((string)userName ?? "", delegate(bool bConnected, ulong UID)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginSuc);
        });
    }
}
