/*
 * Decides which level-gated feature the player is told about next and plays the unlock tip when
 * the main city is shown. InitData copies the level-gate table into a lookup by ID and into an
 * ascending list of advance-notice entries, applying server forbids and VIP text along the way.
 * The lookup answers open-level queries, and m_index walks the list as the account levels up. The
 * highest level already shown, m_openedLv, is read from and written back to the server's client
 * store, so CheckCanPlayOpenedAnimation picks only gates crossed since then and hands the target
 * button to the UI through events.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Carries the unlocked function's ID and the transform to highlight, as the payload of
/// UI_Msg_HandleNewFunctionOpen.
/// </summary>
public class OpenFunctionEffectData
{
    public int m_funcID;
    public Transform m_targetTrans;
    public bool m_isInBuilding;

    public OpenFunctionEffectData(int funcID, Transform targetTrans, bool isInBuilding)
    {
        m_funcID = funcID;
        m_targetTrans = targetTrans;
        m_isInBuilding = isInBuilding;
    }
}

/// <summary> 功能提示，取消引导 </summary>
public class OpenFunctionAdvanceSys : ISystem
{
    public static bool m_hasNewFunction = false;                                              //档次等级达到后，标识现有的等级是否有未打开的功能提示 
    /// <summary>
    /// Assigned in Init; PVPSys.IsAvailable reaches this system through it, so it is null until
    /// Init has run.
    /// </summary>
    public static OpenFunctionAdvanceSys Instance;

    List<ResOpenNewFunctionAdvance> m_OpenNewFunctionAdvanceList = new List<ResOpenNewFunctionAdvance>();
    Dictionary<int, ResOpenNewFunctionAdvance> m_functionDic = new Dictionary<int, ResOpenNewFunctionAdvance>();
    /// <summary>
    /// Position in m_OpenNewFunctionAdvanceList of the next entry the account has not reached;
    /// GetByIndex returns null while it is outside the list.
    /// </summary>
    int m_index = -1;
    /// <summary>
    /// Account level at the last GetNextOpenFunciton call; while the level is unchanged, that
    /// method returns the current entry without advancing m_index.
    /// </summary>
    int m_lastCallHeroLv;
    bool m_hasInitData = false;
    List<int> m_forbitFunctionIDLs = new List<int>();
    /// <summary>
    /// Filled only the first time each ID is seen and never cleared, so a later InitData run
    /// restores the table value after a forbid is lifted, even though the shared config object was
    /// overwritten with 101.
    /// </summary>
    Dictionary<int, int> m_configLevelDic = new Dictionary<int, int>();                  //配置原始等级
    /// <summary>
    /// Stays -1 until PullOpenedData's reply arrives, and CheckHasNewFunctionOpen returns null
    /// while it is negative.
    /// </summary>
    int m_openedLv = -1;                                                           //已打开过的最高等级

    /// <summary>
    /// Every early exit of CheckCanPlayOpenedAnimation invokes and clears it; when a tip is handed
    /// to the UI, the animation-finished callback releases it instead.
    /// </summary>
    public System.Action m_closeUnlockTipCB = null;                                                       //完成解锁动画回调函数

    public override void Init()
    {
        base.Init();
        Instance = this;
        InitData();
        // The result is discarded here, and it is null while m_openedLv is still -1, that is,
        // before PullOpenedData has answered.
        CheckHasNewFunctionOpen();
        // Each time the main-city-window event fires, CheckCanPlayOpenedAnimation decides whether
        // to show an unlock tip.
        EventSys.Instance.AddHander(EEventType.UI_Msg_InMainCityWindow, (eventId, param1, param2) =>
        {
            CheckCanPlayOpenedAnimation();
        });
        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        base.Reset();
        m_hasNewFunction = false;
        m_OpenNewFunctionAdvanceList.Clear();
        m_functionDic.Clear();
        m_lastCallHeroLv = 0;
        m_index = 1;
        m_hasInitData = false;
        m_openedLv = -1;
    }

    /// <summary>
    /// 同步已开启功能数据
    /// </summary>
    public void PullOpenedData()
    {
        CSPackageBody req = new CSPackageBody();
        req.clientstoreGetReq = new CSClientStoreGetReq();
        req.clientstoreGetReq.type = (int)EnumClientProperty.CPROPERTY_OPEN_FUNC_ADVANCE;                // 3

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, req, (SCPackage msg) =>
        {
            // A missing or non-numeric value makes TryParse yield 0, which the next line lifts to
            // 1, so after the reply m_openedLv is never negative and unlock checks can run.
            int.TryParse(msg.body.clientstoreGetRsp.value, out m_openedLv);
            m_openedLv = Mathf.Max(m_openedLv, 1);
        }, null, false, false, new CNetSendOption(-1, true, 8000));
    }

    /// <summary> 同步禁用功能数据 </summary>
    public void InitForbidSys(SCSysForbidRsp data)
    {
        // A null response just empties the forbid list, so every function returns to its
        // configured level in the rebuild below.
        m_forbitFunctionIDLs.Clear();
        if (data != null)
        {
            for (int i = 0; i < data.forbids.Count; i++)
            {
                // Only entries flagged 1 count as forbidden.
                if (data.forbids[i].flag == 1)
                {
                    m_forbitFunctionIDLs.Add(data.forbids[i].id);
                }
            }
        }
        InitData();
    }

    /// <summary>
    /// 初始化档次设定
    /// </summary>
    void InitData()
    {
        // Both collections are rebuilt from scratch on each call, while the table entries
        // themselves are shared objects that this method edits in place.
        m_functionDic.Clear();
        m_OpenNewFunctionAdvanceList.Clear();
        foreach (var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResOpenNewFunctionAdvanceList>())
        {
            var openFunctionCfg = (ResOpenNewFunctionAdvance)item.Value;
            switch (openFunctionCfg.ID)
            {
                // IDs 24-26 have #STR0# replaced with "VIP" plus the VIP level that opens the
                // matching shop; because the shared text is rewritten, later calls find no
                // placeholder and leave it unchanged.
                case 24:
                    openFunctionCfg.text = openFunctionCfg.text.Replace("#STR0#", "VIP" + VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen1));
                    break;
                case 25:
                    openFunctionCfg.text = openFunctionCfg.text.Replace("#STR0#", "VIP" + VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen2));
                    break;
                case 26:
                    openFunctionCfg.text = openFunctionCfg.text.Replace("#STR0#", "VIP" + VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen3));
                    break;
            }
            // Turns the two-character sequence backslash-n stored in the table into a real line
            // break.
            openFunctionCfg.text = openFunctionCfg.text.Replace("\\n", "\n");
            if (!m_configLevelDic.ContainsKey(openFunctionCfg.ID))
                m_configLevelDic[openFunctionCfg.ID] = openFunctionCfg.ConditionLevel;
            openFunctionCfg.ConditionLevel = m_configLevelDic[openFunctionCfg.ID];
            if (m_forbitFunctionIDLs.Contains(openFunctionCfg.ID))
            {
                // Forbidden functions get level 101, so the level comparisons here and in
                // IsFunctionOpenByFunctionEnum treat them as closed for any account below 101.
                openFunctionCfg.ConditionLevel = 101;
            }
            m_functionDic.Add(openFunctionCfg.ID, openFunctionCfg);
            
            // Only entries with a nonzero level and openadvance 1 join the advance-notice list;
            // every entry goes into m_functionDic.
            if (openFunctionCfg.ConditionLevel != 0 && openFunctionCfg.openadvance == 1)
            {
                m_OpenNewFunctionAdvanceList.Add(openFunctionCfg);
            }
            
        }

        m_OpenNewFunctionAdvanceList.Sort((x, y) => { return x.ConditionLevel - y.ConditionLevel; });     //由小到大排序
        var curLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        // Sets m_index to the first entry above the current level. For example, levels [5,10,20]
        // at level 12 give index 2. If every entry is at or below the level, m_index keeps its
        // previous value.
        for (int i = 0; i < m_OpenNewFunctionAdvanceList.Count; i++)
        {
            var curCfg = m_OpenNewFunctionAdvanceList[i];
            if (curLevel < curCfg.ConditionLevel)
            {
                m_index = i;
                break;
            }
        }
        m_hasInitData = true;
    }

    /// <summary>
    /// 得到当前下一个达到等级可解锁的功能
    /// </summary>
    public ResOpenNewFunctionAdvance GetNextOpenFunciton()
    {
        if (LocalSys.Instance.CheckIsPrePublish())                                                //预发布版本不开启
            return null;

        // Built lazily in case Init has not run yet; GetFunctionByID and the level lookups do the
        // same.
        if (!m_hasInitData)
            InitData();
        var curLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        if (m_lastCallHeroLv == curLevel)
        {
            return GetByIndex();
        }
        m_lastCallHeroLv = curLevel;
        var item = GetByIndex();
        if (item == null)
        {
            return null;
        }
        else
        {
            // The current entry is still above the level, so it remains the next one.
            if (item.ConditionLevel > curLevel)
            {
                return GetByIndex();
            }
            else
            {
                //checked前面已经return过了，这里可以直接m_index++开始检测
                do
                {
                    // Moves past every entry the level has reached. For example, levels [5,10,20]
                    // with m_index 0 and level 12 stop at index 2 (level 20). Running off the end
                    // returns null and leaves m_index past the list.
                    m_index++;
                    if (GetByIndex() == null)
                        return null;
                    else
                        item = GetByIndex();
                } while (item.ConditionLevel <= curLevel && m_index < m_OpenNewFunctionAdvanceList.Count);
                return GetByIndex();
            }
        }
    }

    /// <summary>
    /// Returns false for null or for entries marked nofunction 1; any other entry counts as a real
    /// function.
    /// </summary>
    public bool IsFunctionAdvance(ResOpenNewFunctionAdvance config)
    {
        if (config == null)
            return false;
        if (config.nofunction == 1)
            return false;

        return true;
    }

    ResOpenNewFunctionAdvance GetByIndex()
    {
        if (m_index >= 0 && m_index < m_OpenNewFunctionAdvanceList.Count)
            return m_OpenNewFunctionAdvanceList[m_index];
        return null;
    }

    /// <summary>
    /// Returns null for IDs missing from the table; forbidden IDs are still returned, with
    /// ConditionLevel 101.
    /// </summary>
    public ResOpenNewFunctionAdvance GetFunctionByID(int id)
    {
        if (!m_hasInitData)
            InitData();
        if (m_functionDic.ContainsKey(id))
            return m_functionDic[id];
        return null;
    }

    /// <summary>
    /// 通过功能id获取档次
    /// </summary>
    public int GetConditionLevelByFunction(EnumFunctionID id)
    {
        if (!m_hasInitData)
            InitData();
        int funcId = (int)id;
        if (m_functionDic.ContainsKey(funcId))
        {
            return m_functionDic[funcId].ConditionLevel;
        }
        // Unknown functions report int.MaxValue, so "level >= condition" tests such as
        // IsFunctionOpenByFunctionEnum and PVPSys.IsAvailable fail for them.
        return int.MaxValue;
    }

    public bool IsFunctionOpenByFunctionEnum(EnumFunctionID id)
    {
        // Without an account manager the function is reported closed instead of compared.
        if (null == CAccMgr.Instance)
        {
            return false;
        }
        return GetConditionLevelByFunction(id) <= CAccMgr.Instance.Level;
    }

    public int GetConditionLevelByID(int id)
    {
        if (!m_hasInitData)
            InitData();
        // The cast round-trips back to int in GetConditionLevelByFunction, so this is a plain
        // lookup by table ID.
        return GetConditionLevelByFunction((EnumFunctionID)id);
    }

    /// <summary>
    /// 获取关卡Str
    /// </summary>
    public string GetConditionStageStr(ResOpenNewFunctionAdvance item)
    {
        // Entries without a stage requirement, or whose stage has no level data, yield an empty
        // string.
        if (item.ConditionStage == 0)
        {
            return "";
        }
        var cfu = CFuBenSys.Instance.getLevelDataById(item.ConditionStage);
        if (cfu == null)
            return "";

        string difficultNameStr;
        
        // Difficulties 1-4 map to their text entries; any other value leaves the difficulty part
        // empty.
        switch (cfu.m_difficult)
        {
            case 1:
                difficultNameStr = TextData.GetText(EnumText.ET_OpenNewFunctionDif1);
                break;
            case 2:
                difficultNameStr = TextData.GetText(EnumText.ET_OpenNewFunctionDif2);
                break;
            case 3:
                difficultNameStr = TextData.GetText(EnumText.ET_OpenNewFunctionDif3);
                break;
            case 4:
                difficultNameStr = TextData.GetText(EnumText.ET_OpenNewFunctionDif4);
                break;
            default:
                difficultNameStr = "";
                break;
        }

        int textStr = 100201;        //"主线#STR0-#STR1-#STR2"
        // The chapter number is the level's chapter ID minus 100; for example, chapter ID 103 and
        // stage 5 fill in "3" and "5".
        return TextData.GetText((EnumText)textStr, (cfu.m_chapterId - 100).ToString(), cfu.m_stage.ToString(), difficultNameStr);
    }

    /// <summary>
    /// 是否有新功能提示，是则返回功能提示所在档次
    /// </summary>
    public ResOpenNewFunctionAdvance CheckHasNewFunctionOpen()
    {
        //预发布服不开启
        if (LocalSys.Instance.CheckIsPrePublish())
            return null;
        // A negative value means the server value has not arrived yet, so no tip is chosen.
        if (m_openedLv < 0)
            return null;

        //等级不大于1级直接跳出检查
        if (CAccMgr.Instance.Level <= 1)
            return null;

        ResOpenNewFunctionAdvance tempCfg = null;

        // Scans the whole table rather than the filtered advance list, so entries with openadvance
        // 0 can be picked too; forbidden entries carry level 101 from InitData.
        var advanceFunctionList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResOpenNewFunctionAdvanceList>();
        foreach (var item in advanceFunctionList)
        {
            var currentFunctionCfg = ((ResOpenNewFunctionAdvance)item.Value);

            // An entry qualifies when its level lies in (OldLevel, Level], is above m_openedLv and
            // has a destination; the highest level wins, and ties keep the first one met. For
            // example, with OldLevel 8, Level 12 and m_openedLv 9, entries at 10 and 12 qualify
            // and 12 is returned, while one at 9 does not.
            if ((currentFunctionCfg.ConditionLevel <= CAccMgr.Instance.Level) && (currentFunctionCfg.ConditionLevel > CAccMgr.Instance.OldLevel) 
                && (currentFunctionCfg.ConditionLevel > m_openedLv) && (currentFunctionCfg.destination != ""))
            {
                if (tempCfg == null)
                {
                    tempCfg = currentFunctionCfg;
                }
                else if (tempCfg.ConditionLevel < currentFunctionCfg.ConditionLevel)
                {
                    tempCfg = currentFunctionCfg;
                }
                m_hasNewFunction = true;
            }
        }

        m_hasNewFunction = false;

        return tempCfg;
    }

    void SendOpenedFunctionAnimation()
    {
        var req = new CSPackageBody();
        req.clientstoreSetReq = new CSClientStoreSetReq();
        req.clientstoreSetReq.type = (int)EnumClientProperty.CPROPERTY_OPEN_FUNC_ADVANCE;                  // 3
        req.clientstoreSetReq.value = m_openedLv.ToString();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, req, (SCPackage msg) => { }, null);
    }

    /// <summary>
    /// 当可以完全显示主城的时候判断是否播放功能解锁功能  (避免新手引导会重复被覆盖的问题）
    /// </summary>
    void CheckCanPlayOpenedAnimation()
    {
        // While the message window is still playing an animation no new tip starts, and the
        // waiting callback is released at once.
        if (HandleMessageWindow.m_isPlayingAnimation)
        {
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
            return;
        }

        ResOpenNewFunctionAdvance currentFunctionAdvanceConfig = CheckHasNewFunctionOpen();
        if (currentFunctionAdvanceConfig == null)
        {
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
            return;
        }

        // The OpenNewFunction event is raised for any chosen entry, before it is known whether a
        // button can be highlighted.
        EventSys.Instance.AddEventNow(EEventType.OpenNewFunction, currentFunctionAdvanceConfig.ID);

        // The level is recorded and saved to the server before the checks below, so a tip whose
        // window or button cannot be found is not picked again on the next main-city event.
        m_openedLv = CAccMgr.Instance.Level;
        SendOpenedFunctionAnimation();

        if (currentFunctionAdvanceConfig.destination == null || currentFunctionAdvanceConfig.destination.Equals(""))
        {
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
            return;
        }

        TortaDorWindowEnum winType;
        // The window name must parse as TortaDorWindowEnum, and its root must exist with an active
        // camera; otherwise the tip is dropped.
        if (!EnumParser<TortaDorWindowEnum>.TryParse(currentFunctionAdvanceConfig.window, out winType))
        {
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
            return;
        }
        WindowRoot destWinRoot = TortaDorWindowMgr.Instance.GetWindowRoot(winType, currentFunctionAdvanceConfig.luawindow);
        if (destWinRoot == null || !destWinRoot.m_cameraStruct.m_camera.isActiveAndEnabled)
        {
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
            return;
        }

        string destTransName = currentFunctionAdvanceConfig.destination;
        // A trailing "Root" is cut off before the lookup; for example, "ShopBtnRoot" becomes
        // "ShopBtn".
        if (destTransName.EndsWith("Root"))
        {
            destTransName = destTransName.Substring(0, destTransName.Length - 4);
        }

        Transform targetTransform = destWinRoot.GetTrans(destTransName);
        if (targetTransform == null)
        {
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
            return;
        }

        // Runs when HandleMessageWindow finishes the unlock animation. It saves the level again,
        // clears the flag and releases m_closeUnlockTipCB, which this method does not call on the
        // success path.
        HandleMessageWindow.m_playAninFinishCB = () =>
        {
            m_openedLv = CAccMgr.Instance.Level;
            SendOpenedFunctionAnimation();
            m_hasNewFunction = false;
            if (m_closeUnlockTipCB != null)
            {
                m_closeUnlockTipCB();
                m_closeUnlockTipCB = null;
            }
        };

        // Only native windows (empty luawindow) get the highlight event; for Lua windows nothing
        // further is raised here.
        if (!currentFunctionAdvanceConfig.destination.Equals("") && currentFunctionAdvanceConfig.luawindow.Equals(""))                 // 原生窗体
        {
            if (winType == TortaDorWindowEnum.juxianzhuang_ui_window ||
                currentFunctionAdvanceConfig.luawindow == "main_ui_window")
            {
                // Lets the juxianzhuang window adjust its RT buttons for the target transform
                // before the effect event.
                DradeRaZhuangWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window, "") as DradeRaZhuangWindow;
                if (window != null)
                {
                    window.SwitchRTBtnsByBtnTrans(targetTransform);
                }
            }
            // isInBuilding is passed as false on this path.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_HandleNewFunctionOpen, new OpenFunctionEffectData(currentFunctionAdvanceConfig.ID, targetTransform, false));
        }
    }
}
