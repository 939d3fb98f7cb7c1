/*
 * Owns the login flow's three managers and moves the game into the main city once server login
 * succeeds. Init creates the account, server and character managers in that order and then
 * subscribes to the success and create-character events. On success, Release destroys the
 * character component and LoadScene closes the login window, clears main-city net data and enters
 * the main city. A create-character request re-initialises the same component, because
 * GetOrAddComponent returns the one that already exists.
 */
using UnityEngine;
using tortador;

public class LoginAuthSys : ISystem
{
    AuthAccount aaMgr;
    public AuthServer asMgr;
    public AuthCharacter acMgr;

    /// <summary>
    /// Guards Init so that a second call neither rebuilds the managers nor registers the handlers
    /// twice. Reset does not clear it.
    /// </summary>
    bool m_hasInit = false;
    
    public override void Init()
    {
        if (m_hasInit)
        {
            return;
        }
        m_hasInit = true;

        base.Init();

        InitAccountMgr();
        InitServerMgr();
        InitCharacterMgrData();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerLoginToSvrSuc, OnPlayerLoginToSvrSuc);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenCreateCharacterWindow, ShowCreateCharacterWindow);
    }
    public override void Reset()
    {
        base.Reset();
    }
    public override void Release()
    {
        base.Release();
        if (acMgr != null)
        {
            acMgr.Release();
            GameObject.Destroy(acMgr);
        }
    }

    void InitAccountMgr()
    {
        aaMgr = new AuthAccount();
        aaMgr.Init();
    }

    void InitServerMgr()
    {
        asMgr = new AuthServer();
        asMgr.Init();
    }

    void InitCharacterMgr()
    {
        // Returns the component already added by InitCharacterMgrData and initialises it for
        // creation.
        acMgr = gameObject.GetOrAddComponent<AuthCharacter>();
        acMgr.Init(false, 1);
    }

    void InitCharacterMgrData()
    {
        acMgr = gameObject.GetOrAddComponent<AuthCharacter>();
        acMgr.InitInstance();
    }

    void OnPlayerLoginToSvrSuc(EEventType eventId, object param1, object param2)
    {

        // The character component is destroyed before the scene change starts.
        Release();
        LoadScene();
    }


    void LoadScene()
    {

        
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, false, 1);
        ((MainCityState)GameRoot.Instance.GetState(JalvoLiaStateType.MainCityState)).ResetNetData();
        SceneManager.Instance.SelfNavData = null;
		SceneManager.Instance.Enter(SceneType.MainCity,true);
    }

    void ShowCreateCharacterWindow(EEventType  eventID, object p1, object p2)
    {
        InitCharacterMgr();
    }
    
}
