/*
 * Backs the player portrait screens. It opens and closes the info, settings, rename and
 * activation-code windows through TortaDorWindowMgr, wiring their button delegates on show and
 * clearing them on hide. Confirmations go through ShowTipsWindow, whose static HandleErrorWindow
 * fields carry the text and callbacks, and confirmed actions send rename, rename-item gifting and
 * code-exchange requests through CNetSys. Push-notification choices live in pushData and list,
 * which ResetPushData rebuilds from PlayerPrefs and the player level on every PlayerLevelUp and
 * syncs to the SDK as tags; it must run before the settings window or OnScrollItemClicked uses
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PortraitSys : ISystem 
{
    /// <summary>
    /// Sets Instance and subscribes to PlayerLevelUp. The push entries are rebuilt on every level
    /// change because the World Boss and guild entries depend on level.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        GameRoot.GetGameSystem<EventSys>();
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, EventCallBack);
        m_isControlUpdate = true;
    }

    private void EventCallBack(EEventType eventId, object p1, object p2)
    {
        ResetPushData();
    }

    public override void Reset()
    {
        base.Reset();
    }

    /// <summary>
    /// Null until ResetPushData first runs. SetPushTag and OnScrollItemClicked both iterate it, so
    /// both need that call to have happened.
    /// </summary>
    private Dictionary<PushMenuType, PushItemData> pushData;
	/// <summary>
	/// Holds the same PushItemData objects as pushData, in the dictionary's enumeration order, so
	/// row i in the settings window is list[i] and toggling an entry in pushData shows up here too.
	/// </summary>
	private List<PushItemData> list = new List<PushItemData>();
    private string openID;
    private string openKey;

    /// <summary>
    /// Acts only on the iOS VTC platform. When Instance exists it rebuilds the push data, which
    /// also clears notifications inside SetPushTag; otherwise it only clears pending notifications.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios)
        {
            if (PortraitSys.Instance != null)
            {
                ResetPushData();
            }
            else
                XgPush.CleanNotification();
        }       
    }

    /// <summary>
    /// Rebuilds pushData from scratch, applies the saved preferences, drops entries whose feature
    /// level is not reached, sends the tags to the SDK and refreshes list. Entry names come from
    /// TextData and also serve as tag names.
    /// </summary>
    public void ResetPushData()
    {
        pushData = new Dictionary<PushMenuType, PushItemData>();

        PushItemData luxuryItem = new PushItemData(TextData.GetText(103008), false);
        pushData.Add(PushMenuType.Luxury, luxuryItem);
		PushItemData yexiaoItem = new PushItemData(TextData.GetText(103009), false);
		pushData.Add(PushMenuType.Yexiao, yexiaoItem);
        PushItemData worldBossItem = new PushItemData(TextData.GetText(103010), false);
        pushData.Add(PushMenuType.WorldBoss, worldBossItem);

        // PlayerPrefs.GetString returns an empty string for a key that was never saved, so a fresh
        // install takes the empty branch below.
        string LuxuryOn = PlayerPrefs.GetString("Luxury");
        string YexiaoOn = PlayerPrefs.GetString("Yexiao");
        string WorldBossOn = PlayerPrefs.GetString("WorldBoss");
        string GuildBattleOn = PlayerPrefs.GetString("GuildBattle");

        
        // Luxury and WorldBoss treat an empty saved string as on and any text as off. Yexiao and
        // GuildBattle treat empty as off and any text as on. OnScrollItemClicked writes values
        // that follow the same split.
        if (LuxuryOn == null || LuxuryOn == "")
        {
            if (pushData.ContainsKey(PushMenuType.Luxury))
            {
                pushData[PushMenuType.Luxury].m_isOn = true;
            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.Luxury))
            {
                pushData[PushMenuType.Luxury].m_isOn = false;
            }
        }
        if (YexiaoOn == null || YexiaoOn == "")
        {
            if (pushData.ContainsKey(PushMenuType.Yexiao))
            {
                pushData[PushMenuType.Yexiao].m_isOn = false;
            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.Yexiao))
            {
                pushData[PushMenuType.Yexiao].m_isOn = true;
            }
        }
        if (WorldBossOn == null || WorldBossOn == "")
        {
            if (pushData.ContainsKey(PushMenuType.WorldBoss))
            {
                pushData[PushMenuType.WorldBoss].m_isOn = true;
            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.WorldBoss))
            {
                pushData[PushMenuType.WorldBoss].m_isOn = false;
            }
        }
        if (GuildBattleOn == null || GuildBattleOn == "")
        {
            if (pushData.ContainsKey(PushMenuType.GuildBattle))
            {
                pushData[PushMenuType.GuildBattle].m_isOn = false;
            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.GuildBattle))
            {
                pushData[PushMenuType.GuildBattle].m_isOn = true;
            }
        }
        // Example: if World Boss opens at level 30 and the player is level 25, the entry is
        // removed. It returns only after a later ResetPushData, such as the one run on
        // PlayerLevelUp.
        int conditionLevelByFunction = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss);
        if (CAccMgr.Instance.Level < conditionLevelByFunction)
        {
            pushData.Remove(PushMenuType.WorldBoss);
        }
        
        conditionLevelByFunction = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);
        if (CAccMgr.Instance.Level < conditionLevelByFunction)
        {
            pushData.Remove(PushMenuType.GuildBattle);
        }
        // Runs after the level filter, so only the entries still present get their tags set or
        // deleted.
        SetPushTag();
       list = new List<PushItemData>();
        foreach(KeyValuePair<PushMenuType,PushItemData> kvp in pushData)
        {
            list.Add(kvp.Value);
        }
    }

    /// <summary>
    /// Registers a push tag for each enabled entry and deletes it for each disabled one, using the
    /// entry name as the tag. On iOS VTC it first clears notifications and returns early if the
    /// account manager is not yet available.
    /// </summary>
    void SetPushTag()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios)
        {
            XgPush.CleanNotification();
            if (CAccMgr.Instance == null)
            {
                return;
            }
        }

        foreach (KeyValuePair<PushMenuType, PushItemData> kvp in pushData)
        {
            if (!NullUtil.IsNull(kvp))
            {
                if (kvp.Value.m_isOn)
                {
                    CSDKData.SetXgPushTag(kvp.Value.m_name);
                }
                else
                {
                    CSDKData.DeleteXgPushTag(kvp.Value.m_name);
                }
            }
        }
    }

    List<PushItemData> GetPushItemList()
    {
        return list;
    }

    /// <summary>
    /// Empty strings put every push entry back to its default: Luxury and WorldBoss on, Yexiao and
    /// GuildBattle off.
    /// </summary>
    void ResetPlayerPrefs()
    {
        PlayerPrefs.SetString("key_Music", "");
        PlayerPrefs.SetString("key_Voice", "");
        PlayerPrefs.SetString("Luxury", "");
        PlayerPrefs.SetString("Yexiao", "");
        PlayerPrefs.SetString("WorldBoss", "");
        PlayerPrefs.SetString("GuildBattle", "");
    }

    /// <summary>
    /// isCard tells the request whether the rename uses a rename item. onSend is passed to CNetSys
    /// as the response callback, and the failure callback does nothing.
    /// </summary>
    public void SendRenameInfo(string newName,bool isCard,NetMsgCallBack onSend = null)
    {
        tortador.CSPackageBody spb = new tortador.CSPackageBody();
        spb.RenameReq = new tortador.CSRenameReq();

        spb.RenameReq.name = newName;
        spb.RenameReq.isItem = isCard;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_RENAME, spb, onSend, OnSendRenameInfoFailed);
        
    }
    void OnSendRenameInfoFailed()
    {
        
    }

    /// <summary>
    /// Sends item itemID to every role id in ridNum in one bag-send request. An empty list still
    /// sends a request with no recipients.
    /// </summary>
    public void SendRenameCard(int itemID,List<long> ridNum, NetMsgCallBack onSend = null)
    {
        tortador.CSPackageBody spb = new tortador.CSPackageBody();
        spb.bagSendItemReq = new tortador.CSBagSendItemReq();
        spb.bagSendItemReq.id = itemID;
        for (int i = 0; i < ridNum.Count; i++)
        {
            spb.bagSendItemReq.rid.Add(ridNum[i]);
        }      

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_BAG_SEND_ITEM, spb, onSend, OnSendRenameCardFailed);

    }
    void OnSendRenameCardFailed()
    {

    }

    /// <summary>
    /// The code string goes out unchanged. onSend receives the response package that
    /// ExchangeActiveCode passes on to ExchangeSuccess.
    /// </summary>
    public void SendActiveCode(string code, NetMsgCallBack onSend = null)
    {
        tortador.CSPackageBody spb = new tortador.CSPackageBody();
        spb.ChangeCodeReq = new tortador.CSChangeCodeReq();

        spb.ChangeCodeReq.code = code;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CHANGE_CODE, spb, onSend, OnSendActiveCodeFailed);
    }
    void OnSendActiveCodeFailed()
    {

    }

    /// <summary>
    /// The error window reads its text and callbacks from static fields, so they are set before the
    /// window is shown. They are not cleared on hide, so the next show must overwrite them.
    /// windowState is used only when showing.
    /// </summary>
    public void ShowTipsWindow(bool show = true, string contentText = "", HandleErrorWindow.CallBack okCB = null, HandleErrorWindow.CallBack noCB = null, int windowState = 1)
    {
        if (show)
        {
			HandleErrorWindow.m_contentStr = contentText;
			HandleErrorWindow.m_okCallBack = okCB;
			HandleErrorWindow.m_noCallBack = noCB;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, show,  windowState);
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,false,0,"");
        }

    }
    /// <summary>
    /// True when the diamond count is at least num. Example: 100 diamonds against a price of 100
    /// passes.
    /// </summary>
    bool CheckDiamondEnough(int num)
    {
        return PackSys.CreateInstance().GetDiamond(true) >= num;
    }
    /// <summary>
    /// The window status is set before the handler is looked up. On show, the newly opened window
    /// receives the close and exchange delegates; on hide, its delegates are cleared if it can
    /// still be found.
    /// </summary>
    public void ShowPortraitActiveCodeWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.code_tips_ui_window, show, 0, "");
        var window = GetPortraitActiveCodeWindow();
        if (NullUtil.IsNull(window))
        {
            return;
        }
        if (show)
        {
            window.m_onCloseBtnClicked = CloseWindow;
            window.m_onExchangeBtnClicked = ExchangeActiveCode;
        }
        else
        {
            window.ClearDelegate();
        }
    }

    void CloseWindow()
    {
        ShowPortraitActiveCodeWindow(false);
    }

    void ExchangeActiveCode(string code)
    {
        this.SendActiveCode(code, rspPkg =>
        {
            this.ExchangeSuccess(rspPkg.body);
        });
    }

    /// <summary>
    /// Looks for a title among the granted items and stops at the first one with a non-negative
    /// count. Example: for [coin, title, gem] it stops at the title and opens the price-bag window
    /// for it. If no title is found, the generic result text 400566 is shown and the code field is
    /// cleared.
    /// </summary>
    void ExchangeSuccess(tortador.SCPackageBody rspBody)
    {
        if (!NullUtil.IsNull(rspBody.changeCodeRsp.items))
        {
            zenrelin.ResItem item = null;
            for (int i = 0; i < rspBody.changeCodeRsp.items.Count; i++)
            {
                if (rspBody.changeCodeRsp.items[i].num >= 0)
                {
                    item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(rspBody.changeCodeRsp.items[i].id);
                    if (item.type == EnumItemType.EIT_Title)
                        break;
                }
            }
            if(item!=null&&item.type== EnumItemType.EIT_Title)
            {
                HandlePriceBagWindow.InitData(item);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0, "");
                return;
            }
        }
        string desStr = TextData.GetText(400566);
        ShowExchangeResultWindow(desStr);
        var window = GetPortraitActiveCodeWindow();
        if (!NullUtil.IsNull(window))
        {
            window.ClearInputCode();
        }
    }

    /// <summary>
    /// m_canClickCollider is set after the dialog is shown, with no callbacks and window state 0.
    /// </summary>
    void ShowExchangeResultWindow(string desStr)
    {
        ShowTipsWindow(true, desStr, null, null, 0);
        HandleErrorWindow.m_canClickCollider = true;
    }

    /// <summary>
    /// Returns null when the window root is missing or is not a HandlePortraitActiveCodeWindow.
    /// </summary>
    HandlePortraitActiveCodeWindow GetPortraitActiveCodeWindow()
    {
        WindowRoot tttt = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.code_tips_ui_window, "");
        if (NullUtil.IsNull(tttt))
        {
            return null;
        }
        HandlePortraitActiveCodeWindow code = tttt as HandlePortraitActiveCodeWindow;
        if (NullUtil.IsNull(code))
        {
            return null;
        }
        return code;
    }

    /// <summary>
    /// As with the other Show methods, callers pass false to close the window and drop its
    /// delegates.
    /// </summary>
    public void ShowPortraitInfoWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myid_ui_window, show, 0, "");
        var window = GetPortraitInfoWindow();
        if (NullUtil.IsNull(window))
        {
            return;
        }
        if(show)
        {
            window.m_onRenameClicked = ChangeName;
            window.m_onSettingClicked = ViewSetting;
            window.m_onCloseClicked = ClosePortraitInfoWindow;
            window.m_onVipLevelClicked=OpenVipWindow;
            window.m_contact = OnContactBtnClicked;
            window.m_activeCodeClicked = OpenActiveCodeWindow;
            window.m_onExitClicked = ExitPortraitInfoWindow;
        }
        else
        {
			window.ClearDelegate();
        }
    }

    /// <summary>
    /// Used after a successful rename so the info window shows the new name. Does nothing if the
    /// window is not found.
    /// </summary>
    void OutRefreshPortraitWindow()
    {
        HandlePortraitInfoWindow portraitWindow = GetPortraitInfoWindow();
        if (NullUtil.IsNull(portraitWindow))
        {
            return;
        }
        portraitWindow.RefreshPortraitWindow();
    }

    void ChangeName()
    {
        ShowPortraitRenameWindow(true);
    }

    void ViewSetting()
    {
        ShowPortraitSettingWindow(true);
    }

    void ClosePortraitInfoWindow()
    {
        ShowPortraitInfoWindow(false);
    }

    void OpenVipWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true, 0, "");
    }

    void OnContactBtnClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, RessType.RT_Window, true, 4);
    }
    void OpenActiveCodeWindow()
    {
        ShowPortraitActiveCodeWindow(true);
    }
    HandlePortraitInfoWindow GetPortraitInfoWindow()
    {
        WindowRoot tttt = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.myid_ui_window, "");
        if (NullUtil.IsNull(tttt))
        {
            return null;
        }
        HandlePortraitInfoWindow portrait = tttt as HandlePortraitInfoWindow;
        if (NullUtil.IsNull(portrait))
        {
            return null;
        }
        return portrait;
    }

    /// <summary>
    /// On pps and EWan the SDK's own account switch runs. On any other platform a confirmation
    /// closes the tips, setting and info windows, then raises UI_Msg_LoginOut with type "0"; on
    /// nubia the type is "1" and CNetSys is marked as forced out.
    /// </summary>
    void ExitPortraitInfoWindow()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_pps)
        {
            ppsSDKSys.ppsSwitchAccount();
        }
        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_EWan)
        {
            ewanSDKSys.SwitchAccount();
        }
        else
        {
            string contentTxt = TextData.GetText(EnumText.ET_Portrait1159);
            ShowTipsWindow(true, contentTxt, (p1, p2) =>
            {
                ShowTipsWindow(false);
                ShowPortraitSettingWindow(false);
                ShowPortraitInfoWindow(false);
                string type = "0";
                if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESM_nubia)
                {
                    type = "1";
                    GameRoot.GetGameSystem<CNetSys>().m_isForceOut = true;
                }
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut, type);
            }, (p1, p2) =>
            {
                ShowTipsWindow(false);
            });
        }
    }

    /// <summary>
    /// Cached by ShowPortraitRenameWindow. The page callbacks below use it directly, so they need
    /// the rename window to have been shown.
    /// </summary>
    HandlePortraitRenameWindow renameWindow;
    void ShowPortraitRenameWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rename_ui_window, show, 0, "");
        renameWindow = GetPortraitRenameWindow();
        if (NullUtil.IsNull(renameWindow))
        {
            return;
        }

        if (show)
        {
            renameWindow.m_onCloseBtnWindow1 = OnCloseRenameWindow1;
            renameWindow.m_onSendPage = OnSendPageClicked;
            renameWindow.m_onSureBtnWindow1 = OnSureBtnWindow1Clicked;           
            renameWindow.m_onFriendMember = OnFriendBtnClicked;
            renameWindow.m_onGuildMember = OnGuildBtnClicked;
            renameWindow.m_onSendCard = OnSendCardBtnClicked;
            renameWindow.RefreshPortraitRenameWindow();
            
        }
        else
        {
            renameWindow.ClearDelegate();
        }
    }

    void OnCloseRenameWindow1()
    {
        ShowPortraitRenameWindow(false);
    }
    /// <summary>
    /// Switches to the friend/guild page and fills it with the current friend list.
    /// </summary>
    void OnSendPageClicked()
    {
        List<tortador.FriendInfo> friendList = FriendSys.getInstance().GetFriendList();
        renameWindow.FriendGuildPage();
        renameWindow.RefreshFriendWindow(friendList);
    }

    void OnFriendBtnClicked()
    {   
        renameWindow.GotoFriendMemberPage();
        List<tortador.FriendInfo> friendList = FriendSys.getInstance().GetFriendList();
        renameWindow.RefreshFriendWindow(friendList);
    }

    /// <summary>
    /// A null guild list shows the empty-state label. Otherwise the player's own role id is removed
    /// before the list is displayed.
    /// </summary>
    void OnGuildBtnClicked()
    {    
        List<tortador.GuildMember> guildList = GuildSys.Instance.GetMyGuildMemberList();
        renameWindow.GotoGuildMemberPage();
        if (NullUtil.IsNull(guildList))
        {
            renameWindow.DisplayNoMember(true);
            return;
        }
        for (int i = 0; i < guildList.Count; i++)
        {
            if (guildList[i].rid == CAccMgr.Instance.RID)
            {
                guildList.Remove(guildList[i]);
            }
        }
        renameWindow.RefreshGuildWindow(guildList);
       
    }

    /// <summary>
    /// Uses rename item 100150 when at least one is in the bag; otherwise it offers a diamond
    /// rename. The balance is checked only after confirmation, against RoleReNameByDiamondCount. On
    /// success both paths close the dialogs, store the name locally and refresh the main window,
    /// the scene label and the info window.
    /// </summary>
    void OnSureBtnWindow1Clicked(string newName)
    {
        int itemID= 100150;//--改名卡ID填死
        var item = PackSys.CreateInstance().GetItemByID(itemID);

        if (item != null && item.num>= 1)
        {
            //使用改名卡
            string contentText = TextData.GetText(EnumText.ET_Portrait1150);
            ShowTipsWindow(true, contentText, (p1, p2) =>
            {
                SendRenameInfo(newName,true, msg =>
                {
                    ShowTipsWindow(false);
                    ShowPortraitRenameWindow(false);
                    CAccMgr.Instance.Name = newName;
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
                    SceneObject my = SceneManager.Instance.GetMySceneObject();
                    if (my != null)
                    {
                        (my as SceneSelf).OnReNameSuc(CAccMgr.Instance.Name);
                    }
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UpdatePlayerInSceneLabel);
                    OutRefreshPortraitWindow();
                });
            }, (p1, p2) =>
            {
                ShowTipsWindow(false);
            });
        }
        else
        {
            //使用钻石
            string contentText = TextData.GetText(EnumText.ET_Portrait1151);
            ShowTipsWindow(true, contentText, (p1, p2) =>
            {
                bool isEnough = CheckDiamondEnough((int)ConstantsData.GetValue(EnumConstants.RoleReNameByDiamondCount));
                if (isEnough)
                {
                    SendRenameInfo(newName, false, msg =>
                    {
                        ShowTipsWindow(false);
                        ShowPortraitRenameWindow(false);
                        CAccMgr.Instance.Name = newName;
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
                        SceneObject my = SceneManager.Instance.GetMySceneObject();
                        if (my != null)
                        {
                            (my as SceneSelf).OnReNameSuc(CAccMgr.Instance.Name);
                        }
                        EventSys.Instance.AddEvent(EEventType.UpdatePlayerInSceneLabel);
                        OutRefreshPortraitWindow();
                    });
                }
                else
                {
                    WindowRoot.HandleDiamondNotEngough();
                }

            }, (p1, p2) =>
            {
                ShowTipsWindow(false);
            });
        }
        // Set after the dialog is shown on either path.
        HandleErrorWindow.m_canClickCollider = true;
    }

    void OnSendCardBtnClicked(List<long> ridNum)
    {
        int cardID = 100150;//--改名卡ID填死
        var item = PackSys.CreateInstance().GetItemByID(cardID);
        // The price is the recipient count times constant 310001. Example: 3 recipients at 50 each
        // costs 150, which is shown in the prompt and checked again when the player confirms.
        int amount = ridNum.Count* (int)ConstantsData.GetValue(310001);

        string cardContent = TextData.GetText(EnumText.ET_Portrait1157, ridNum.Count.ToString(), amount.ToString());

        ShowTipsWindow(true, cardContent, (p1, p2) =>
        {
            bool isDiamondEnough = CheckDiamondEnough(amount);
            if (isDiamondEnough)
            {
                SendRenameCard(cardID, ridNum, msg =>
                {
                    ShowTipsWindow(false);                    
                    renameWindow.OnCloseBtn2();
                });
            }
            else
            {
                WindowRoot.HandleDiamondNotEngough();
            }

        }, (p1, p2) =>
        {
            ShowTipsWindow(false);
        });
        HandleErrorWindow.m_canClickCollider = true;
    }

    HandlePortraitRenameWindow GetPortraitRenameWindow()
    {
        WindowRoot tttt = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.rename_ui_window, "");
        if (NullUtil.IsNull(tttt))
        {
            return null;
        }
        HandlePortraitRenameWindow rename = tttt as HandlePortraitRenameWindow;
        if (NullUtil.IsNull(rename))
        {
            return null;
        }
        return rename;
    }

    /// <summary>
    /// The push rows come from GetPushItemList, so they reflect the last ResetPushData.
    /// </summary>
    public void ShowPortraitSettingWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.set_ui_window, show, 0, "");
        var window = GetPortraitSettingWindow();
        if (NullUtil.IsNull(window))
        {
            return;
        }
        if (show)
        {
            window.m_onCloseBtn = OnCloseBtnClicked;
            window.m_music = OnMusicBtnClicked;
            window.m_voice = OnVoiceBtnClicked;
            window.m_onExitClicked = ExitPortraitInfoWindow;
            window.m_onChangeResolution = OnSetResolution;
            window.m_onItemClicked = OnScrollItemClicked;
            window.RefreshPortraitSettingWindow(GetPushItemList());
        }
        else
        {
            window.ClearDelegate();
        }
    }

    void OnCloseBtnClicked()
    {
        ShowPortraitSettingWindow(false);
    }

    /// <summary>
    /// Turning music on always starts the main-city background track.
    /// </summary>
    void OnMusicBtnClicked(bool isPlay)
    {
        if(isPlay)
        {
            SoundManager.isPlayBG = true;
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_MainCity);
            
        }
        else
        {
            SoundManager.isPlayBG = false;
            SoundManager.instance.StopBGMusic();
        }
    }

    void OnVoiceBtnClicked(bool isPlay)
    {
        if (isPlay)
        {
            SoundManager.isPlaySound = true;
        }
        else
        {
            SoundManager.isPlaySound = false;
        }
    }
    HandlePortraitSettingWindow GetPortraitSettingWindow()
    {
        WindowRoot tttt = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.set_ui_window, "");
        if (NullUtil.IsNull(tttt))
        {
            return null;
        }
        HandlePortraitSettingWindow info = tttt as HandlePortraitSettingWindow;
        if (NullUtil.IsNull(info))
        {
            return null;
        }
        return info;
    }

    /// <summary>
    /// i is a row index into list. The pushData entry with the same name is toggled, a preference
    /// is saved using the per-entry defaults from ResetPushData, the tag is set or deleted, and the
    /// window is redrawn. Example: tapping an enabled Luxury row saves "setOff", marks it off and
    /// deletes its tag.
    /// </summary>
    void OnScrollItemClicked(int i)
    {
        List<PushItemData> list = GetPushItemList();
        foreach (KeyValuePair<PushMenuType, PushItemData> kvp in pushData)
        {
            if (kvp.Value.m_name == list[i].m_name)
            {
				if(list[i].m_isOn==true)
				{
                    if (list[i].m_name == TextData.GetText(103008))
                    {
                        PlayerPrefs.SetString("Luxury", "setOff");
                    }
                    if (list[i].m_name == TextData.GetText(103009))
                    {
                        PlayerPrefs.SetString("Yexiao", "");
                    }
                    if (list[i].m_name == TextData.GetText(103010))
                    {
                        PlayerPrefs.SetString("WorldBoss", "setOff");
                    }
                    if (list[i].m_name == TextData.GetText(103011))
                    {
                        PlayerPrefs.SetString("GuildBattle", "");
                    }
                    kvp.Value.m_isOn = false;
                    CSDKData.DeleteXgPushTag(kvp.Value.m_name);
				}
				else if(list[i].m_isOn==false)
				{
                    if (list[i].m_name == TextData.GetText(103008))
                    {
                        PlayerPrefs.SetString("Luxury", "");//当设置面板保存值为空时，默认为推送开启状态
                    }
                    if (list[i].m_name == TextData.GetText(103009))
                    {
                        PlayerPrefs.SetString("Yexiao", "setOn");
                    }
					if(list[i].m_name == TextData.GetText(103010))
					{
						PlayerPrefs.SetString("WorldBoss","");//当设置面板保存值为空时，默认为推送开启状态
					}
                    if (list[i].m_name == TextData.GetText(103011))
                    {
                        PlayerPrefs.SetString("GuildBattle", "setOn");
                    }
                    kvp.Value.m_isOn = true;
					CSDKData.SetXgPushTag(kvp.Value.m_name);
				}
            }
        }
        var window = GetPortraitSettingWindow();
        if (NullUtil.IsNull(window))
        {
            return;
        }
        window.RefreshPortraitSettingWindow(list);
    }

    /// <summary>
    /// Off Android it returns before anything changes, including the saved preference. An unknown
    /// type leaves the screen unchanged but is still saved.
    /// </summary>
    void OnSetResolution(int type)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        switch (type)
        {
            case (int)EnumResolutionType.Medium:
                SetMediumResolution();
                break;

            case (int)EnumResolutionType.Big:
                SetHightResolution();
                break;

            case (int)EnumResolutionType.Small:
                SetLowResolution();
                break;
        }
        PlayerPrefs.SetInt("resolution", type);
    }

    void SetHightResolution()
    {
        Screen.SetResolution(GameRoot.screen_width, GameRoot.screen_height, true);
    }

    /// <summary>
    /// Keeps the aspect ratio at 600 lines high. Example: 1920x1080 gives a ratio of 1.8 and a
    /// resolution of 1066x600.
    /// </summary>
    void SetMediumResolution()
    {
        float ratio = GameRoot.screen_height / 600f;
        Screen.SetResolution((int)(GameRoot.screen_width / ratio), 600, true);
    }

    /// <summary>
    /// Example: 1920x1080 gives a ratio of 2.25 and a resolution of 853x480.
    /// </summary>
    void SetLowResolution()
    {
        float ratio = GameRoot.screen_height / 480f;
        Screen.SetResolution((int)(GameRoot.screen_width / ratio), 480, true);
    }

	public static PortraitSys Instance;
}
