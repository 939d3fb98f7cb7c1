/*
 * Keeps the story plots waiting to play in the current scene, one per trigger type, and the set of
 * plot IDs the player has already seen, which lives in the server client store (type 1) as a
 * comma-separated string. InitPlot and InitNPCTalkPlot fetch that played list first whenever it is
 * null, then fill m_needPlayPlotDic; plots already seen are skipped through PlotFinishTrigger.
 * Init registers two event handlers that route trigger events into HandlePlotTrigger, which starts
 * the talk through events. SendPlayPlot ends the plot and writes the updated list back, and Reset
 * drops the cache so the next init fetches it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class CPlotSys : ISystem
{
    /// <summary>
    /// Values are cast from the integer ResPlot.condition and used as keys of m_needPlayPlotDic.
    /// </summary>
    public enum PlotTriggerType
    {
        PTT_BossAppear,     //波次出现Boss
        PTT_PlayerInscene,  //进去副本
        PTT_BossDie         //Boss死亡
    }

    /// <summary>Status sent with ScenePlotOver (the plot's trigger type); PST_End is the player-in-scene plot ending.</summary>
    public enum PlotStatusType
    {
        PST_End = PlotTriggerType.PTT_PlayerInscene,
    }

    /// <summary>
    /// One pending plot per trigger type; the talk path replaces an existing entry, while
    /// InitPlotDetail keeps the first one.
    /// </summary>
    private Dictionary<PlotTriggerType, ResPlot> m_needPlayPlotDic = new Dictionary<PlotTriggerType, ResPlot>();
    public static CPlotSys Instance;
    /// <summary>
    /// Null means not yet fetched or the last store request failed; both init paths fetch again
    /// while it is null.
    /// </summary>
    private List<int> m_hasPlayedPlotIDLs;
    /// <summary>
    /// Set true by HandlePlotTrigger, false by SendPlayPlot and Reset.
    /// </summary>
    private bool m_isPlayingPlot;

    public override void Init()
    {
        base.Init();
        Instance = this;

        // p1 must be a PlotTriggerType; p2 is ignored, and the handler only acts in fuben fights.
        EventSys.Instance.AddHander(EEventType.CheckPlotTrigger, delegate(EEventType eventid, object p1, object p2)
        {
            if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
            {
                HandlePlotTrigger((PlotTriggerType)p1);
            }
        });

        // InitTalkPlotDetail raises this event with the trigger type and a bool, so any other
        // sender must pass the same shapes or the casts throw.
        EventSys.Instance.AddHander(EEventType.CGG_TALK_TO_NPC_TASK, delegate(EEventType eventid, object p1, object p2)
        {
            HandlePlotTrigger((PlotTriggerType)p1, (bool)p2);
        });

        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        base.Reset();

        // Forces the next InitPlot or InitNPCTalkPlot to request the played list again.
        m_hasPlayedPlotIDLs = null;
        m_needPlayPlotDic.Clear();
        m_isPlayingPlot = false;
    }


    public void InitNPCTalkPlot(int plotID, bool doNotChangeTarget = false)
    {
        InitTalkPlot(plotID, doNotChangeTarget);
    }

    private void InitTalkPlot(int plotID, bool doNotChangeTarget = false)
    {
        // Drops any pending plots so only the requested talk plot is queued.
        m_needPlayPlotDic.Clear();
        if (m_hasPlayedPlotIDLs == null)
        {
            CSPackageBody body = new CSPackageBody();
            body.clientstoreGetReq = new CSClientStoreGetReq();
            body.clientstoreGetReq.type = 1;

            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, body, (msg) =>
            {
                // m_sendedReq is set to 270002 after sending and reset to -1 by either callback,
                // marking the store request as outstanding.
                TaskNPCSys.Instance.m_sendedReq = -1;
                InitPlayedPlotIDLs(msg.body.clientstoreGetRsp.value);
                InitTalkPlotDetail(plotID, doNotChangeTarget);
            }, false, (msg) =>
            {
                TaskNPCSys.Instance.m_sendedReq = -1;
                m_hasPlayedPlotIDLs = null;
            }, false, false, new CNetSendOption(-1, true, 8000));

            TaskNPCSys.Instance.m_sendedReq = 270002;
            return;
        }
        InitTalkPlotDetail(plotID, doNotChangeTarget);
    }

    private void InitTalkPlotDetail(int plotID, bool doNotChangeTarget = false)
    {
        // Returns silently when the played list could not be loaded, so no plot is queued.
        if (plotID == 0 || m_hasPlayedPlotIDLs == null)
            return;

        object plotListRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlotList>(plotID);
        if (plotListRes == null)
            return;

        // A seen plot is only skipped in GameState outside a country border; elsewhere it is
        // queued again.
        if (m_hasPlayedPlotIDLs.Contains(plotID) && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState
            && RealTimePVPSys.Instance.CheckIsCountryBorder() == false) //已播放过
        {
            PlotFinishTrigger();
            return;
        }

        ResPlot plotRes = (ResPlot)plotListRes;

        // Remove then add, so a newer plot with the same condition replaces the old one.
        if (m_needPlayPlotDic.ContainsKey((PlotTriggerType)plotRes.condition))
        {
            m_needPlayPlotDic.Remove((PlotTriggerType)plotRes.condition);
        }
        m_needPlayPlotDic.Add((PlotTriggerType)plotRes.condition, plotRes);

        // Raises the talk event for every pending entry; the Init handler turns each into a
        // HandlePlotTrigger call.
        foreach (var temp in m_needPlayPlotDic)
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_TALK_TO_NPC_TASK, temp.Key, doNotChangeTarget);
        }
    }

    private void PlotFinishTrigger()
    {
        StartCoroutine(WaitPlotFinishTrigger());
    }

    IEnumerator WaitPlotFinishTrigger()
    {
        // Waits 0.2 seconds before reporting the finish events.
        yield return new WaitForSeconds(0.2f);
        // The current pass and batch are sent with TriggerInBattlePlotOver.
        CBaseGameType.state gameState = (GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState).getCurrentState();
        EventSys.Instance.AddEventNow(EEventType.CGG_NPC_TALK_FINISH, null);
        EventSys.Instance.AddEventNow(EEventType.TriggerInBattlePlotOver, gameState.pass, gameState.batch);
    }

    public void InitPlot()
    {
        m_needPlayPlotDic.Clear();

        // In pre-publish the method returns, so no plots are queued.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            return;
        }

        if (m_hasPlayedPlotIDLs == null)
        {
            CSPackageBody body = new CSPackageBody();
            body.clientstoreGetReq = new CSClientStoreGetReq();
            body.clientstoreGetReq.type = 1;

            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, body, (msg) =>
            {
                InitPlayedPlotIDLs(msg.body.clientstoreGetRsp.value);
                InitPlotDetail();
            }, false, (msg) =>
            {
                m_hasPlayedPlotIDLs = null;
            }, true, false, new CNetSendOption(-1, true, 8000));
            return;
        }
        InitPlotDetail();
    }

    private void InitPlotDetail()
    {
        // Plot IDs come from the map request held by LoadingState.
        if (LoadingState.m_reqmap.m_plotID.Count == 0 || m_hasPlayedPlotIDLs == null)
            return;

        for (int i = 0; i < LoadingState.m_reqmap.m_plotID.Count; i++)
        {
            object plotListRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlotList>(LoadingState.m_reqmap.m_plotID[i]);

            if (plotListRes != null)
            {
                // Each already-played ID starts its own PlotFinishTrigger coroutine, so two played
                // IDs raise the finish events twice.
                if (m_hasPlayedPlotIDLs.Contains(LoadingState.m_reqmap.m_plotID[i]))
                {
                    PlotFinishTrigger();
                    continue;
                }

                ResPlot plotRes = (ResPlot)plotListRes;

                // The first plot found for a condition wins; later ones with the same condition
                // are ignored.
                if (m_needPlayPlotDic.ContainsKey((PlotTriggerType)plotRes.condition) == false)
                {
                    m_needPlayPlotDic.Add((PlotTriggerType)plotRes.condition, plotRes);
                }
            }
        }
    }

    private void InitPlayedPlotIDLs(string strValue)
    {
        m_hasPlayedPlotIDLs = new List<int>();
        // When this config value is 1, the stored string is ignored and the list stays empty, so
        // every plot counts as unplayed.
        if ((int)ConstantsData.GetValue(501016) == 1)
        {
            //引导重置时，清除所有剧情播放记录
            return;
        }
        if (!string.IsNullOrEmpty(strValue))
        {
            // Example: "5,5,9" gives [5, 9]; duplicates are dropped, and int.Parse throws on a
            // non-numeric entry.
            string[] idLs = strValue.Split(',');
            for (int index = 0; index < idLs.Length; ++index)
            {
                int plotID = int.Parse(idLs[index]);
                if (!m_hasPlayedPlotIDLs.Contains(plotID))
                {
                    m_hasPlayedPlotIDLs.Add(plotID);
                }
            }
        }
    }

    public bool HasCurrentTypeTrigger(PlotTriggerType type)
    {
        if (m_needPlayPlotDic.ContainsKey(type))
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Returns when no plot waits for this type, or when its ID was already played while in
    /// GameState outside a country border.
    /// </summary>
    private void HandlePlotTrigger(PlotTriggerType type, bool doNotChangeTarget = false)
    {
        if (m_needPlayPlotDic.ContainsKey(type) == false ||
            (m_hasPlayedPlotIDLs != null && m_hasPlayedPlotIDLs.Exists((id) => { return m_needPlayPlotDic[type].ID == id; }) &&
            GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && RealTimePVPSys.Instance.CheckIsCountryBorder() == false))
            return;

        m_isPlayingPlot = true;

        // The plot always runs at normal speed, whatever time scale the fight had.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        // The UI reads the plot ID to show from this pool entry.
        UITempDataPool.InsetData(EnumUITempData.ETD_PlotTalkID, m_needPlayPlotDic[type].ID);

        // ChangeTarget carries 1 normally and 2 when the target must stay, together with the
        // trigger type.
        if (doNotChangeTarget == false)
        {
            EventSys.Instance.AddEventNow(EEventType.ChangeTarget, 1, type);
        }
        else
        {
            EventSys.Instance.AddEventNow(EEventType.ChangeTarget, 2, type);
        }
        EventSys.Instance.AddEventNow(EEventType.ImageEffectEnd, 0);

        EventSys.Instance.AddEventNow(EEventType.CGG_NPC_TALK_START, m_needPlayPlotDic[type].ID);
    }

    /// <summary>
    /// Example: ("", 5) gives "5"; ("5", 9) gives "5,9".
    /// </summary>
    string AddStr(string str, int id)
    {
        if (string.IsNullOrEmpty(str))
        {
            return id.ToString();
        }

        return str + "," + id;
    }

    public void SendPlayPlot(int id, int type)
    {
        // ScenePlotOver is raised even when the played list is unavailable; only the saving step
        // is skipped.
        m_isPlayingPlot = false;
        EventSys.Instance.AddEventNow(EEventType.ScenePlotOver, type);
        if (m_hasPlayedPlotIDLs == null)
            return;
        if (!m_hasPlayedPlotIDLs.Contains(id))
        {
            m_hasPlayedPlotIDLs.Add(id);
        }

        string strValue = "";
        // Joins the whole played list into one comma string for the store.
        for (int i = 0; i < m_hasPlayedPlotIDLs.Count; i++)
        {
            strValue = AddStr(strValue, m_hasPlayedPlotIDLs[i]);
        }
        strValue = AddStr(strValue, id);

        CSPackageBody body = new CSPackageBody();
        body.clientstoreSetReq = new CSClientStoreSetReq();
        body.clientstoreSetReq.type = 1;
        body.clientstoreSetReq.value = strValue;

        // Success needs no action; failure nulls the list so the next init fetches it from the
        // store again.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, body, (msg) =>
        {
            return;
        }, false, (msg) =>
        {
            m_hasPlayedPlotIDLs = null;
        }, true, false, new CNetSendOption(-1, true, 8000));
    }

    public bool CheckIsPlayingPlot()
    {
        return m_isPlayingPlot;
    }

    public bool CheckHasBossAppearPlot()
    {
        return m_needPlayPlotDic.ContainsKey(PlotTriggerType.PTT_BossAppear);
    }

    /// <summary>
    /// For player-in-scene plots, From == 1 marks the boss and adds the ID stored under
    /// ETD_PlotBossID, or nothing if none is set; other positive From values are monster IDs; zero
    /// or less adds nothing.
    /// </summary>
    public List<int> GetPlotEnterNeedMonsterIDLs()
    {
        List<int> list = new List<int>();
        foreach (var temp in m_needPlayPlotDic)
        {
            var plotRes = temp.Value;
            if (plotRes.condition == (int)PlotTriggerType.PTT_PlayerInscene)
            {
                for (int i = 0; i < plotRes.talk.Count; i++)
                {
                    if (plotRes.talk[i].From == 1)
                    {
                        //boss 剧情
                        object id = UITempDataPool.GetData(EnumUITempData.ETD_PlotBossID);

                        if (id != null)
                        {
                            list.Add((int)id);
                        }
                    }
                    else if (plotRes.talk[i].From > 0)
                    {
                        list.Add(plotRes.talk[i].From);
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// For plots of every other condition, only From values above 1 are added, so the boss marker
    /// and non-positive values are left out.
    /// </summary>
    public List<int> GetPlotBgNeedMonsterIDLs()
    {
        List<int> list = new List<int>();
        foreach (var temp in m_needPlayPlotDic)
        {
            var plotRes = temp.Value;
            if (plotRes.condition != (int)PlotTriggerType.PTT_PlayerInscene)
            {
                for (int i = 0; i < plotRes.talk.Count; i++)
                {
                    if (plotRes.talk[i].From > 1)
                    {
                        list.Add(plotRes.talk[i].From);
                    }
                }
            }
        }

        return list;
    }
}
