/*
 * Drives the player portrait info window. SetUIElement, run from CreateWindow, caches the label
 * and icon transforms once. Each time InitWindow opens the window, RefreshPortraitWindow fills
 * them from the account, VIP, combat, server and guild systems, and shows or hides buttons by
 * build and SDK platform. Clicks arrive in HandleWidgetClick, which routes by GameObject name
 * either to local actions (position reset, asset check, a lua window) or to the public Action
 * fields that the owning code assigns. Every callback is null-checked before it runs, so an
 * unassigned or cleared callback makes its button do nothing.
 */
using UnityEngine;
using tortador;
using lorlano;

public class HandlePortraitInfoWindow : WindowRoot
{
	/// <summary>
	/// Callbacks set by the owner of this window; each private handler below invokes its own one
	/// only when it is not null.
	/// </summary>
	public System.Action m_onRenameClicked;
	public System.Action m_onSettingClicked;
	public System.Action m_onCloseClicked;
	public System.Action m_onVipLevelClicked;
    public System.Action m_contact;
    public System.Action m_activeCodeClicked;
    public System.Action m_onExitClicked;

    /// <summary>
    /// Cached once in SetUIElement. m_progress gets a fill amount, m_vipNum is both toggled and
    /// labeled, and the others get text or icons in RefreshPortraitWindow.
    /// </summary>
    private Transform m_progress;
    private Transform m_levelNum;
    private Transform m_vipNum;
    private Transform m_name;
    private Transform m_headIco;
    private Transform m_zdlNum;

    /// <summary>
    /// Value labels under the information rows; for the guild row, it is m_guildNameID's parent
    /// that gets shown.
    /// </summary>
    private Transform m_id;
    private Transform m_server;
    private Transform m_guildNameID;
    private Transform m_checkAssetLabel;
    

    /// <summary>
    /// The camera is set up before the base init, and the data refresh runs only when opening, so
    /// closing leaves the labels as they were.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open == true)
        {
            RefreshPortraitWindow();
        }
    }

    protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
        // Registers how myid_ui_window is opened through the window manager, routing the request
        // through PortraitSys rather than opening this window directly.
        TortaDorWindowMgr.Instance.AddOpenWinFunction(TortaDorWindowEnum.myid_ui_window, null, delegate
        {
            PortraitSys.Instance.ShowPortraitInfoWindow(true);
        });
	}

    /// <summary>
    /// Children are found by node name, so these strings must match the window layout exactly.
    /// </summary>
    private void SetUIElement()
	{
		Transform player_info = GetTrans("player_info");
		m_progress = GetTrans(player_info, "progressbar");
		m_levelNum = GetTrans(player_info, "lv_label");
		m_vipNum = GetTrans(player_info, "topBarVipRoot");
		m_name = GetTrans(player_info, "playerNameLabel");
		m_headIco = GetTrans(player_info,"ico_head");
		m_zdlNum = GetTrans(player_info, "label_zdl");

		Transform information = GetTrans("information");
		m_id = GetTrans(GetTrans(information, "ID"), "value");
        m_server = GetTrans(GetTrans(information, "FU"), "value");
        m_guildNameID = GetTrans(GetTrans(information, "Guild"), "value");
        m_checkAssetLabel = GetTrans(GetTrans("btn_checkAssets"), "label");

        SetLabel(m_checkAssetLabel, TextData.GetText(EnumText.ET_DownLoadCheckText));
        // This visibility comes from LocalSys, but RefreshPortraitWindow sets the same button
        // again from Version, so after any refresh the Version check decides.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("btn_activecode"), false);
        }
        else
        {
            SetActive(GetTrans("btn_activecode"), true);
        }


        // btn_yirong starts hidden, and nothing in this class shows it again.
        SetActive(GetTrans("btn_yirong"), false); 
	}

    public void RefreshPortraitWindow()
	{
        // The asset-check button is only ever hidden here, never re-shown, so once hidden it stays
        // hidden for later refreshes too.
        if (Version.Instance.CheckIsPrePublish() || Version.Instance.IsTWPlatform() || Version.Instance.IsSoutheastAsia())
        {
            SetActive(GetTrans("btn_checkAssets"), false);
        }
        // The bar's fill amount comes straight from the account's experience slider value.
        SetFillSprite(m_progress, CAccMgr.Instance.GetExpSliderValue());
        int level = CAccMgr.Instance.Level;

		SetLabel(m_levelNum, level.ToString());
		int vipLevel = VipSys.Instance.GetVipLv();
		// A VIP level of 0 hides the badge; for example, VIP 3 shows it with the text "3".
		if (vipLevel > 0)
		{
			SetActive(m_vipNum, true);
			SetLabel(m_vipNum, vipLevel.ToString());
		}
		else
		{
			SetActive(m_vipNum, false);
		}
        // All five conditions must hold: not prepublish (read from the m_isPrePublish field rather
        // than CheckIsPrePublish), phone state 0, VIP level at least constant entry 8889, and
        // neither Southeast Asia nor VN. Otherwise the button is hidden.
        if (Version.Instance.m_isPrePublish == false && CAccMgr.Instance.m_playerTelAndQQState == 0 && VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(8889) && !Version.Instance.IsSoutheastAsia() && !Version.Instance.IsVNPlatform())
        {
            SetActive(GetTrans("btn_bangdingshouji"), true);
        }
        else
        {
            SetActive(GetTrans("btn_bangdingshouji"), false);
        }
		string name = CAccMgr.Instance.Name;
        SetLabel(m_name, name);

        //头像
        string head = GetHeadByAvatar(-1, false);
        LoadIcon(m_headIco, head);

        // The combat total is shown as a plain integer with no formatting.
        int zdl = CombatValue.GetCurrentTotalAttackCombat(); 
		SetLabel(m_zdlNum, zdl.ToString());
		//ID
        long roleid = CAccMgr.Instance.RID;
        SetLabel(m_id, roleid.ToString()); 
		//服务器
        SCDirServer serverNode = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode(); 
        // The server label is the name of the current zone node taken from the network system.
        SetLabel(m_server, serverNode.name); 
        //国籍
        LoadIcon(GetTrans(GetTrans("player_info"), "country"), GetCountryIcon(CAccMgr.Instance.CountryType));

        //帮会信息
        SCGuildInfoRsp guild = GuildSys.Instance.getGuildInfo(); 
        // Both branches show the row; only the text differs. For a guild named Alpha with id 42
        // the label reads "Alpha ( ID: 42 )"; with no guild, text entry 400565 is used.
        if (!NullUtil.IsNull(guild))
        {
            string nameID = guild.name + " ( ID: " + guild.id.ToString() + " )";
            SetActive(m_guildNameID.parent, true);
            SetLabel(m_guildNameID, nameID); 
        }
        else
        {
            string noJoin = TextData.GetText(400565);
            SetActive(m_guildNameID.parent, true);
            SetLabel(m_guildNameID, noJoin);
        }

        if (Version.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("btn_activecode"), false);
        }
        else
        {
            SetActive(GetTrans("btn_activecode"), true);
        }

        // The service button is shown first, then the platform branches below may relabel or hide
        // it, so the last SetActive call wins.
        SetActive(GetTrans("btn_service"), true);
        if (Version.Instance.IsSoutheastAsia())
        {
            // Southeast Asia builds relabel the button with text 5000001, and VN builds among them
            // also hide it.
            SetLabel(GetTrans(GetTrans("btn_service"), "label"), TextData.GetText(5000001));
            if (Version.Instance.IsVNPlatform())
            {
                SetActive(GetTrans("btn_service"), false);
            }
        }
        else
        {
            // Branch order matters: Southeast Asia is tested before these SDK checks, so a
            // Southeast Asia build never reaches them. The TW/VN branch hides the button, and VTC
            // and RalviLor builds relabel it and then hide it too.
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767 || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS)
            {
                SetLabel(GetTrans(GetTrans("btn_service"), "label"), TextData.GetText(5000001));
            }
            else if (Version.Instance.IsTWPlatform() || Version.Instance.IsVNPlatform())
            {
                SetActive(GetTrans("btn_service"), false);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios)
            {
                SetLabel(GetTrans(GetTrans("btn_service"), "label"), TextData.GetText(100));
                SetActive(GetTrans("btn_service"), false);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_UC)
            {
                // On UC prepublish the service button is hidden and btn_quit is moved to a fixed
                // local position. The non-prepublish branch does not move btn_quit back.
                if(Version.Instance.m_isPrePublish)
                {
                    SetActive(GetTrans("btn_service"), false);
                    GetTrans("btn_quit").localPosition = new Vector3(0, -161, 0);
                }
                else
                {
                    SetActive(GetTrans("btn_service"),true);
                }
            }
        }

    }

    /// <summary>
    /// Base handling runs before the null check. The clicked object's name then selects the action,
    /// and unknown names fall through to default and are ignored.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        switch (name)
        {
            case "btn_rename":
                OnRenameClicked();
                break;
            case "btn_set":
                OnSettingClicked();
                break;
            case "btn_close":
                OnCloseClicked();
                break;
            case "btn_VIP":
                onVipLevelClicked();
                break;
            case "btn_service":
                {
                    Debug.LogError("FAQ");
                    // VTC is tested before Southeast Asia, so a build that is both shows account
                    // info rather than the FAQ page.
                    if (CIAPSys.Instance.IsVTC)
                    {
                        AcountInfo();
                    }
                    else if (Version.Instance.IsSoutheastAsia())
                    {
                        RalviLorSDKSys.ralvilorOpenURL(RalviLorSDKSys.URLType.ES_URL_FAQ);
                    }
                    else
                    {
                        OnContact();
                    }
                    break;
                }
            case "btn_activecode":
                OnActiveCode();
                break;
            case "btn_quit":
                OnExitClicked();
                break;
            case "btn_yirong":
                // 开免费捏脸
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.OpenCreateCharacterWindow, false, 2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.hero_creat_ui_window, true, 1);
                break;
            case "btn_kasi":
                OnKaSiClicked();
                break;
            case "btn_checkAssets":
                OnCheckAssetsClick();
                break;
            case "btn_bangdingshouji":
                OnClickBangDingShouJi();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the static text and OK callback on HandleDownLoadTipsWindow before opening that window.
    /// The asset check itself runs only when OK invokes the callback.
    /// </summary>
    public void OnCheckAssetsClick()
    {
        HandleDownLoadTipsWindow.m_contentText = TextData.GetText(EnumText.ET_DownLoadCheckAssetTip);
        HandleDownLoadTipsWindow.m_okCallBack = delegate
        {
            DownLoadSys.Instance.CheckDownLoadAssets();
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.downloadtip_ui_window, true);
    }

    /// <summary>
    /// Acts only in the main city with a live self object. If mounted, the mount is moved and the
    /// method returns so the rider is not moved separately; otherwise the self transform is moved.
    /// The target x, y and z come from constant entries 501226 to 501228.
    /// </summary>
    private void OnKaSiClicked()
    {
        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
        {
            if (SceneManager.Instance.GetManager<SceneSelfManager>() != null)
            {          
                if (SceneManager.Instance.GetManager<SceneSelfManager>().m_self != null && SceneManager.Instance.GetManager<SceneSelfManager>().m_self.gameObject != null)
                {
                    if (SceneManager.Instance.GetManager<SceneSelfManager>().m_self.MountSo != null)
                    {
                        SceneManager.Instance.GetManager<SceneSelfManager>().m_self.MountSo.transform.position = new Vector3(ConstantsData.GetValue(501226), ConstantsData.GetValue(501227), ConstantsData.GetValue(501228));
                        return;
                    }
                    SceneManager.Instance.GetManager<SceneSelfManager>().m_self.transform.position = new Vector3(ConstantsData.GetValue(501226), ConstantsData.GetValue(501227), ConstantsData.GetValue(501228));
                }
            }
        }
    }

	/// <summary>
	/// On any runtime platform other than Android or iPhone this does nothing.
	/// </summary>
	public void AcountInfo()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			VTCSDKSys.VTCShowUseInfo();
		}
	}

    private void OnExitClicked()
    {
        if (!NullUtil.IsNull(m_onExitClicked))
        {
            m_onExitClicked();
        }
    }

    

	private void OnRenameClicked()
	{
		if(!NullUtil.IsNull(m_onRenameClicked))
		{
			m_onRenameClicked();
		}
	}

	private void OnSettingClicked()
	{
		if(!NullUtil.IsNull(m_onSettingClicked))
		{
			m_onSettingClicked();
		}
	}

	private void OnCloseClicked()
	{
		if(!NullUtil.IsNull(m_onCloseClicked))
		{
			m_onCloseClicked();
		}
	}

	private void onVipLevelClicked()
	{
		if(!NullUtil.IsNull(m_onVipLevelClicked))
		{
			m_onVipLevelClicked();
		}
	}

    private void OnContact()
    {
        if (!NullUtil.IsNull(m_contact))
        {
            m_contact();
        }
    }

    private void OnActiveCode()
    {
        if (!NullUtil.IsNull(m_activeCodeClicked))
        {
            m_activeCodeClicked();
        }
    }



	/// <summary>
	/// Clears the rename, setting, close, VIP and contact callbacks; after that, those buttons do
	/// nothing until new callbacks are set.
	/// </summary>
	public void ClearDelegate()
	{
		m_onRenameClicked = null;
		m_onSettingClicked = null;
		m_onCloseClicked = null;
		m_onVipLevelClicked = null;
        m_contact = null;
	}

    /// <summary>
    /// Opens the lua-driven window, passing the window name superVIP_ui_window as its argument.
    /// </summary>
    private void OnClickBangDingShouJi()
    {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true ,0, "superVIP_ui_window");
    }


}
