/*
 * Runs the login screen of the game client, from the first login form to the server view and the
 * step into the game. CreateWindow wires event handlers and branding once. InitWindow opens or
 * closes the screen in state 0 (the login form) or state 1 (the logged-in view). On each state-0
 * open, InitWindowDetail fills the server popup, starts the notice download and lets InitSDKRoot
 * pick a panel and an automatic login for the current SDK platform. Most platforms hand login to
 * an SDK class, while the account-and-password platforms switch between eight sub-panels tracked
 * in rootType through Open3737SDKRootWindow. After login, InitServerView shows the server once
 * ShowPublicNotice has set m_openedNotice, and OnBtnEnterClicked starts LoginSvrCoroutine, which
 * gives up after about ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using tortador;
using lorlano;
using LitJson;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class LoginWindow : WindowRoot
{

    /// <summary>
    /// Name sent by the Debug login event and by the quick-login panel. It is filled from saved
    /// client data, from the Debug UserName input, or from a picked account record, and LoginHandle
    /// compares it with saved data to decide the guest flag.
    /// </summary>
    private string m_userName = "";
    /// <summary>
    /// Guards InitHouziHigh so the two render layers are reserved only once per opening; InitWindow
    /// clears it on close after handing the layers back.
    /// </summary>
    private bool m_initedHouziLayer = false;
    /// <summary>
    /// Paired with m_userName; it comes only from saved client data or a picked record, never from
    /// an input. It prefills the Login panel when the saved name matches the chosen account kind.
    /// </summary>
    private string m_password = "";
    /// <summary>
    /// Server selection popup found in CreateWindow. Its items are rebuilt from the network
    /// system's server list on each state-0 open, and its onChange calls onServerChange.
    /// </summary>
    public UIPopupList m_uiList;

    /// <summary>
    /// Static, so it outlives a single opening. It is set inside ShowPublicNotice's refresh
    /// callback, and OnShowServerView keeps rescheduling itself each frame until it is true.
    /// </summary>
    public static bool m_openedNotice;
    public Dictionary<DirServerDesc, Transform> m_trans_ico_tags = new Dictionary<DirServerDesc, Transform>();
    private Dictionary<DirServerLoad, string> m_pointSpriteName = new Dictionary<DirServerLoad, string>();//红绿灯图片名称
    /// <summary>
    /// True while the login notice may still pop up in state 1. ShowPublicNotice clears it when it
    /// opens that notice, and closing the window in state 1 sets it back.
    /// </summary>
    bool m_openWin = true;

    private UILabel m_verLbl;

    /// <summary>
    /// Root of the SDK panel chosen by InitSDKRoot. The account panels and HandleAutoLoginFail look
    /// up their children under it, so it has to be set before they run. Platforms whose switch case
    /// has an empty body leave the previous value in place.
    /// </summary>
    private Transform m_currentRootTrans;
    private CServerConfigNode m_config;
    private int m_state; //0登录 1成功后显示
    private bool m_isReqestingLogin = false;
    public UILabel m_serverNameLabel;
    
    /// <summary>
    /// -1 means no layer is held. A value above zero is a layer taken from the window manager in
    /// InitHouziHigh and returned when the window closes.
    /// </summary>
    private int m_houziLayer = -1;
    private int m_builingLayer = -1;


    //登录用
    private int loginType;//1手机登录，2官方账号登录
    private int loginOtherType;//1账号绑定 2修改密码 3找回密码
    private int rootType;//1账号登录 2游客登录 3手机注册 4官方账号注册 5快速登录 6其他方式登录 7认证窗口 8游客登录按钮
    /// <summary>
    /// Panel shown before the current one, recorded by Open3737SDKRootWindow; ClickLoginOther falls
    /// back to it for an unknown type.
    /// </summary>
    private int lastRootType;
    /// <summary>
    /// The Login panel inputs and button are looked up on the first HandlePlayLogin call and then
    /// reused. The null check on login_btn is what keeps their onChange handlers from being added
    /// twice.
    /// </summary>
    private UIInput login_user_input;
    private UIInput login_password_input;
    private Transform login_btn;
    //注册用
    private UIInput phoneRegister_user_input;
    private UIInput phoneRegister_shortmessage_input;
    private UIInput phoneRegister_password_input;
    private UIInput phoneRegister_againpassword_input;
    private Transform phoneRegister_btn;

    private UIInput tiantuo_user_input;
    private UIInput tiantuo_password_input;
    private UIInput tiantuo_againpassword_input;
    private Transform tiantuo_btn;

    //其他方式登录
    private UIInput login2_user_input;
    private UIInput loginOther_visitor_input;//account
    private UIInput loginOther_tiantuo_input;//检验码
    private UIInput loginOther_password_input;
    private UIInput loginOther_againpassword_input;
    private Transform loginOther_btn;
    //注册输入
    private string register_userName = string.Empty;
    private string vcode = string.Empty;
    private string register_pwd = string.Empty;
    private string register_secpwd = string.Empty;
    /// <summary>
    /// Passed unchanged to both account list scroll views when HandleShowAccList creates them.
    /// </summary>
    private Vector2 m_vecDelt = new Vector2(506, 74);
    /// <summary>
    /// Flipped by the OnBtnEnterAccCenter button and cleared after a record is picked;
    /// HandleShowAccList shows or hides the list from it.
    /// </summary>
    private bool m_showAccList = false;
    /// <summary>
    /// Counts clicks on the logo. HandlePressLog dumps build info on exactly the twentieth click,
    /// and a state-0 InitWindow resets the count.
    /// </summary>
    private int pressNum = 0;
	/// <summary>
	/// Created on first use, one for the Login panel and one for Login2, and reused after that.
	/// </summary>
	private TortaDorLimitScrollView m_LoginScr;
	private TortaDorLimitScrollView m_login2Scr;
    /// <summary>
    /// Prefix shared by the item prefab name and each spawned item's object name; HandleWidgetClick
    /// strips it to recover the list index.
    /// </summary>
    string m_accItemName = "accNameItem";
	/// <summary>
	/// Records shown by whichever account list was filled last. SetOldScrItem and
	/// HandleSelectAccRecord both index into it, so both depend on the latest HandleShowAccList
	/// call.
	/// </summary>
	private List<CDLoginData> accList;
	/// <summary>
	/// Server held back while real-name verification is pending. InitServerView stores it, and
	/// OnClickRenZheng finishes showing it after the check passes.
	/// </summary>
	lorlano.SCDirServer m_server;

    /// <summary>
    /// When opening, the camera and base setup are skipped if m_open is already true, so returning
    /// to state 0 after a logout reuses the live window. Closing always tears the window down and
    /// returns both render layers.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        if (open)
        {
            if (!m_open)
            {
                InitCamera(open, false, -1, false);
                base.InitWindow(open, state);

            }
        }
        else
        {
            InitCamera(open, false, -1, false);
            base.InitWindow(open, state);
            m_initedHouziLayer = false;
            // Only values above zero are returned, which matches the -1 sentinel. Setting the
            // field back to -1 keeps a second close from returning the same layer again.
            if (m_houziLayer > 0)
            {
                TortaDorWindowMgr.Instance.RevertUnusedLayer(m_houziLayer);
                m_houziLayer = -1;
            }
            if (m_builingLayer > 0)
            {
                TortaDorWindowMgr.Instance.RevertUnusedLayer(m_builingLayer);
                m_builingLayer = -1;
            }
        }
        // Stored on close as well as on open, so the refresh callback in ShowPublicNotice compares
        // against the last state set here.
        m_state = state;

        if (m_state == 0)
        {
            // Resetting the counter here lets the logo debug dump be triggered again after each
            // return to the login form.
            pressNum = 0;
            TortaDorWindowMgr.Instance.ClearLog();
            if (open)
            {
                // The login and logined roots are shown one at a time; OnShowServerView swaps them
                // the other way once a server is shown.
                SetActive(GetTrans("login"), true);
                SetActive(GetTrans("logined"), false);

                InitWindowDetail();
            }

        }
        else if (m_state == 1)
        {
            if (open)
            {
                OpenLoginedWindow();
            }
            else
            {
                // Closing in state 1 re-arms the one-time login notice pop-up for the next time
                // the logged-in view opens.
                m_openWin = true;
            }

        }
        // Runs on both open and close, for any state value.
        SoundManager.instance.PlayBGMusic(EnumSceneType.EST_MainCity);

        // GetOrAddComponent adds an AudioListener only when the GameObject has none, so repeated
        // calls leave a single listener.
        TortaDorTools.GetOrAddComponent<AudioListener>(gameObject);
    }

    void OpenLoginedWindow()
    {
    }

    /// <summary>
    /// Runs once when the window object is built, while InitWindow runs on every open and close.
    /// Handlers registered here therefore last for the window's whole life, and those that should
    /// act only while the window is shown check m_open themselves.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_uiList = GetTrans(transform,"ServerList").GetComponent<UIPopupList>();
        // The method is bound by its name as a string, so renaming onServerChange breaks this
        // binding without a compile error.
        m_uiList.onChange.Add(new EventDelegate(this, "onServerChange"));


        // Raised when control comes back from the Java side; HandleBackToGame then hides the wait
        // window for the platforms it lists.
        EventSys.Instance.AddHander(EEventType.JavaStart, delegate (EEventType eventID, object p1, object p2)
        {
            HandleBackToGame();
        });

        // A failed automatic login reopens the manual Login panel through HandleAutoLoginFail.
        EventSys.Instance.AddHander(EEventType.PlayerLoginFail, delegate (EEventType eventID, object p1, object p2)
        {
            HandleAutoLoginFail();
        });



        // Builds "ver:" followed by the app version and the resource version, separated by a
        // space. Pre-publish builds show an empty label instead.
        string strVer = "ver:" + Version.Instance.GetVersion(VersionType.App) + " " + Version.Instance.GetVersion(VersionType.Resource);

        if (Version.Instance.CheckIsPrePublish())
        {
            SetLabel(GetTrans("VersionLbl"), "");
        }
        else
        {
            SetLabel(GetTrans("VersionLbl"), strVer);
        }
        // The server picker is visible only in non-release builds; release builds keep the current
        // server chosen by the network system.
        SetActive(GetTrans("ServerList"), !Constants.RELEASE);

        ENUM_SDK_PLATFORM platform = Version.Instance.GetCurrentSdkPlatform();
        // These platforms hide the logo here, and SetLogo below can still change its texture.
        if(platform == ENUM_SDK_PLATFORM.ESP_TorraRex || platform == ENUM_SDK_PLATFORM.ESP_TorraRexRH || platform == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS || platform == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF || platform == ENUM_SDK_PLATFORM.ESP_MaHua)
        {
            SetActive(GetTrans("game_logo"), false);
        }
        else
        {
            SetActive(GetTrans("game_logo"), true);
        }
        // The logout message carries a string state in p1. It is ignored while the window is
        // closed, and a value of "1" makes OnClickPlayCenter skip the SDK logout.
        EventSys.Instance.AddHander(EEventType.UI_Msg_LoginOut, delegate (EEventType eventId, object p1, object p2)
         {
             if (m_open)
             {
                 string state = (string)p1;
                 OnClickPlayCenter(state);
             }
         });
        SetLogo();

        //东南亚地区隐藏相关控件
        bool isSoutheastAsia = !Version.Instance.IsSoutheastAsia();
        // The variable above holds the negation of IsSoutheastAsia, so it is true outside that
        // region. These four widgets are shown everywhere else and hidden for that region.
        SetActive(GetTrans(GetTrans(GetTrans("head"), "top"), "labe2"), isSoutheastAsia);
        SetActive(GetTrans("botton"), isSoutheastAsia);
        SetActive(GetTrans(GetTrans("logined"), "agreements"), isSoutheastAsia);
        SetActive(GetTrans(GetTrans("login"),"Version"), isSoutheastAsia);


    }

    //设置Logo
    void SetLogo()
    {
        // Picks a logo texture and its alpha texture by platform and applies both to the game_logo
        // UITexture. Deactivating the logo for the three platforms below does not stop the loading
        // that follows, so those builds still load the default texture onto a hidden object. The
        // three RalviLor iOS enums return early and keep whatever texture is already set.
        ENUM_SDK_PLATFORM platform = Version.Instance.GetCurrentSdkPlatform();
        Transform trans = GetTrans("game_logo");
        if(platform == ENUM_SDK_PLATFORM.ESP_jztg_iOS || platform == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS ||
            platform == ENUM_SDK_PLATFORM.ESP_qtzj_iOS)
        {
            SetActive(trans, false);
        }

        UITexture logo = trans.GetComponent<UITexture>();
        string path = "";
        string Alpha = "";
        if (platform == ENUM_SDK_PLATFORM.ESP_ddz_iOS)
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_dsfm";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_dsfm_Alpha";
        }
        else if (platform == ENUM_SDK_PLATFORM.ESP_JalraNix_iOS)
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_jalranix";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_jalranix_Alpha";
        }
        else if(platform == ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ)
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_jalranix_dszmq";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_jalranix_dszmq_Alpha";
        }
        else if(platform == ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ)
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_jalranix_wkz";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_jalranix_wkz_Alpha";
        }
        else if (platform == ENUM_SDK_PLATFORM.ESP_7K7K_iOS)
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_dszbf";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_dszbf_Alpha";
        }
        else if(platform == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF)
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_torrarex_dzsf";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_torrarex_dzsf_Alpha";
        } else if(platform == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios || platform == ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios ||
            platform == ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios)
        {
            // RalviLor iOS builds keep whatever texture the logo already has.
            return;
        }
        else
        {
            path = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_dszn_2";
            Alpha = "TortaDorUI/AssetPackage/Texture/BgImg/loading/logo_dszn_2_Alpha";
        }

        // Only the main texture path gets the ".png" extension; the alpha path goes to
        // ResourceUtil.Load as built.
        path += ".png";
        logo.mainTexture = (UnityEngine.Texture)ResourceUtil.Load(path);
        // The alpha map goes into the material's "_AlphaTex" property, which the logo's shader has
        // to read for it to have any effect.
        logo.material.SetTexture("_AlphaTex", (UnityEngine.Texture)ResourceUtil.Load(Alpha));
    }

    void InitWindowDetail()
    {
        // InitWindowDetail runs on each state-0 open. It rebuilds the server popup, turns the user
        // name input's text into a hint, sets up the platform panel, starts the notice download,
        // filters whitespace from the user name and finally reserves the render layers.
        m_isReqestingLogin = false;
        // Clearing first keeps repeated opens from appending the server names again.
        m_uiList.items.Clear();
        {
            CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();
            for (int i = 0; i < netSys.m_lstServers.Count; i++)
            {
                m_uiList.items.Add(netSys.m_lstServers[i].name);
            }
            m_config = netSys.getCurServer();
            // The network system's current server becomes the popup's selection, matched by its
            // display name.
            m_uiList.value = m_config.name;
        }

        UIInput inputUser = GetTrans("UserName").GetComponent<UIInput>();
        // The input's starting text becomes its placeholder and the real value is emptied, so the
        // field shows that text only as a hint until the user types.
        inputUser.defaultText = inputUser.value;
        inputUser.value = "";

        InitSDKRoot();

        //账号名文本
        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
        {
            // Runs 0.2 seconds later: it turns on encoding support for the name label and plays
            // the login sound. The null check covers a panel that has no txt_name at that moment.
            Transform trans = GetTrans("txt_name");
            if (trans != null)
                trans.GetComponent<UILabel>().supportEncoding = true;

            PlayUISound(EnumUISounds.UI_Login_Interface_1);
        }, 0.2f);


        // The notice download runs on its own; the user can move on before it finishes.
        StartCoroutine(StartRequestNotice());

        //用户名不能输入换行、空格和制表符
        GetTrans("UserName").GetComponent<UIInput>().onValidate = delegate (string textold, int charIndex, char addChar)
        {
            // Returning '\0' from onValidate rejects the typed character, so newline, space and
            // tab never enter the user name. Any other character is accepted unchanged.
            if (addChar == '\n' || addChar == ' ' || addChar == '\t')
                return '\0';
            return addChar;
        };

        InitHouziHigh();
    }

    /// <summary>
    /// 初始化猴子及建筑的显示层级
    /// </summary>
    void InitHouziHigh()
    {
        // Called from both InitWindowDetail and OnShowServerView. The flag keeps a second call
        // from reserving two more layers. If the camera or light nodes are missing, the early
        // returns below skip their setup, but the layers are still reserved and are released on
        // close.
        if( m_initedHouziLayer == true)
        {
            return;
        }

        m_initedHouziLayer = true;

        Transform root = GetTrans("houzi");
        Transform lamp1 = GetTrans(root, "light1");
        Transform lamp2 = GetTrans(root, "light2");

        m_houziLayer = TortaDorWindowMgr.Instance.getUnusedLayer(1, transform);


        // The buildings are assigned after the root, so the layer they keep is m_builingLayer.
        SetLayer( root,m_houziLayer);

        m_builingLayer = TortaDorWindowMgr.Instance.getUnusedLayer(1, transform);

        Transform building1 = GetTrans(root, "SceneNanTianMen@gaozhu_01");
        Transform building2 = GetTrans(root, "SceneNanTianMen@gaozhu_02");

        SetLayer(building1, m_builingLayer);
        SetLayer(building2, m_builingLayer);


        Transform cameraTrans = GetTrans(root, "camera");

        if( cameraTrans == null)
        {
            return;
        }

        Camera mainCamera = cameraTrans.GetComponent<Camera>();

        if( mainCamera == null)
        {
            return;
        }

        // A culling mask has one bit per layer. For layers 8 and 9 the mask is 256 | 512 = 768, so
        // this camera draws only those two layers.
        mainCamera.cullingMask = 1 << m_houziLayer | 1 << m_builingLayer;

        if( lamp1 == null || lamp2 == null)
        {
            return;
        }

        Light light1 = lamp1.GetComponent<Light>();
        Light light2 = lamp2.GetComponent<Light>();

        // Each light reaches one layer only: light1 the scene layer and light2 the building layer.
        light1.cullingMask = 1 << m_houziLayer;
        light2.cullingMask = 1 << m_builingLayer;
    }


    /// <summary>
    /// 初始化配置不同平台的按钮及界面
    /// </summary>
    void InitSDKRoot()
    {
        //关闭SDK界面的显示
        for (int i = 0; i < GetTrans("SDKRoot").childCount; i++)
        {
            // Every child of SDKRoot is hidden first, so at most the one panel chosen by the
            // switch below is shown.
            SetActive(GetTrans("SDKRoot").GetChild(i), false);
        }

        //如果sdk登出了，则让线程加载
        if (GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            GameRoot.Instance.m_loadThrad.Run();
        }

        //对于某些版本判断，如果是MSDK平台，则不显示其他账号登录
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byz ||
                Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_bayws || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan
                || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_banyws)
        {
            SetActive(GetTrans("yybOther"), true);
        }
        else
        {
            SetActive(GetTrans("yybOther"), false);
        }
        // Maps each platform enum to one Init method, and several enums share a method. A platform
        // missing from this switch, or listed under an empty case, gets no panel and no automatic
        // login.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_Debug:
                InitDebugRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
            case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
            case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
                InitMSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_TianTuo:
            case ENUM_SDK_PLATFORM.ESP_IPAY:
            case ENUM_SDK_PLATFORM.ESP_TianTuoHD:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
            case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
            case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
            case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
            case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
            case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
                Init3737Root();
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                InitLJSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                InitUCSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                InitBDSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_MI:
                InitMiSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                InitOppoSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_vivo:
                InitVivoSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                InitlenovoSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                InithuaweiSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                InitsogouSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                Initqihoo360SDKRooot();
                break;
            case ENUM_SDK_PLATFORM.ESP_jinli:
                InitjinliSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                InitmzwSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                InityyhSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                InitppsSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_htc:
                InithtcSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_kugou:
                InitkugouSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                InitcoolpadSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                Initm4399SDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                InityoukuSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                InitWdjSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                InitanzhiSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                InitmeizuSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                InitdangleSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_dianxin:
                InitdianxinSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                InitsinaSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                InitpptvSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767:
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android:
                InitP1767SDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_VTC_ios:
            case ENUM_SDK_PLATFORM.ESP_VTC_android:
                InitVTCSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_Korean_Google:
            case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
            case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
                InitKoreanSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                InitSJoySDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                InitJRTTSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                InitKaopuSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_leshi:
                InitLeTVSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                InitKaopuPCSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                InitQuickSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                InitPapaSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                InitGuoPanSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                InitShouMengSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                InitEWanSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRex:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF:
                InitTorraRexSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ:
                InitJalraNixSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_7K7K_iOS:
                Init7k7kSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY:
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS:
                InitPelteVoSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                InitBeldeVioSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_MaHua:
                InitMaHuaSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Init8868SDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESM_samsung:
                InitSamsungSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESM_nubia:
                InitNubiaSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                Init57KSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_sy07073:
                Init07073SDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                InitTorraRexRHSDKRoot();
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                InitYeShenSDKRoot();
                break;
			// These cases do nothing: no panel is shown and m_currentRootTrans keeps its previous
			// value.
			case ENUM_SDK_PLATFORM.ESP_baofeng:
			case ENUM_SDK_PLATFORM.ESP_kuwo:
			case ENUM_SDK_PLATFORM.ESP_zhuoyi:
			case ENUM_SDK_PLATFORM.ESP_boyakenuo:
			case ENUM_SDK_PLATFORM.ESP_37:
			case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
			case ENUM_SDK_PLATFORM.ESP_shoumeng:
			case ENUM_SDK_PLATFORM.ESP_leshiTV:
			case ENUM_SDK_PLATFORM.ESP_ccplay:
			case ENUM_SDK_PLATFORM.ESP_yygame:
			case ENUM_SDK_PLATFORM.ESP_FenBao:
			case ENUM_SDK_PLATFORM.ESP_llSDK:
			case ENUM_SDK_PLATFORM.ESP_DUOWEI_llSDK:
				break;
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
                InitRalviLorSDKRoot();
                break;

        }
    }



    /// <summary>
    /// 初始化Debug模式的登录界面
    /// </summary>
    void InitDebugRoot()
    {
        // Debug builds log in with a plain user name. The saved name prefills the field, each edit
        // updates m_userName, and LoginHandle later sends it with m_password in the PlayerLogin
        // event.
        m_currentRootTrans = GetTrans("DebugRoot");
        SetActive(m_currentRootTrans, true);
        m_userName = GameRoot.GetGameSystem<CNetSys>().m_stClientData.name;
        if (!string.IsNullOrEmpty(GameRoot.GetGameSystem<CNetSys>().m_stClientData.name))
        {
            SetInputStartLabel(GetTrans(m_currentRootTrans, "UserName"), GameRoot.GetGameSystem<CNetSys>().m_stClientData.name);
        }
        AddInputChangeDelegate(GetTrans("UserName"), delegate (string str)
        {
            m_userName = str;
        });
    }

    /// <summary>
    /// 初始化MSDK的界面
    /// </summary>
    void InitMSDKRoot()
    {
        // Shows the panel and, unless a forced logout brought the user here, opens the wait window
        // and asks the SDK for stored login info. After a forced logout the user has to press a
        // login button instead.
        m_currentRootTrans = GetTrans("MSDKRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            MSDKSys.GetUserLoginInfo();
        }

    }

    /// <summary>
    /// Shows the account panel set. The first sub-panel is the guest panel (2) when
    /// TianTuoSDKSys.m_oneKey is set and panel 8 otherwise.
    /// </summary>
    void Init3737Root()
    {
        m_currentRootTrans = GetTrans("3737SdkRoot");
        SetActive(m_currentRootTrans, true);
        //开关显示判定
        if(TianTuoSDKSys.m_oneKey)
        {
            Open3737SDKRootWindow(2);
        }else
        {
            Open3737SDKRootWindow(8);
        }
        

        TianTuoSDKSys.LoadLocalData();
        m_userName = GameRoot.GetGameSystem<CNetSys>().m_stClientData.name;
        m_password = GameRoot.GetGameSystem<CNetSys>().m_stClientData.password;
        // Only a non-empty saved password moves the screen on to the quick-login panel (5) for the
        // saved name; otherwise panel 2 or 8 from above stays visible.
        if (!string.IsNullOrEmpty(m_password) && !string.IsNullOrEmpty(m_password))
        {
            HandlePlayLogin2(m_userName);
        }
    }

    /// <summary>
    /// 处理游客登录
    /// </summary>
    void HandleGuestLogin()
    {
        // The wait window opens on every platform, but the guest login call is made only for the
        // account-panel platforms listed below.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
        ENUM_SDK_PLATFORM platform = Version.Instance.GetCurrentSdkPlatform();
        if (platform == ENUM_SDK_PLATFORM.ESP_TianTuo || platform == ENUM_SDK_PLATFORM.ESP_IPAY || platform == ENUM_SDK_PLATFORM.ESP_TianTuoHD || platform == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing ||
            platform == ENUM_SDK_PLATFORM.ESP_ddz_iOS || platform == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS || platform == ENUM_SDK_PLATFORM.ESP_jztg_iOS || platform == ENUM_SDK_PLATFORM.ESP_dxt_iOS || platform == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS || platform == ENUM_SDK_PLATFORM.ESP_qtzj_iOS)
        {
            TianTuoSDKSys.GuestLogin();
        }
    }



    /// <summary>
    /// 处理账号登录
    /// </summary>
    void HandlePlayLogin2(string userName)
    {
        // Fills the quick-login panel for one saved account and makes it the only visible
        // sub-panel.
        Open3737SDKRootWindow(5);
        Transform loginWindow = GetTrans(m_currentRootTrans, "Login2");

        Transform bindingGB = GetTrans(loginWindow, "binding");
        Transform loginBtn1GB = GetTrans(loginWindow, "loginBtn1");
        Transform loginBtnGB = GetTrans(loginWindow, "loginBtn");
        Transform userIco = GetTrans(GetTrans(loginWindow, "userNameRoot"), "ico");
        Transform txt_name = GetTrans(GetTrans(loginWindow, "userNameRoot"), "txt_name");

        // The guest flag comes from the saved client data, not from userName, so m_stClientData
        // has to describe the same account; HandleSelectAccRecord sets it before calling here.
        // Guest accounts show the binding and loginBtn buttons, and other accounts show only
        // loginBtn1.
        if (GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin)
        {
            SetActive(bindingGB, true);
            SetActive(loginBtnGB, true);
            SetActive(loginBtn1GB, false);
            SetSpriteWidget(userIco, 30, 44);
            SetSpriteFromSelfAtlas(userIco, "ico_login_account");
        }
        else
        {
            SetActive(bindingGB, false);
            SetActive(loginBtnGB, false);
            SetActive(loginBtn1GB, true);
            //显示图片
            if (IsPhoneNumber(userName))
            {
                // An 11-digit name gets the phone icon at 26 by 44; any other name gets the
                // official-account logo at 40 by 35.
                SetSpriteWidget(userIco, 26, 44);
                SetSpriteFromSelfAtlas(userIco, "ico_login_phone");
            }
            else
            {
                SetSpriteWidget(userIco, 40, 35);
                SetSpriteFromSelfAtlas(userIco, "logo_tiantuolg");
            }
        }
        SetLabel(txt_name, userName);
    }



    /// <summary>
    /// 用指定的账号类型跳转到登录面板
    /// </summary>
    void HandlePlayLogin(int logType)
    {
        // Opens the Login panel for logType 1 (phone) or 2 (official account), restyles its title,
        // icon and placeholders, and prefills saved credentials only when their kind matches. Any
        // other logType reopens panel 2 or 8, yet the prefill code below still runs against the
        // Login inputs.
        loginType = logType;
        Open3737SDKRootWindow(1);
        // login_btn doubles as the "already bound" flag: the inputs are looked up and their
        // onChange handlers added only on the first call, so repeat visits do not stack handlers.
        if (login_btn == null)
        {
            login_btn = GetTrans(GetTrans(m_currentRootTrans, "Login"), "loginBtn");
            login_user_input = GetTrans(GetTrans(GetTrans(m_currentRootTrans, "Login"), "userNameRoot"), "UserName").GetComponent<UIInput>();
            login_password_input = GetTrans(GetTrans(GetTrans(m_currentRootTrans, "Login"), "passWordRoot"), "PassWord").GetComponent<UIInput>();
            // Every edit re-runs CheckLoginCanClick, so the button sprite shows whether both
            // fields are filled.
            login_user_input.onChange.Add(new EventDelegate(delegate ()
            {
                CheckLoginCanClick();
            }));
            login_password_input.onChange.Add(new EventDelegate(delegate ()
            {
                CheckLoginCanClick();
            }));
        }
        //最上层的标题
        Transform userIco = GetTrans(GetTrans(GetTrans(m_currentRootTrans, "Login"), "userNameRoot"), "ico");
        UISprite userIcoUISprite = userIco.GetComponent<UISprite>();
        Transform forgetBtn = GetTrans(GetTrans(m_currentRootTrans, "Login"), "ico_forget");
        Transform title = GetTrans(GetTrans(m_currentRootTrans, "Login"), "title");
        if (loginType == 1)
        {
            SetLabel(title, TextData.GetText(2000018));
            SetSpriteWidget(userIco, 26, 44);
            SetSpriteFromSelfAtlas(userIco, "ico_login_phone");
            login_user_input.defaultText = TextData.GetText(2000019);
            login_password_input.defaultText = TextData.GetText(2000020);
            SetActive(forgetBtn, true);
        }
        else if (loginType == 2)
        {
            SetLabel(title, TextData.GetText(2000021));
            SetSpriteWidget(userIco, 40, 35);
            SetSpriteFromSelfAtlas(userIco, "logo_tiantuolg");
            login_user_input.defaultText = TextData.GetText(2000022);
            login_password_input.defaultText = TextData.GetText(2000023);
            SetActive(forgetBtn, false);
        }
        else
        {
            if (TianTuoSDKSys.m_oneKey)
            {
                Open3737SDKRootWindow(2);
            }else
            {
                Open3737SDKRootWindow(8);
            }
            
        }


        // For example, a saved 11-digit name with loginType 1 fills both fields; the same name
        // with loginType 2 clears them, because an 11-digit name counts as a phone account and not
        // an official one.
        if (loginType == 1)
        {//手机账号
            if (IsPhoneNumber(m_userName))
            {
                login_user_input.value = m_userName;
                login_password_input.value = m_password;
            }
            else
            {
                login_user_input.value = string.Empty;
                login_password_input.value = string.Empty;
            }
        }
        else
        {
            //官方帐号
            if (!IsPhoneNumber(m_userName))
            {
                login_user_input.value = m_userName;
                login_password_input.value = m_password;
            }
            else
            {
                login_user_input.value = string.Empty;
                login_password_input.value = string.Empty;
            }
        }
        // Refreshes the button sprite for the values just set.
        CheckLoginCanClick();
    }



    /// <summary>
    /// 检验登录按钮是否可以点击
    /// </summary>
    /// <returns></returns>
    bool CheckLoginCanClick()
    {
        // Only restyles the button: the org sprite when either field is empty, the red sprite when
        // both have text. The return value reports the same test.
        if (string.IsNullOrEmpty(login_user_input.value) || string.IsNullOrEmpty(login_password_input.value))
        {
            SetSpriteFromSelfAtlas(login_btn, "btn_common_org");
            return false;
        }
        else
        {
            SetSpriteFromSelfAtlas(login_btn, "btn_common_red1");
            return true;
        }
    }





    //进入其他帐号登录
    void ClickLoginOther(int type)
    {
        // Opens panel 6 for type 1 (bind a guest account), 2 (change password) or 3 (recover
        // password), relabels it and prefills only the account field. The code button
        // Verification_2 is shown only for type 3.
        Open3737SDKRootWindow(6);
        loginOtherType = type;
        Transform loginOtherWindow = GetTrans(m_currentRootTrans, "Login_other");

        Transform titleLabel = GetTrans(loginOtherWindow, "title");//找到title
        Transform userIco = GetTrans(GetTrans(loginOtherWindow, "userNameRoot"), "ico");
        Transform V2SprBG = GetTrans(loginOtherWindow, "Verification_2");
        Transform V2SprIco = GetTrans(GetTrans(loginOtherWindow, "verificationRoot"), "ico");
        Transform iptBtnLabel = GetTrans(GetTrans(loginOtherWindow, "LoginOtherBtn"), "txt_btn_title");


        // Same one-time binding as HandlePlayLogin: a null loginOther_btn means the four inputs
        // have not been looked up or bound yet.
        if (loginOther_btn == null)
        {
            loginOther_btn = GetTrans(loginOtherWindow, "LoginOtherBtn");
            loginOther_visitor_input = GetTrans(GetTrans(loginOtherWindow, "userNameRoot"), "UserName").GetComponent<UIInput>();
            loginOther_tiantuo_input = GetTrans(GetTrans(loginOtherWindow, "verificationRoot"), "PassWord").GetComponent<UIInput>();
            loginOther_password_input = GetTrans(GetTrans(loginOtherWindow, "RegisterRoot"), "PassWord").GetComponent<UIInput>();
            loginOther_againpassword_input = GetTrans(GetTrans(loginOtherWindow, "againRegisterRoot"), "PassWord").GetComponent<UIInput>();
            loginOther_visitor_input.onChange.Add(new EventDelegate(delegate ()
            {
                CheckLoginOtherCanClick();
            }));
            loginOther_tiantuo_input.onChange.Add(new EventDelegate(delegate ()
            {
                CheckLoginOtherCanClick();
            }));
            loginOther_password_input.onChange.Add(new EventDelegate(delegate ()
            {
                CheckLoginOtherCanClick();
            }));
            loginOther_againpassword_input.onChange.Add(new EventDelegate(delegate ()
            {
                CheckLoginOtherCanClick();
            }));
        }

        //1账户绑定（游客账号）2修改密码 3找回密码 
        if (loginOtherType == 1)
        {
            SetLabel(titleLabel, TextData.GetText(2000024));
            SetSpriteWidget(userIco, 30, 44);
            SetSpriteFromSelfAtlas(userIco, "ico_login_account");
            loginOther_visitor_input.defaultText = TextData.GetText(2000025);
            SetActive(V2SprBG, false);
            SetSpriteWidget(V2SprIco, 40, 35);
            SetSpriteFromSelfAtlas(V2SprIco, "logo_tiantuolg");
            loginOther_tiantuo_input.defaultText = TextData.GetText(2000026);
            loginOther_password_input.defaultText = TextData.GetText(2000027);
            loginOther_againpassword_input.defaultText = TextData.GetText(2000028);
            SetLabel(iptBtnLabel, TextData.GetText(2000024));
        }
        else if (loginOtherType == 2)
        {
            SetLabel(titleLabel, TextData.GetText(2000029));
            //用户
            if (loginType == 1)
            {
                // In change-password mode the account icon follows loginType from the last Login
                // panel: the phone icon for 1, the official logo otherwise.
                SetSpriteWidget(userIco, 26, 44);
                SetSpriteFromSelfAtlas(userIco, "ico_login_phone");
            }
            else
            {
                SetSpriteWidget(userIco, 40, 35);
                SetSpriteFromSelfAtlas(userIco, "logo_tiantuolg");
            }
            loginOther_visitor_input.defaultText = TextData.GetText(2000030);
            SetActive(V2SprBG, false);
            SetSpriteWidget(V2SprIco, 46, 41);
            SetSpriteFromSelfAtlas(V2SprIco, "tag_common_red");
            loginOther_tiantuo_input.defaultText = TextData.GetText(2000031);
            loginOther_password_input.defaultText = TextData.GetText(2000032);
            loginOther_againpassword_input.defaultText = TextData.GetText(2000033);
            SetLabel(iptBtnLabel, TextData.GetText(2000034));
        }
        else if (loginOtherType == 3)
        {
            SetLabel(titleLabel, TextData.GetText(2000035));
            SetSpriteWidget(userIco, 26, 44);
            SetSpriteFromSelfAtlas(userIco, "ico_login_phone");
            loginOther_visitor_input.defaultText = TextData.GetText(2000030);
            SetActive(V2SprBG, true);
            SetSpriteWidget(V2SprIco, 30, 44);
            SetSpriteFromSelfAtlas(V2SprIco, "ico_login_phone1");
            loginOther_tiantuo_input.defaultText = TextData.GetText(2000036);
            loginOther_password_input.defaultText = TextData.GetText(2000032);
            loginOther_againpassword_input.defaultText = TextData.GetText(2000037);
            SetLabel(iptBtnLabel, TextData.GetText(1023));
        }
        else
        {
            // An unknown type returns to the panel that was shown before panel 6. The call to
            // Open3737SDKRootWindow(6) above already moved that panel into lastRootType.
            Open3737SDKRootWindow(lastRootType);
        }

        // Type 1 always copies the current name, since a guest account is being bound. Types 2 and
        // 3 copy it only if its kind matches loginType, using the same phone test as
        // HandlePlayLogin.
        if (loginOtherType == 1)
        {
            loginOther_visitor_input.value = m_userName;
        }
        else if (loginOtherType == 2 || loginOtherType == 3)
        {
            if (loginType == 1)
            {
                if (IsPhoneNumber(m_userName))
                {
                    loginOther_visitor_input.value = m_userName;
                }
                else
                {
                    loginOther_visitor_input.value = string.Empty;
                }
            }
            else
            {
                //官方帐号
                if (!IsPhoneNumber(m_userName))
                {
                    loginOther_visitor_input.value = m_userName;
                }
                else
                {
                    loginOther_visitor_input.value = string.Empty;
                }
            }
        }
        // The code, password and repeat fields are emptied on every entry, so no secret carries
        // over from an earlier visit.
        loginOther_tiantuo_input.value = string.Empty;
        loginOther_password_input.value = string.Empty;
        loginOther_againpassword_input.value = string.Empty;
        CheckLoginOtherCanClick();
    }




    /// <summary>
    /// 检验登录按钮是否可以点击
    /// </summary>
    /// <returns></returns>
    bool CheckLoginOtherCanClick()
    {
        // All four panel-6 fields must be non-empty. The result restyles LoginOtherBtn and also
        // gates ClickLoginOtherBtn.
        if (string.IsNullOrEmpty(loginOther_visitor_input.value) ||
            string.IsNullOrEmpty(loginOther_tiantuo_input.value) ||
            string.IsNullOrEmpty(loginOther_password_input.value) ||
            string.IsNullOrEmpty(loginOther_againpassword_input.value))
        {
            SetSpriteFromSelfAtlas(loginOther_btn, "btn_common_org");
            return false;
        }
        else
        {
            SetSpriteFromSelfAtlas(loginOther_btn, "btn_common_red1");
            return true;
        }
    }




    /// <summary>
    /// Checks run in order: any empty field stops silently, mismatched passwords show tip 2000059,
    /// and only then is the request sent. No password length check is applied on this path.
    /// </summary>
    void ClickLoginOtherBtn()
    {
        if (!CheckLoginOtherCanClick())
        {
            return;
        }

        if (!loginOther_password_input.value.Equals(loginOther_againpassword_input.value))
        {
            WindowRoot.ShowTips(2000059);
            return;
        }
        if (loginOtherType == 1)
        {
            // All three calls take the account, then the code field, then the new password. A
            // loginOtherType outside 1 to 3 sends nothing.
            TianTuoSDKSys.Promotion(loginOther_visitor_input.value, loginOther_tiantuo_input.value, loginOther_password_input.value);
        }
        else if (loginOtherType == 2)
        {
            TianTuoSDKSys.ModifyPassword(loginOther_visitor_input.value, loginOther_tiantuo_input.value, loginOther_password_input.value);
        }
        else if (loginOtherType == 3)
        {
            bool isPhone = IsPhoneNumber(loginOther_visitor_input.value);
            TianTuoSDKSys.RetrievePassword(loginOther_visitor_input.value, loginOther_tiantuo_input.value, loginOther_password_input.value);
        }

    }



    /// <summary>
    /// Shows exactly one of the eight sub-panels under m_currentRootTrans and hides the rest; for
    /// example, type 5 activates Login2 alone. A type outside 1 to 8 hides all eight.
    /// </summary>
    private void Open3737SDKRootWindow(int type)
    {

        // Saving the old type before overwriting it is what lets ClickLoginOther's fallback
        // restore the previous panel.
        lastRootType = rootType;
        rootType = type;

        Transform loginWindow = GetTrans(m_currentRootTrans, "Login");
        Transform guestRoot = GetTrans(m_currentRootTrans, "GuestLogin");
        Transform reg_phoneWindow = GetTrans(m_currentRootTrans, "Login_register_phone");
        Transform reg_tiantuoWindow = GetTrans(m_currentRootTrans, "Login_register_tiantuo");
        Transform loginWindow2 = GetTrans(m_currentRootTrans, "Login2");
        Transform loginOtherWindow = GetTrans(m_currentRootTrans, "Login_other");
        Transform rzWindow = GetTrans(m_currentRootTrans, "renzhen");
        Transform button = GetTrans(m_currentRootTrans, "GuestLogin1");
        //hide
        SetActive(loginWindow, rootType == 1);
        SetActive(guestRoot, rootType == 2);

        SetActive(reg_phoneWindow, rootType == 3);
        SetActive(reg_tiantuoWindow, rootType == 4);

        SetActive(loginWindow2, rootType == 5);
        SetActive(loginOtherWindow, rootType == 6);
        SetActive(rzWindow, rootType == 7);
		SetActive(button, rootType == 8);
    }


    /// <summary>
    /// Opens the phone registration panel (3) for loginType 1 or the official-account panel (4) for
    /// loginType 2. Any other loginType only resets the register fields.
    /// </summary>
    void HandleRegister()
    {
        // The cached register values start empty on each entry and are refilled only by the
        // onChange handlers below.
        register_userName = string.Empty;
        vcode = string.Empty;
        register_pwd = string.Empty;
        register_secpwd = string.Empty;

        //1手机注册2官方账号注册
        if (loginType == 1)
        {
            Open3737SDKRootWindow(3);
            if (phoneRegister_btn == null)
            {
                Transform reg_phoneWindow = GetTrans(m_currentRootTrans, "Login_register_phone");
                phoneRegister_btn = GetTrans(reg_phoneWindow, "registerBtn_1");
                phoneRegister_user_input = GetTrans(GetTrans(reg_phoneWindow, "userNameRoot"), "UserName").GetComponent<UIInput>();
                phoneRegister_shortmessage_input = GetTrans(GetTrans(reg_phoneWindow, "verificationRoot"), "PassWord").GetComponent<UIInput>();
                phoneRegister_password_input = GetTrans(GetTrans(reg_phoneWindow, "RegisterRoot"), "PassWord").GetComponent<UIInput>();
                phoneRegister_againpassword_input = GetTrans(GetTrans(reg_phoneWindow, "againRegisterRoot"), "PassWord").GetComponent<UIInput>();
                phoneRegister_user_input.onChange.Add(new EventDelegate(delegate ()
                {
                    // Each handler copies its input into the matching register field before
                    // refreshing the button, so the submit handlers see every edit.
                    register_userName = phoneRegister_user_input.value;
                    CheckPhoneRegisCanClick();
                }));


                phoneRegister_shortmessage_input.onChange.Add(new EventDelegate(delegate ()
                {
                    vcode = phoneRegister_shortmessage_input.value;
                    CheckPhoneRegisCanClick();
                }));

                phoneRegister_password_input.onChange.Add(new EventDelegate(delegate ()
                {
                    register_pwd = phoneRegister_password_input.value;
                    CheckPhoneRegisCanClick();
                }));


                phoneRegister_againpassword_input.onChange.Add(new EventDelegate(delegate ()
                {
                    register_secpwd = phoneRegister_againpassword_input.value;
                    CheckPhoneRegisCanClick();
                }));
            }
            CheckPhoneRegisCanClick();
        }
        else if (loginType == 2)
        {
            Open3737SDKRootWindow(4);
            if (tiantuo_btn == null)
            {
                Transform reg_tiantuoWindow = GetTrans(m_currentRootTrans, "Login_register_tiantuo");
                tiantuo_btn = GetTrans(reg_tiantuoWindow, "registerBtn_2");
                tiantuo_user_input = GetTrans(GetTrans(reg_tiantuoWindow, "userNameRoot"), "UserName").GetComponent<UIInput>();
                tiantuo_password_input = GetTrans(GetTrans(reg_tiantuoWindow, "passWordRoot"), "PassWord").GetComponent<UIInput>();
                tiantuo_againpassword_input = GetTrans(GetTrans(reg_tiantuoWindow, "passWordRoot1"), "PassWord").GetComponent<UIInput>();
                tiantuo_user_input.onChange.Add(new EventDelegate(delegate ()
                {
                    register_userName = tiantuo_user_input.value;
                    CheckTiantuoRegisCanClick();
                }));


                tiantuo_password_input.onChange.Add(new EventDelegate(delegate ()
                {
                    register_pwd = tiantuo_password_input.value;
                    CheckTiantuoRegisCanClick();
                }));


                tiantuo_againpassword_input.onChange.Add(new EventDelegate(delegate ()
                {
                    register_secpwd = tiantuo_againpassword_input.value;
                    CheckTiantuoRegisCanClick();
                }));
            }
            CheckTiantuoRegisCanClick();
        }
    }



    /// <summary>
    /// 检验手机注册按钮是否可以点击
    /// </summary>
    /// <returns></returns>
    bool CheckPhoneRegisCanClick()
    {
        // Same all-fields-filled test over the four phone registration inputs, restyling
        // registerBtn_1.
        if (string.IsNullOrEmpty(phoneRegister_user_input.value) ||
            string.IsNullOrEmpty(phoneRegister_shortmessage_input.value) ||
            string.IsNullOrEmpty(phoneRegister_password_input.value) ||
            string.IsNullOrEmpty(phoneRegister_againpassword_input.value))
        {
            SetSpriteFromSelfAtlas(phoneRegister_btn, "btn_common_org");
            return false;
        }
        else
        {
            SetSpriteFromSelfAtlas(phoneRegister_btn, "btn_common_red1");
            return true;
        }
    }


    /// <summary>
    /// 检验官方账号注册按钮是否可以点击
    /// </summary>
    /// <returns></returns>
    bool CheckTiantuoRegisCanClick()
    {
        // Official-account registration has three fields and no code field.
        if (string.IsNullOrEmpty(tiantuo_user_input.value) ||
            string.IsNullOrEmpty(tiantuo_password_input.value) ||
            string.IsNullOrEmpty(tiantuo_againpassword_input.value))
        {
            SetSpriteFromSelfAtlas(tiantuo_btn, "btn_common_org");
            return false;
        }
        else
        {
            SetSpriteFromSelfAtlas(tiantuo_btn, "btn_common_red1");
            return true;
        }
    }



    /// <summary>
    /// Back navigation for the close and other-account buttons. The login panels (1 and 5) go to
    /// panel 2 or 8 depending on m_oneKey, and the register panels (3 and 4) return to Login. Panel
    /// 6 returns to Login2 after a binding, or to Login with the same loginType after a password
    /// change or recovery. Other panels stay as they are.
    /// </summary>
    void HandleCloseLogin()
    {
        if (rootType == 1 || rootType == 5)
        {
            if (TianTuoSDKSys.m_oneKey)
            {
                Open3737SDKRootWindow(2);
            }else
            {
                Open3737SDKRootWindow(8);
            }
        }
        else if (rootType == 3 || rootType == 4)
        {
            Open3737SDKRootWindow(1);
        }
        else if (rootType == 6)
        {
            if (loginOtherType == 1)
            {
                HandlePlayLogin2(m_userName);
            }
            else if (loginOtherType == 2 || loginOtherType == 3)
            {
                HandlePlayLogin(loginType);
            }
        }
    }



    /// <summary>
    /// 点击获取短信
    /// </summary>
    /// <returns></returns>
    void ClickPhoneRegisterGetCode()
    {
        // Requests an SMS code for registration, with 1 as the second argument, only when
        // register_userName passes IsPhoneNumber; otherwise tip 2000039 is shown.
        if (IsPhoneNumber(register_userName))
        {
            // The third argument is empty for registration.
            TianTuoSDKSys.SendMessage_MobilePhone(register_userName, 1, "");
        }
        else
        {
            WindowRoot.ShowTips(2000039);
        }
    }


    /// <summary>
    /// 找回密码获取验证码,
    /// </summary>
    void ClickGetBackPassWordGetCode()
    {
        // The recovery variant reads the panel-6 account field directly, sends 2 as the second
        // argument and repeats the phone number as the third.
        if (IsPhoneNumber(loginOther_visitor_input.value))
        {
            TianTuoSDKSys.SendMessage_MobilePhone(loginOther_visitor_input.value, 2, loginOther_visitor_input.value);
        }
        else
        {
            WindowRoot.ShowTips(2000039);
        }
    }



    /// <summary>
    /// 点击手机号注册
    /// </summary>
    /// <returns></returns>
    void ClickPhoneRegister()
    {
        // Checks the phone format, then the password length through CheckPassWordLegal, then that
        // both passwords match, and stops with a tip at the first failure. The SMS code is sent as
        // typed and is not checked here.
        if (!IsPhoneNumber(register_userName))
        {
            WindowRoot.ShowTips(2000039);
            return;
        }

        if (!CheckPassWordLegal(register_pwd))
        {
            WindowRoot.ShowTips(2000064);
            return;
        }
        if (!register_pwd.Equals(register_secpwd))
        {
            WindowRoot.ShowTips(TextData.GetText(120007));
            return;
        }
        // The wait window opens only after every check has passed, so a rejected form never shows
        // it.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
        TianTuoSDKSys.Register_MobilePhone(register_userName, register_pwd, vcode);
    }

    /// <summary>
    /// 3737的账号 注册
    /// </summary>
    /// <returns></returns>
    void ClickTiantuoRegister()
    {
        // Every check, with its tip, lives in checkUserNameLegal. The request sends an empty
        // string as the third argument.
        if (checkUserNameLegal(register_userName, register_pwd, register_secpwd))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
            TianTuoSDKSys.Register(register_userName, register_pwd, "");
        }
    }

    #region 设置大小
    /// <summary>
    /// Does nothing when the transform or its UISprite is missing, so callers can pass lookups that
    /// may fail.
    /// </summary>
    void SetSpriteWidget(Transform trans, int width, int height)
    {
        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }
        sprite.width = width;
        sprite.height = height;
    }
    #endregion


    /// <summary>
    /// Accepts 6 to 20 characters inclusive: lengths 5 and 21 fail, 6 and 20 pass. The content is
    /// not checked. A null string would throw on Length, so callers pass input values or cached
    /// fields that start empty.
    /// </summary>
    bool CheckPassWordLegal(string password)
    {
        if (password.Length > 20 || password.Length < 6)
        {
            return false;
        }
        return true;
    }





    /// <summary>
    /// Checks run in a fixed order, each showing a tip on failure: empty name (text 1141), password
    /// length (2000064), both passwords empty (text 120007), mismatch (text 120006), then illegal
    /// characters in the name (text 11). It returns true only when every check passes.
    /// </summary>
    bool checkUserNameLegal(string userName, string pwd, string secpwd)
    {
        if (string.IsNullOrEmpty(userName))
        {
            WindowRoot.ShowTips(TextData.GetText(1141));
            return false;
        }

        if (!CheckPassWordLegal(pwd))
        {
            WindowRoot.ShowTips(2000064);
            return false;
        }

        if (string.IsNullOrEmpty(pwd) && string.IsNullOrEmpty(secpwd))
        {
            WindowRoot.ShowTips(TextData.GetText(120007));
            return false;
        }
        else
        {
            if (pwd != secpwd)
            {
                WindowRoot.ShowTips(TextData.GetText(120006));
                return false;
            }
        }
        if (!isLegalCharacters(userName))
        {
            WindowRoot.ShowTips(TextData.GetText(11));
            return false;
        }

        return true;
    }


    bool isLegalCharacters(string strLegal)//判断是否是合法字符（字母，数字，- . @ _）
    {
        // Lowercasing first lets uppercase letters pass through the lowercase range. The test
        // accepts codes 97 to 123 and 48 to 57, plus 45, 46, 64 and 95 for the symbols named
        // above. For example, "Ab_1" becomes "ab_1" and passes, and "a b" fails at the space, code
        // 32. An empty string passes because the loop never runs.
        char[] tmpchar = strLegal.ToLower().ToCharArray();
        for (int i = 0; i < strLegal.Length; i++)
        {
            try
            {
                // Convert.ToInt16 throws OverflowException for char codes above 32767; the catch
                // turns that into a rejection instead of an error.
                short tmp = Convert.ToInt16(tmpchar[i]);
                //不是字母或数字
                if ((tmp < 97 || tmp > 123) && (tmp < 48 || tmp > 57) && (tmp != 45) && (tmp != 46) && (tmp != 64) && (tmp != 95))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// With the length fixed at 11, eleven consecutive digits can only match the whole string, so
    /// the test means exactly eleven digit characters. "12345678901" passes, while "1234567890" and
    /// "1234567890a" fail. In .NET, \d also matches non-ASCII digits. A null argument throws on
    /// Length.
    /// </summary>
    bool IsPhoneNumber(string phoneNumber)
    {
        if (phoneNumber.Length == 11 && Regex.IsMatch(phoneNumber, @"\d{11}"))
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Reached from the PlayerLoginFail event.
    /// </summary>
    void HandleAutoLoginFail()
    {
        // Shows the SDK root and its Login panel and hides the guest panel directly, without
        // Open3737SDKRootWindow, so rootType is not updated and the other sub-panels keep their
        // current visibility.
        Transform loginWindow = GetTrans(m_currentRootTrans, "Login");
        Transform guestRoot = GetTrans(m_currentRootTrans, "GuestLogin");

        SetActive(m_currentRootTrans, true);
        SetActive(loginWindow, true);
        SetActive(guestRoot, false);
    }





    /// <summary>
    /// 初始化LJ的登录
    /// </summary>
    void InitLJSDKRoot()
    {
        // The SDK branches from here on share one pattern: record and show their root node, then,
        // unless m_isForceOut is set, open the wait window and call the SDK's login at once. After
        // a forced logout they wait for the login button, which LoginHandle routes to the same
        // SDK. Many of them reuse one shared root node, so their panels look the same.
        m_currentRootTrans = GetTrans("LJRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            LJSDKSys.LJLogin("");
        }
    }

    /// <summary>
    /// 初始化UC的界面
    /// </summary>
    void InitUCSDKRoot()
    {
        m_currentRootTrans = GetTrans("UCRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            UCSDKSys.UCLogin();
        }


    }

    /// <summary>
    /// 初始化百度的界面
    /// </summary>
    void InitBDSDKRoot()
    {
        m_currentRootTrans = GetTrans("BDRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            BDSDKSys.BDLogin();
        }
    }

    /// <summary>
    /// 初始化小米游戏的界面
    /// </summary>
    void InitMiSDKRoot()
    {
        m_currentRootTrans = GetTrans("MiRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            MiSDKSys.MiLogin();
        }
    }

    /// <summary>
    /// 初始化Oppo游戏的界面
    /// </summary>
    void InitOppoSDKRoot()
    {
        m_currentRootTrans = GetTrans("OPPORoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            OppoSDKSys.oppoLogin();
        }
    }

    /// <summary>
    /// 初始化Vivo游戏的界面
    /// </summary>
    void InitVivoSDKRoot()
    {
        m_currentRootTrans = GetTrans("VIVORoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            vivoSDKSys.vivoLogin();
        }
    }

    /// <summary>
    /// 初始化联想游戏的界面
    /// </summary>
    void InitlenovoSDKRoot()
    {
        m_currentRootTrans = GetTrans("lenovoRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            lenovoSDKSys.lenovoLogin();
        }
    }

    /// <summary>
    /// 初始化华为游戏的界面
    /// </summary>
    void InithuaweiSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            huaweiSDKSys.huaweiLogin();
        }
    }

    /// <summary>
    /// 初始化Sjoy界面
    /// </summary>
    void InitSJoySDKRoot()
    {
        // After a forced logout this branch does not wait for a button; it calls the SDK's account
        // switch immediately.
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            SJoySDKSys.SJoyLogin();
        }
        else
        {
            SJoySDKSys.SJoySwitch();
        }
    }

    /// <summary>
    /// 初始化QuickSDK界面
    /// </summary>
    void InitQuickSDKRoot()
    {
        // This branch uses the SetWindowStatus overload without a resource type. After a forced
        // logout it raises PlayerLogin with empty arguments only if the SDK data still holds a
        // user id, and it always clears the force-out flag so the next open runs the normal login.
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            quickSDKSys.login();
        }
        else
        {
            if (!string.IsNullOrEmpty(CSDKData.m_QuickSDKData.m_quickUID) && EventSys.Instance != null)
            {
                EventSys.Instance.AddEvent(EEventType.PlayerLogin, "", "");
            }
            GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
        }
    }

    /// <summary>
    /// 初始化帕帕界面
    /// </summary>
    void InitPapaSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            papaSDKSys.papaLogin();
        }
    }

    /// <summary>
    /// 初始果盘界面
    /// </summary>
    void InitGuoPanSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            guopanSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始首盟界面
    /// </summary>
    void InitShouMengSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            ShouMengSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始EWan界面
    /// </summary>
    void InitEWanSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            ewanSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始泡椒界面
    /// </summary>
    void InitTorraRexSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            TorraRexSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始7k7k界面
    /// </summary>
    void Init7k7kSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            _7k7kSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始青鸢界面
    /// </summary>
    void InitPelteVoSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            PelteVoSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始SiPu界面
    /// </summary>
    void InitJalraNixSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            JalraNixSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始BeldeVio界面
    /// </summary>
    void InitBeldeVioSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            beldevioSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始MaHua界面
    /// </summary>
    void InitMaHuaSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            mahuaSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始8868界面
    /// </summary>
    void Init8868SDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            Ju8868SDKSys.Login();
        }
    }

    /// <summary>
    /// 初始三星界面
    /// </summary>
    void InitSamsungSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            SamsungSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始努比亚界面
    /// </summary>
    void InitNubiaSDKRoot()
    {
        // A forced logout here leads to the SDK's logout call instead of a login.
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            NubiaSDKSys.Login();
        }
        else
        {
            NubiaSDKSys.Logout();
        }
    }

	/// <summary>
	/// 初始57KSDK界面
	/// </summary>
	void Init57KSDKRoot()
	{
		// This path calls Login(false), while LoginHandle passes true to the same SDK.
		m_currentRootTrans = GetTrans("huaweiRoot");
		SetActive(m_currentRootTrans, true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
			K57KSDKSys.Login(false);
		}

	}

    void Init07073SDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            SY07073SDKSys.Login();
        }
    }

    /// <summary>
    /// 初始EFun界面
    /// </summary>
    void InitRalviLorSDKRoot()
    {
        // For the four Android variants checked below, the automatic login is replaced by a stored
        // agreement check. The iOS variants skip that block and get the usual wait window and
        // login call.
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            //这些平台需先同意隐私协议和用户协议，未同意时不自动登录，等待用户点击登录
            if (ENUM_SDK_PLATFORM.ESP_idn_RalviLor == Version.Instance.GetCurrentSdkPlatform() || ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1 == Version.Instance.GetCurrentSdkPlatform() ||
                ENUM_SDK_PLATFORM.ESP_tl_RalviLor == Version.Instance.GetCurrentSdkPlatform() || ENUM_SDK_PLATFORM.ESP_vn_RalviLor == Version.Instance.GetCurrentSdkPlatform())
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as not
                // yet agreed and nothing happens until the user acts. A value of 1 or more opens
                // the notice step instead of logging in.
                if (PlayerPrefs.GetInt("ralvilorLogin") < 1)//没有隐私用户协议
                {
                    return;
                }
                else
                {
                    RalviLorSDKSys.notice(true);
                    return;
                }
            }

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            RalviLorSDKSys.login();
        }
    }

    /// <summary>
    /// 初始今日头条界面
    /// </summary>
    void InitJRTTSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            JinRiTouTiaoSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始靠谱手机界面
    /// </summary>
    void InitKaopuSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            kaopuSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始靠谱PC界面
    /// </summary>
    void InitKaopuPCSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            kaopuPCSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始乐视SDK界面
    /// </summary>
    void InitLeTVSDKRoot()
    {
        // After a forced logout this branch calls Login(true) and clears m_isForceOut at once, so
        // a later reopen takes the Login(false) path again.
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            LeTVSDKSys.Login(false);
        }
        else
        {
            LeTVSDKSys.Login(true);

            GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
        }
    }

    /// <summary>
    /// 初始搜狗的登录
    /// </summary>
    void InitsogouSDKRoot()
    {
        m_currentRootTrans = GetTrans("sogouRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            sogouSDKSys.sogouLogin();
        }
    }

    /// <summary>
    /// 初始360的登录
    /// </summary>
    void Initqihoo360SDKRooot()
    {
        m_currentRootTrans = GetTrans("qihoo360Root");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            Qihoo360SDKSys.Login360();
        }
    }

    /// <summary>
    /// 初始金立的登录
    /// </summary>
    void InitjinliSDKRoot()
    {
        // The login call receives true when the user was not forced out and false after a forced
        // logout.
        m_currentRootTrans = GetTrans("jinliRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            jinliSDKSys.jinliLogin(true);
        }
        else
        {
            jinliSDKSys.jinliLogin(false);
        }
    }

    /// <summary>
    /// 初始拇指玩的登陆
    /// </summary>
    void InitmzwSDKRoot()
    {
        m_currentRootTrans = GetTrans("mzwRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            mzwSDKSys.mzwLogin();
        }
    }

    /// <summary>
    /// 初始应用汇的登录
    /// </summary>
    void InityyhSDKRoot()
    {
        m_currentRootTrans = GetTrans("yyhRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            yyhSDKSys.yyhLogin();
        }
    }

    /// <summary>
    /// 初始PPSSDK的界面
    /// </summary>
    void InitppsSDKRoot()
    {
        // After a forced logout this branch raises PlayerLogin with empty credentials and clears
        // the flag instead of waiting for a button.
        m_currentRootTrans = GetTrans("ppsRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            ppsSDKSys.ppsLogin();
        }
        else
        {
            if (EventSys.Instance != null)
            {
                EventSys.Instance.AddEvent(EEventType.PlayerLogin, "", "");
            }
            GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
        }
    }

    /// <summary>
    /// 初始HTCSDK的界面
    /// </summary>
    void InithtcSDKRoot()
    {
        m_currentRootTrans = GetTrans("htcRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            HTCSDKSys.HTCLogin();
        }
    }

    /// <summary>
    /// 初始酷狗游戏SDK的界面
    /// </summary>
    void InitkugouSDKRoot()
    {
        m_currentRootTrans = GetTrans("kugouRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            kugouSDKSys.kugouLogin();
        }
    }

    /// <summary>
    /// 初始酷派SDK的界面
    /// </summary>
    void InitcoolpadSDKRoot()
    {
        // Like the branch above, a forced logout here raises PlayerLogin at once and clears the
        // flag.
        m_currentRootTrans = GetTrans("coolpadRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);

            coolpadSDKSys.CoolPadLogin();
        }
        else
        {
            if (EventSys.Instance != null)
            {
                EventSys.Instance.AddEvent(EEventType.PlayerLogin, "", "");
            }
            GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
        }
    }

    /// <summary>
    /// 初始4399平台SDK的界面
    /// </summary>
    void Initm4399SDKRoot()
    {
        m_currentRootTrans = GetTrans("m4399Root");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            m4399SDKSys.m4399Login();
        }
    }

    /// <summary>
    /// 初始优酷游戏SDK的界面
    /// </summary>
    void InityoukuSDKRoot()
    {
        m_currentRootTrans = GetTrans("youkuRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            youkuSDKSys.youkuLogin();

        }
    }

    /// <summary>
    /// 初始豌豆荚SDK的界面
    /// </summary>
    void InitWdjSDKRoot()
    {
        m_currentRootTrans = GetTrans("wdjRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            wdjSDKsys.wdjLogin();
        }
    }

    /// <summary>
    /// 初始anzhiSDK的界面
    /// </summary>
    void InitanzhiSDKRoot()
    {
        m_currentRootTrans = GetTrans("anzhiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            anzhiSDKSys.anzhiLogin();
        }
    }
    /// <summary>
    /// 初始meizu的界面
    /// </summary>
    void InitmeizuSDKRoot()
    {
        // Only shows its root. No login call is made here, so the login button's LoginHandle case
        // is the only path to this SDK.
        m_currentRootTrans = GetTrans("meizuRoot");
        SetActive(m_currentRootTrans, true);
    }
    /// <summary>
    /// 初始dangleSDK的界面
    /// </summary>
    void InitdangleSDKRoot()
    {
        m_currentRootTrans = GetTrans("dangleRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            dangleSDKSys.dangleLogin();
        }
    }
    /// <summary>
    /// 初始电信爱游戏SDK的界面
    ///</summary>
    void InitdianxinSDKRoot()
    {
        m_currentRootTrans = GetTrans("dianxinRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            dianxinSDKSys.dianxinLogin();
        }
    }

    /// <summary>
    /// 初始新浪SDK的界面
    /// </summary>
    void InitsinaSDKRoot()
    {
        m_currentRootTrans = GetTrans("xinlangRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            xinlangSDKSys.sinaLogin();
        }
    }

    /// <summary>
    /// 初始PPTVSDK的界面
    /// </summary>
    void InitpptvSDKRoot()
    {
        m_currentRootTrans = GetTrans("pptvRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            pptvSDKSys.pptvLogin();
        }
    }

    /// <summary>
    /// Empty, so these platforms get no panel from InitSDKRoot. LoginHandle starts them by calling
    /// InitSDK with a region string.
    /// </summary>
    void InitP1767SDKRoot()
    {

    }

    /// <summary>
    /// 初始VTCSDK界面
    /// </summary>
    void InitVTCSDKRoot()
    {
        m_currentRootTrans = GetTrans("vtcRoot");
        SetActive(m_currentRootTrans, true);

        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            VTCSDKSys.VTCLogin();
        }
    }

    /// <summary>
    /// 初始韩国SDK界面
    /// </summary>
    void InitKoreanSDKRoot()
    {
        m_currentRootTrans = GetTrans("KoreanRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            KoreanSDKSys.LaohuLogin();
        }
    }

    /// <summary>
    /// 初始泡椒日韩SDK界面
    /// </summary>
    void InitTorraRexRHSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            TorraRexRHSDKSys.Login();
        }
    }

    /// <summary>
    /// 初始夜神SDK界面
    /// </summary>
    void InitYeShenSDKRoot()
    {
        m_currentRootTrans = GetTrans("huaweiRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            YeShenSDKSys.Login();
        }
    }

    /// <summary>
    /// Downloads an HTML login notice named after the platform's numeric enum value; for example,
    /// value 12 requests "loginNotice/12.html" under NOTICE_URL. On success the text is stored in
    /// CAccMgr, the user notice window opens and the text appears on normalNoticeTitle; any error
    /// hides that label. The request is disposed in both cases.
    /// </summary>
    IEnumerator StartRequestNotice()
    {
        WWW m_noticeRequest = new WWW(Constants.NOTICE_URL + "loginNotice/" + (int)Version.Instance.GetCurrentSdkPlatform() + ".html");
        Transform normalNoticeTitle = GetTrans(GetTrans("SDKRoot"), "normalNoticeTitle");
        SetActive(normalNoticeTitle, false);
        while (!m_noticeRequest.isDone)
        {
            // Waits about one frame between isDone checks, so the coroutine does not block.
            yield return new WaitForSeconds(Time.deltaTime);
        }
        if (string.IsNullOrEmpty(m_noticeRequest.error))
        {
            // The stored text is what the user notice window opened next can show.
            CAccMgr.Instance.m_strPublicNotice = m_noticeRequest.text;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.user_notice_ui_window, RessType.RT_CommonWindow, true, 0);
            SetActive(GetTrans("normalNoticeTitle"), true);
            SetLabel(GetTrans("normalNoticeTitle"), m_noticeRequest.text);
        }
        else
        {
            SetActive(GetTrans("normalNoticeTitle"), false);
        }
        m_noticeRequest.Dispose();
    }

	/// <summary>
	/// Sends the real-name panel's two inputs to RealNameVerify, with the PassWord field's value
	/// first and the UserName field's value second. The callback repeats the end of InitServerView
	/// for the server held in m_server.
	/// </summary>
	void OnClickRenZheng()
	{
		UIInput user = GetTrans(GetTrans("renzhen"), "UserName").GetComponent<UIInput>();
		string pwd = GetTrans(GetTrans("renzhen"), "PassWord").GetComponent<UIInput>().value;
		string username = user.value;
		TianTuoSDKSys.RealNameVerify(pwd, username, delegate() {
			ShowPublicNotice(m_server.stat.load);
			OnShowServerView(m_server);
			CNetSys.Instance.m_stClientData.zid = m_server.sid;
			CNetSys.Instance.SaveLoginData();
		});
	}


    IEnumerator WaitServerListClicked()
    {
        //等服务器列表UI层级显示完成，因为刚生成时给出的位置是错的
        yield return new WaitForEndOfFrame();
        Transform serverList = GetTrans("ServerList");
        float height = serverList.GetComponent<UISprite>().height;
        // The popup is placed at the list's local y plus its sprite height; for example, y = -200
        // and height 40 give -160.
        TortaDorUITools.SetPopupPos(transform, serverList.localPosition.y + height);
    }

    /// <summary>
    /// CheckBtnCanClick can veto the click before the base handler runs. The switch then dispatches
    /// on the clicked object's name, so renaming a button in the prefab means changing its case
    /// here too.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
            return;
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }
        switch (gb.name)
        {
            case "loginBtn":
            case "loginBtn1":
                LoginHandle();
                break;
            case "loginBtn_renzheng":
                OnClickRenZheng();
                break;
            case "btnQQ":
                LoginByQQ();
                break;
            case "btnWecat":
                LoginByWeCat();
                break;
            case "registerAccount": //跳转注册账号页面
                HandleRegister();
                break;
            case "GuestLogin": //游客登录
                HandleGuestLogin();
                break;
            case "PhoneLogin":  //跳到手机号登陆页面
                HandlePlayLogin(1); //1
                break;
            case "tiantuoLogin":  //跳转到官方账号登陆页面
                HandlePlayLogin(2); //2
                break;
            case "ico_forget":  //点击跳转到找回密码界面
                ClickLoginOther(3);
                break;
            case "ico_modification":  //点击跳到修改密码
                ClickLoginOther(2);
                break;
            case "binding":  //点击跳转到，账号绑定界面
                ClickLoginOther(1);
                break;
            case "registerBtn_1":  //手机号注册
                ClickPhoneRegister();
                break;
            case "registerBtn_2": //点击官方账号注册
                ClickTiantuoRegister();
                break;
            case "Verification_1":  //手机账号获取验证码
                ClickPhoneRegisterGetCode();
                break;
            case "Verification_2":  //找回密码获取验证码
                ClickGetBackPassWordGetCode();
                break;
            case "LoginOtherBtn":// 登录其他账户的按钮
                ClickLoginOtherBtn();
                break;
            case "otherAccount":
            case "closebtn":
                HandleCloseLogin();
                break;
            case "logo":
                HandlePressLog();
                break;
            case "OnBtnEnterAccCenter":
                m_showAccList = !m_showAccList;
                HandleShowAccList();
                break;
            case "btn_change": //切换服务器
                OnBtnChangeClicked();
                break;
            case "btn_enter": //选择服务器，并进入游戏
                OnBtnEnterClicked();
                break;
            case "accoutBtn": //账号中心
                OnBtnEnterAccCenter();
                break;
            case "setbtn": //退出账号
                OnClickPlayCenter();
                break;
            case "gongGaoBtn":
				// The login notice window opens only after GeneralNoticeData calls back.
				serverNoticeWindow.GeneralNoticeData(delegate() {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window);
                });
                break;
            case "ServerList":
                StartCoroutine(WaitServerListClicked());
                break;
            case "noticeTitle":
                SetActive(GetTrans("noticeTitle"), false);
                break;
            case "agreeBtn":
                HandleClickAgreeBtn(false);
                break;
            case "userAgreements":
            case "agreemLabel":
                HandleUserAgreementsBtn();
                break;
        }
        // Account items are not in the switch and are matched by name here. For example,
        // "accNameItem3" loses its 11-character prefix, leaving "3", so record 3 is selected. The
        // name comes from SetOldScrItem, and int.Parse throws if the rest of a matching name is
        // not a number.
        if (gb.name.Contains(m_accItemName))
        {
            int index = int.Parse(gb.name.Substring(m_accItemName.Length, gb.name.Length - m_accItemName.Length));
            HandleSelectAccRecord(index);
        }
    }
    /// <summary>
    /// Uses == 20, so the dump happens once per reset; further presses log nothing until InitWindow
    /// resets pressNum. It logs the build type, the environment, the tracking id, the update
    /// address, the release server domain and IP (chosen by the pre-publish flag and the device
    /// platform) and both version numbers.
    /// </summary>
    void HandlePressLog()
    {
        pressNum++;
        if (pressNum == 20)
        {
            TortaDorWindowMgr.Instance.Log("本程序为" + (Constants.RELEASE ? "发布版本" : "测试版本"));
            TortaDorWindowMgr.Instance.Log("本程序为" + (Constants.WITH_RELEASE_EXP ? "正式环境" : "沙盒环境"));
            TortaDorWindowMgr.Instance.Log("DataEyeID=" + Constants.DATAEYE_ID);
            TortaDorWindowMgr.Instance.Log("更新地址=" + Constants.UPDATE_URL);
            if (Constants.RELEASE)
            {
                if (Version.Instance.m_isPrePublish)
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.PRE_IOS_SVR_DOMAIN);
                        TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.PRE_IOS_SVR_IP);
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.PRE_ANDROID_SVR_DOMAIN);
                        TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.PRE_ANDROID_SVR_IP);
                    }
                }
                else
                {
                    TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.SVR_DOMAIN_NAME);
                    TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.SVR_IP);
                }
            }
            TortaDorWindowMgr.Instance.Log("程序版本号=" + Constants.APP_VERSION);
            TortaDorWindowMgr.Instance.Log("资源版本号=" + Constants.RESS_VERSION);
        }
    }

    /// <summary>
    /// Shows or hides the current panel's saved-account dropdown from m_showAccList and, when it is
    /// shown, rebuilds accList and the item count. On the Login panel only non-guest records of the
    /// current kind are listed: 11-digit names for loginType 1, other names for anything else.
    /// Other rootType values do nothing.
    /// </summary>
    void HandleShowAccList()
    {
        if (rootType == 1)
        {
            Transform loginWindow = GetTrans(m_currentRootTrans, "Login");
            Transform accListTrans = GetTrans(loginWindow, "old_username");
            SetActive(accListTrans, m_showAccList);
            // activeSelf reflects the SetActive just above, so the list is rebuilt only when it is
            // being opened.
            if (accListTrans.gameObject.activeSelf)
            {
				// The scroll view and its item prefab are set up once; later calls only refresh
				// the item count.
				if(m_LoginScr == null)
				{
					m_LoginScr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans(loginWindow, "accListScroll").gameObject);
                    GameObject prefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_accItemName, RessStorgeType.RST_Never);
					m_LoginScr.Init(GetTrans(loginWindow, "accListScroll"),prefab,null,null,null,m_vecDelt,new Vector2(1,3),LimitScrollViewDirection.SVD_Vertical);
					m_LoginScr.SetInitItemCall(delegate(Transform trans,int index)
					{
						SetOldScrItem(trans,index);
					});
				}

				accList = new List<CDLoginData>();
				for (int i = 0; i < CNetSys.m_stLoginRecordList.accList.Count; i++)
				{
					if (!CNetSys.m_stLoginRecordList.accList[i].m_isGuestLogin)
					{
						if (loginType == 1)
						{
							if (IsPhoneNumber(CNetSys.m_stLoginRecordList.accList[i].name))
							{
								accList.Add(CNetSys.m_stLoginRecordList.accList[i]);
							}
						}
						else
						{
							if (!IsPhoneNumber(CNetSys.m_stLoginRecordList.accList[i].name))
							{
								accList.Add(CNetSys.m_stLoginRecordList.accList[i]);
							}
						}
					}

				}
				m_LoginScr.InitItemCount(accList.Count,true);
            }
        }
        else if (rootType == 5)
        {
            Transform loginWindow = GetTrans(m_currentRootTrans, "Login2");
            Transform accListTrans = GetTrans(loginWindow, "old_username");
            SetActive(accListTrans, m_showAccList);
            if (accListTrans.gameObject.activeSelf)
            {
				if(m_login2Scr == null)
				{
					m_login2Scr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans(loginWindow, "accListScroll").gameObject);
                    GameObject prefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "accNameItem", RessStorgeType.RST_Never);
					m_login2Scr.Init(GetTrans(loginWindow, "accListScroll"),prefab,null,null,null,m_vecDelt,new Vector2(1,3),LimitScrollViewDirection.SVD_Vertical);
					m_login2Scr.SetInitItemCall(delegate(Transform trans,int index)
					{
						SetOldScrItem(trans,index);
					});
				}
				// On Login2 this assigns the shared record list itself, so accList indices match
				// CNetSys.m_stLoginRecordList.accList, guest records included.
				accList = CNetSys.m_stLoginRecordList.accList;
				m_login2Scr.InitItemCount(accList.Count,true);
            }
        }
    }

	/// <summary>
	/// 设置其他账号列表的项
	/// </summary>
	void SetOldScrItem(Transform trans,int index)
	{
		// Renames the recycled item so its name carries its index for HandleWidgetClick. Guests
		// get the account icon, 11-digit names the phone icon and others the official logo, with
		// the same sizes the login panels use.
		trans.name = m_accItemName +  index;
		SetLabel(GetTrans(trans, "label"), accList[index].name);
		if (accList[index].m_isGuestLogin)
		{
			SetSpriteWidget(GetTrans(trans, "ico"), 30, 44);

			SetSpriteFromSelfAtlas(GetTrans(trans, "ico"), "ico_login_account");
		}
		else
		{
			if (IsPhoneNumber(accList[index].name))
			{
				SetSpriteWidget(GetTrans(trans, "ico"), 26, 44);
				SetSpriteFromSelfAtlas(GetTrans(trans, "ico"), "ico_login_phone");
			}
			else
			{
				SetSpriteWidget(GetTrans(trans, "ico"), 40, 35);
				SetSpriteFromSelfAtlas(GetTrans(trans, "ico"), "logo_tiantuolg");
			}
		}
	}

	/// <summary>
	/// 选择其他账号列表的项
	/// </summary>
    void HandleSelectAccRecord(int index)
    {
        // The chosen record, through CNetSys.CloneClientData, becomes the current client data, and
        // its name and password fill m_userName and m_password. The list is then hidden and the
        // panel reopened so its fields and icon show the new account.
        CNetSys.Instance.m_stClientData = CNetSys.CloneClientData(accList[index]);
        m_userName = CNetSys.Instance.m_stClientData.name;
        m_password = CNetSys.Instance.m_stClientData.password;
        m_showAccList = false;
        HandleShowAccList();
        if (rootType == 1)
        {
            HandlePlayLogin(loginType);
        }
        else if (rootType == 5)
        {
            HandlePlayLogin2(m_userName);
        }
    }

    /// <summary>
    /// Triggered by loginBtn and loginBtn1. It opens the wait window, schedules its removal after
    /// 10 seconds whatever the outcome, then calls the platform's login. Several SDKs get an
    /// account-switch or logout call instead when m_isForceOut is set.
    /// </summary>
    void LoginHandle()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
        }, 10.0f);
        bool isForceOut = GameRoot.GetGameSystem<CNetSys>().m_isForceOut;
        bool isGuest = false;
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_Debug:
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, m_userName, m_password);
                break;
            case ENUM_SDK_PLATFORM.ESP_TianTuo:
            case ENUM_SDK_PLATFORM.ESP_IPAY:
            case ENUM_SDK_PLATFORM.ESP_TianTuoHD:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
            case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
            case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
            case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
            case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
            case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
                // Panel 5 logs in with the stored m_userName and m_password, and panel 1 with the
                // two inputs. In both, isGuest comes from saved client data only when name and
                // password match it exactly, so different credentials always log in as non-guest.
                // Other rootType values make no call.
                if (rootType == 5)
                {
                    if (m_userName == null || m_userName.Length <= 0)
                    {
                        return;
                    }

                    if (m_userName == GameRoot.GetGameSystem<CNetSys>().m_stClientData.name && m_password == GameRoot.GetGameSystem<CNetSys>().m_stClientData.password)
                        isGuest = GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin;
                    TianTuoSDKSys.Login(m_userName, m_password, isGuest, true);
                }
                else if (rootType == 1)
                {
                    if (login_user_input.value == GameRoot.GetGameSystem<CNetSys>().m_stClientData.name && login_password_input.value == GameRoot.GetGameSystem<CNetSys>().m_stClientData.password)
                        isGuest = GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin;
                    TianTuoSDKSys.Login(login_user_input.value, login_password_input.value, isGuest, true);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                LJSDKSys.LJLogin("");
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                UCSDKSys.UCLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                BDSDKSys.BDLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_MI:
                MiSDKSys.MiLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                OppoSDKSys.oppoLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_vivo:
                if (isForceOut)
                {
                    vivoSDKSys.vivoSwitchLogin();
                }
                else
                {
                    vivoSDKSys.vivoLogin();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                lenovoSDKSys.lenovoLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                huaweiSDKSys.huaweiLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                if (isForceOut)
                {
                    sogouSDKSys.sogouSwitchAccount();
                }
                else
                {
                    sogouSDKSys.sogouLogin();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                Qihoo360SDKSys.Login360();
                break;
            case ENUM_SDK_PLATFORM.ESP_jinli:
                if (isForceOut)
                {
                    jinliSDKSys.jinliLogin(true);
                }
                else
                {
                    jinliSDKSys.jinliLogin(false);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                yyhSDKSys.yyhLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                if (isForceOut)
                {
                    ppsSDKSys.ppsSwitchAccount();
                }
                else
                {
                    ppsSDKSys.ppsLogin();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_htc:
                if (isForceOut)
                {
                    HTCSDKSys.HTCSwitchAccount();
                }
                else
                {
                    HTCSDKSys.HTCLogin();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_kugou:
                kugouSDKSys.kugouLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                coolpadSDKSys.CoolPadLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                m4399SDKSys.m4399Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                youkuSDKSys.youkuLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                wdjSDKsys.wdjLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                anzhiSDKSys.anzhiLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                meizuSDKsys.meizuLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                dangleSDKSys.dangleLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_dianxin:
                dianxinSDKSys.dianxinLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                pptvSDKSys.pptvLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767:
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
                // These platforms start by initializing the SDK with a region code, "TW" or "CN",
                // instead of calling a login method.
                p1767SDKSys.InitSDK("TW");
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android:
                p1767SDKSys.InitSDK("CN");
                break;
            case ENUM_SDK_PLATFORM.ESP_VTC_android:
                VTCSDKSys.VTCLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_VTC_ios:
                VTCSDKSys.VTCLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_Korean_Google:
            case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
            case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
                if (isForceOut)
                {
                    KoreanSDKSys.LaohuLogout();
                }
                else
                {
                    KoreanSDKSys.LaohuLogin();
                }
                break;
            // Both branches below call SJoySwitch, so the force-out flag makes no difference for
            // this SDK.
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                if (isForceOut)
                    SJoySDKSys.SJoySwitch();
                else SJoySDKSys.SJoySwitch();
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                JinRiTouTiaoSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                kaopuSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_leshi:
                if (isForceOut)
                {
                    LeTVSDKSys.Login(true);
                }
                else
                {
                    LeTVSDKSys.Login(false);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                kaopuPCSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                quickSDKSys.login();
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                papaSDKSys.papaLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                guopanSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                ShouMengSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                ewanSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRex:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF:
                TorraRexSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ:
                JalraNixSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_7K7K_iOS:
                _7k7kSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY:
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS:
                PelteVoSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                beldevioSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_MaHua:
                mahuaSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Ju8868SDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                K57KSDKSys.Login(true);
                break;
            case ENUM_SDK_PLATFORM.ESP_sy07073:
                SY07073SDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESM_samsung:
                SamsungSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESM_nubia:
                NubiaSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                TorraRexRHSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                YeShenSDKSys.Login();
                break;
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
                RalviLorSDKSys.login();
                break;
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
                // On these Android builds, pressing login opens the notice or agreement step first
                // instead of logging in directly, matching InitRalviLorSDKRoot.
                RalviLorSDKSys.notice(true);
                break;
        }
        // Cleared on every path except the early return for an empty panel-5 name, so the next
        // press makes a plain login call.
        GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
    }

    /// <summary>
    /// QQ登陆
    /// </summary>
    void LoginByQQ()
    {
        // The two social-login buttons share one flow: wait window, SDK call, clear the force-out
        // flag, and hide the wait window after 10 seconds whatever the result.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
        MSDKSys.LoginByQQ();
        GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
        }, 10.0f);
    }
    /// <summary>
    /// 微信登录
    /// </summary>
    void LoginByWeCat()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
        MSDKSys.LoginByWecat();
        GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
        }, 10.0f);
    }

    /// <summary>
    /// Called by name from the popup's onChange and passes the selected display name to
    /// setCurServer.
    /// </summary>
    public void onServerChange()
    {
        GameRoot.GetGameSystem<CNetSys>().setCurServer(m_uiList.value);
    }

    /// <summary>
    /// Acts only while the window is open and only for the platforms listed; other platforms keep
    /// the wait window until their own callbacks or timers close it.
    /// </summary>
    public void HandleBackToGame()
    {
        if (m_open)
        {
            switch (Version.Instance.GetCurrentSdkPlatform())
            {
                case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
                case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
                case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
                    break;
            }
        }
    }



    /// <summary>
    /// Entry point after a successful login. When real-name checking is on and not yet passed, the
    /// server is held in m_server and panel 7 opens. Otherwise the notice is refreshed, the server
    /// view is shown, the server id becomes the client's zone and the login data is saved.
    /// ShowPublicNotice has to run before OnShowServerView, because only its callback sets
    /// m_openedNotice.
    /// </summary>
    public void InitServerView(SCDirServer server)
    {

        if (TianTuoSDKSys.m_realName && !TianTuoSDKSys.m_realNameVerified)
        {
			m_server = server;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
            Open3737SDKRootWindow(7);
            return;
        }

        ShowPublicNotice(server.stat.load);
        OnShowServerView(server);
        CNetSys.Instance.m_stClientData.zid = server.sid;
        CNetSys.Instance.SaveLoginData();
    }

    /// <summary>
    /// Until the notice has been handled, it reschedules itself one frame later with no limit on
    /// retries, so the view appears on the first frame after ShowPublicNotice's callback. It then
    /// swaps to the logined root, fills svrItem, lays out the account buttons, reserves the render
    /// layers if needed and hides the wait window.
    /// </summary>
    private void OnShowServerView(SCDirServer server)
    {
        if (m_openedNotice)
        {
            SetActive(GetTrans("login"), false);
            SetActive(GetTrans("logined"), true);
            SetLabel(GetTrans("agreemLabel"), TextData.GetText(72018));
            InitSvrItem(GetTrans("svrItem"), server);
            ShowAccCenterBtn();
            InitHouziHigh();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
        }
        else
        {
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate ()
            {
                OnShowServerView(server);

            }, 1);
        }

    }




    /// <summary>
    /// Only raises PlayerChangeServer; nothing on this window changes here.
    /// </summary>
    void OnBtnChangeClicked()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerChangeServer);
    }

    /// <summary>
    /// Entry requires the agreement checkbox (m_hasSelect), otherwise tip 72019 is shown. A click
    /// starts LoginSvrCoroutine only if none has started, the timeout has reset the throttle, or
    /// more than 3 seconds have passed. For example, a click at time 10 starts it, one at 12 is
    /// ignored and one at 13.5 starts another.
    /// </summary>
    void OnBtnEnterClicked()
    {
        if (m_hasSelect)
        {
            //3秒内不重复进入
            if (m_isEnterClick == 0 || Time.time - m_isEnterClick > 3)
            {
                StartCoroutine(LoginSvrCoroutine());
                m_isEnterClick = Time.time;
            }
        }
        else
        {
            WindowRoot.ShowTips(72019);
        }
    }


    /// <summary>
    /// Zero means no pending entry attempt. LoginSvrCoroutine sets it back to zero after a timeout,
    /// so the next click is not throttled.
    /// </summary>
    private float m_isEnterClick = 0;//点击进入按钮的时间

    /// <summary>
    /// Cleared when an entry attempt starts; if it is set to true while the coroutine waits, the
    /// timeout error window is suppressed.
    /// </summary>
    static public bool m_whiteLimit = false;
    /// <summary>
    /// Accumulated wait for the current entry attempt, reset at its start.
    /// </summary>
    float m_loginUseTime = 0;

    /// <summary>
    /// Waits for the resource pack, raises the login-to-server and report events, then waits for
    /// the game to leave LoginState. If it is still in that state after about 10 seconds and
    /// m_whiteLimit was not set, the wait window closes, the network error window appears and the
    /// click throttle is released.
    /// </summary>
    IEnumerator LoginSvrCoroutine()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);

        while (!GameRoot.Instance.m_loadThrad.CheckPackDone())
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginToSvr);
        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, DataEyeSys.EnumLoginEvt.ELE_Regist);
        m_whiteLimit = false;
        m_loginUseTime = 0;
        // Each pass adds one deltaTime, so the limit measures summed frame times rather than a
        // timer. Leaving LoginState sooner ends the loop with a value under 10, and no error is
        // shown.
        while (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.LoginState && m_loginUseTime < 10)
        {
            m_loginUseTime += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
        if (m_loginUseTime >= 10 && !m_whiteLimit)
        {

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);

            CNetSys.Instance.ShowErrorWindow(true);
            m_isEnterClick = 0;


        }
    }


    /// <summary>
    /// Last zone notice text parsed from the maintenance JSON.
    /// </summary>
    private string m_zoneNotice = "";

    /// <summary>
    /// For a server under maintenance it fetches "zoneNotice/&lt;zid&gt;.json" under NOTICE_URL and
    /// shows the "context" field on noticeTitle; any other load hides noticeTitle. For every load
    /// it then refreshes the notice data, and that callback sets m_openedNotice.
    /// </summary>
    public void ShowPublicNotice(DirServerLoad svrLoad)
    {

        if (svrLoad == DirServerLoad.maintenance)
        {
            string publicNoticeUrl = Constants.NOTICE_URL + "zoneNotice/";
            SetActive(GetTrans("noticeTitle"), false);
            string strurl = publicNoticeUrl + CNetSys.Instance.m_stClientData.zid.ToString() + ".json";
            CABLoadSys.Instance.StartWWW(strurl, delegate (string txt)
            {
                // A reply of "-1" is treated as no notice and hides the title.
                if (txt == "-1")
                {
                    SetActive(GetTrans("noticeTitle"), false);
                }
                else
                {

                    // Any exception while parsing the reply or reading "context" hides the title
                    // instead of escaping the callback.
                    try
                    {
                        JsonData p_jd = JsonMapper.ToObject(txt);

                        m_zoneNotice = p_jd["context"].ToString();

                        SetActive(GetTrans("noticeTitle"), true);
                        SetLabel(GetTrans("noticeTitle"), m_zoneNotice);
                    }
                    catch
                    {
                        SetActive(GetTrans("noticeTitle"), false);
                    }
                }
            });
        }
        else
        {
            SetActive(GetTrans("noticeTitle"), false);
        }

        serverNoticeWindow.RefreshNoticeData(delegate ()
        {
            // The pop-up shows only while the window is open, in state 1, and not yet shown since
            // the last state-1 close.
            if (m_open == true && m_openWin == true && m_state == 1)
            {
                m_openWin = false;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window);
            }

            // Set whatever the checks above decided, which releases OnShowServerView's per-frame
            // wait.
            m_openedNotice = true;
        });
    }


    /// <summary>
    /// Logs out to the login form: resets the network token, reopens the window in state 0 and asks
    /// the SDK layer to log out too, except on ESP_anzhi or when state is "1". A button press
    /// passes the empty default, so it logs the SDK out on every other platform.
    /// </summary>
    void OnClickPlayCenter(string state = "")
    {
        GameRoot.GetGameSystem<CNetSys>().ResetToken();
        InitWindow(true, 0);
        if (Version.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_anzhi && state != "1")
        {
            CSDKData.SDKLogout();
        }
    }
    /// <summary>
    /// Agreement checkbox state. It starts true, agreeBtn flips it, and OnBtnEnterClicked requires
    /// it.
    /// </summary>
    private bool m_hasSelect = true;

    public void SwitchAccountTw()
    {
    }


    /// <summary>
    /// Shows or hides the account button by platform and always hides setbtn.
    /// </summary>
    public void ShowAccCenterBtn()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MI || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_coolpad
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_wdj || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dianxin)
        {
            SetActive(GetTrans("accoutBtn"),false);
        }
        else
        {
            SetActive(GetTrans("accoutBtn"), true);
        }
        SetActive(GetTrans("setbtn"), false);
        Transform topLeft = GetTrans("topLeft");
        // Only active children are packed from right to left: the first goes to (-66, -54), the
        // next to (-156, -54), the third to (-246, -54). Inactive children keep their old
        // positions.
        Vector3 nextPos = new Vector3(-66, -54, 0);
        for (int i = 0; i < topLeft.childCount; i++)
        {
            Transform child = topLeft.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = nextPos;
                nextPos.x -= 90;
            }
        }

        // Shows the checkbox mark for the current agreement state and sets the yybOther toggle for
        // the listed platforms.
        SetActive(GetTrans("select"), m_hasSelect);
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byz ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_bayws || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_banyws)
        {
            SetActive(GetTrans("yybOther"), true);
        }
        else
        {
            SetActive(GetTrans("yybOther"), false);
        }
    }

    /// <summary>
    /// The account-panel platforms reset the token and return to the login form without an SDK
    /// logout, and two platforms call their SDK's account switch. All others go through
    /// OnClickPlayCenter, which also logs the SDK out.
    /// </summary>
    void OnBtnEnterAccCenter()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TianTuo ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ddz_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dxt_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_jztg_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qtzj_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TianTuoHD ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            CNetSys.Instance.ResetToken();
            InitWindow(true, 0);
        }
        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_pps)
        {
            ppsSDKSys.ppsSwitchAccount();
        }
        else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_EWan)
        {
            ewanSDKSys.SwitchAccount();
        }
        else
        {
            OnClickPlayCenter();
        }
    }


    /// <summary>
    /// forceAgree always checks the box; otherwise each press flips it. The select mark mirrors the
    /// new value.
    /// </summary>
    void HandleClickAgreeBtn(bool forceAgree)
    {
        if (forceAgree)
        {
            m_hasSelect = true;
        }
        else
        {
            m_hasSelect = !m_hasSelect;
        }

        SetActive(GetTrans("select"), m_hasSelect);
    }

    void HandleUserAgreementsBtn()
    {
        // Reached from both the userAgreements button and the agreemLabel label.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.user_agreement_ui_window, RessType.RT_CommonWindow, true);
    }
}
