/*
 * Drives the player's interaction with a scene collection object after navigating to it.
 * HandleCollectionNavSuccess stores the target in m_targetCollection, which StartCollect,
 * CheckCanCollect, OnCountryPrepareSuccess and OnCollectEnd all read, so it must run before them.
 * Collect and fire targets raise a prepare event and wait for UI_Msg_CountryPrepare, whose handler
 * opens the progress window. Dialog targets instead send a collection request and open the window
 * from its response. OnCollectEnd is handed to the window as its finish callback.
 */
using tortador;
using zenrelin;
using UnityEngine;

public class TaskCollectionSys : ISystem
{
    /// <summary>
    /// Time of the pending dialog request in realtimeSinceStartup seconds, or -99999 when none is
    /// pending. The large negative value lets the first request pass the five-second check, and
    /// makes a late response be ignored after a failure or Reset.
    /// </summary>
    private float m_waitingNetMsgTime = -99999;

    /// <summary>
    /// Assigned in Init.
    /// </summary>
    static public TaskCollectionSys Instance;

    private delegate void collectionSuccessCb();
    private const string m_focusStr = "focus";

    private SceneCollection m_targetCollection;
    public SceneCollection Target { get { return m_targetCollection; } }

    private TaskCollectionWindow _taskCollectionWinodw;

    private TaskCollectionWindow TaskWinodw
    {
        get
        {
            if (_taskCollectionWinodw == null)
            {
                _taskCollectionWinodw = (TaskCollectionWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.task_collection_ui_window, "");
            }
            return _taskCollectionWinodw;
        }
    }

    public override void Init()
    {
        base.Init();
        Instance = this;

        SetEventListener();

        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        // Clearing the pending time here makes a response still in flight return without opening
        // the window.
        m_waitingNetMsgTime = -99999;
        base.Reset();
    }

    private void SetEventListener()
    {
        // The prepare-finished event opens the collect window for collect and fire targets, so
        // without this handler those targets never start collecting.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CountryPrepare, OnCountryPrepareSuccess);
    }

    public void HandleCollectionNavSuccess(int npcID)
    {
        // Builds a collection-type scene id from npcID to find the target. npcID must match a
        // scene collection present in the scene, since the result is dereferenced straight away.
        SceneObjectID id = new SceneObjectID();
        id.rid = npcID;
        id.type = SceneObjectIDType.Collection;

        m_targetCollection = SceneManager.Instance.GetManager<SceneCollectionManager>().GetSceneObject(id) as SceneCollection;

        EventSys.Instance.AddEvent(EEventType.CGG_LOOK_AT_NPC, m_targetCollection.transform, null);

        // A mounted player is dismounted before collecting begins.
        if (MountSys.Instance.m_selfOnMount)
        {
            EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, true);
        }

        StartCollect();
    }

    private void StartCollect()
    {
        // The configuration row is found by the target's rid; its collType, text and time fill the
        // window data.
        ResSceneCollection info = ResourceSys.Instance.GetEntry<ResSceneCollectionList>((int)m_targetCollection.GetID().rid) as ResSceneCollection;

        // A refused check has already cleared navigation and shown a tip.
        if (!CheckCanCollect(info.collType))
        {
            return;
        }

        TaskCollectionWindow.CollectShowData showData = new TaskCollectionWindow.CollectShowData();
        showData.collectStr = info.text;
        showData.collType = info.collType;
        showData.collectTime = ConstantsData.GetValue(info.time);

        // Stored before the prepare event so the window can read it when it opens later.
        UITempDataPool.InsetData(EnumUITempData.ETD_CollectionData, showData);

        // Collect and fire take the same route and differ only in prepare type: on a country
        // border the attack-message prepare is raised, elsewhere the main-city prepare. In both
        // cases the window opens from OnCountryPrepareSuccess.
        if (m_targetCollection.GetActType() == CollectionActType.CAT_COLLECT)
        {
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare, CountryPrepareType.CPT_Collect);
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StartMainCityPrepare, CountryPrepareType.CPT_Collect);
            }
        }
        else if (m_targetCollection.GetActType() == CollectionActType.CAT_FIRE)
        {
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare, CountryPrepareType.CPT_Fire);
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StartMainCityPrepare, CountryPrepareType.CPT_Fire);
            }
        }
        else if (m_targetCollection.GetActType() == CollectionActType.CAT_DIALOG)
        {
            // Throttles dialog requests: a call within 5 seconds of a pending request returns. A
            // request at 100 s blocks calls until 105 s, unless a response or failure resets the
            // time first.
            if (Time.realtimeSinceStartup - m_waitingNetMsgTime < 5)
            {
                return;
            }

            m_waitingNetMsgTime = Time.realtimeSinceStartup;

            CSPackageBody msgBody = new CSPackageBody();
            CSCollectionReq req = new CSCollectionReq();
            req.type = showData.collType;
            req.is_new = true;

            msgBody.collectionReq = req;
            // The success lambda captures showData and fills in that same object before storing it
            // again; the failure lambda only clears the pending time.
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COLLECTION, msgBody, (SCPackage msg) =>
            {
                // A negative time means failure or Reset already cleared the request, so this late
                // response is dropped.
                if (m_waitingNetMsgTime < 0)
                {
                    return;
                }

                m_waitingNetMsgTime = -99999;
                VIP curVip = VipSys.Instance.GetCurrentVip();
                // minIndex takes the VIP's minimum quality for collType 1 or 2, shifted to
                // zero-based; other types start at 0. stopIndex is shifted the same way, so a val
                // of 3 stops at index 2.
                switch (showData.collType)
                {
                    case 1:
                        showData.minIndex = curVip.minIntellQua - 1;
                        break;
                    case 2:
                        showData.minIndex = curVip.minPokeQua - 1;
                        break;
                    default:
                        showData.minIndex = 0;
                        break;
                }

                showData.stopIndex = msg.body.collectionRsp.val - 1;

                UITempDataPool.InsetData(EnumUITempData.ETD_CollectionData, showData);

                TaskCollectionWindow.m_collectSuccessCb = OnCollectEnd;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, true, 1);

                SoundManager.instance.PlaySounds(EnumUISounds.ES_CollectTask_During);
            }, () =>
            {
                m_waitingNetMsgTime = -99999;
            });
        }
    }

    /// <summary>
    /// Unhooks itself from the window first. A non-null msg on a collection that is not unlimited
    /// plays the collected effect and resumes cross-scene navigation 0.3 s later; a null msg or an
    /// unlimited collection clears the saved navigation data.
    /// </summary>
    private void OnCollectEnd(SCPackage msg, bool isSuc)
    {
        TaskCollectionWindow.m_collectSuccessCb = null;
        SoundManager.instance.StopPlaySounds(EnumUISounds.ES_Collect_During);

        if (msg != null && !m_targetCollection.IsUnlimitCollect())
        {
            m_targetCollection.ShowCollectedFx();

            TimerSys.Instance.AddTimerEventByLeftTime(() => SceneManager.Instance.StartContinueCrossSceneNav(), 0.3f);
        }
        else
        {
            SceneManager.Instance.SelfNavData = null;
        }
    }

    private void TweenInCollection()
    {
        TweenTransform tweenT = TortaDorTools.GetOrAddComponent<TweenTransform>(Camera.main.gameObject);
        tweenT.from = Camera.main.transform;
        tweenT.to = (m_targetCollection.gameObject.transform.FindChild(m_focusStr));
        tweenT.ResetToBeginning();
        tweenT.PlayForward();

        EventSys.Instance.AddEvent(EEventType.Dradera_Msg_HidenAllLabel, true);
    }

    private void TweenOutCollection()
    {
        TweenTransform tweenT = TortaDorTools.GetOrAddComponent<TweenTransform>(Camera.main.gameObject);
        tweenT.from = Camera.main.transform;
        tweenT.to = Camera.main.transform.parent;
        tweenT.ResetToBeginning();
        tweenT.PlayForward();

        TimerSys.Instance.AddTimerEventByLeftTime(() =>
                                                 {
                                                     EventSys.Instance.AddEvent(EEventType.Dradera_Msg_HidenAllLabel, false);
                                                 }, 0.3f);
    }

    private void OnCountryPrepareSuccess(EEventType eventId, object p1, object p2)
    {

        // p1 must be a CountryPrepareType; types not listed here do nothing.
        switch ((CountryPrepareType)p1)
        {
            case CountryPrepareType.CPT_TransportWangCheng:// 传送往城
                // Transport cases only show a progress bar whose duration and label come from the
                // constant and text tables, passing Coutnry_Player_Prepare_Finish_Self as its
                // finish event.
                TaskCollectionWindow.ShowSchedule(ConstantsData.GetValue(501094), TextData.GetText(2000293), EEventType.Coutnry_Player_Prepare_Finish_Self, null, false);
                break;
            case CountryPrepareType.CPT_Collect:
                // Collect and fire open the collect window with the target's act type and start a
                // stoppable loop sound, which OnCollectEnd stops.
                TaskCollectionWindow.m_collectSuccessCb = OnCollectEnd;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, true, (int)m_targetCollection.GetActType());

                SoundManager.instance.PlayCanStopSounds(EnumUISounds.ES_Collect_During);
                break;
            case CountryPrepareType.CPT_Fire:
                TaskCollectionWindow.m_collectSuccessCb = OnCollectEnd;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, true, (int)m_targetCollection.GetActType());

                SoundManager.instance.PlayCanStopSounds(EnumUISounds.ES_Collect_During);
                break;
            case CountryPrepareType.CPT_TransportHuaGuoShan:
                TaskCollectionWindow.ShowSchedule(ConstantsData.GetValue(501194), TextData.GetText(2000293), EEventType.Coutnry_Player_Prepare_Finish_Self, null, false);
                break;
            case CountryPrepareType.CPT_Mount:
                // On finish the player mounts; on cancel the saved navigation is cleared.
                // IsCallingMount is reset in both cases.
                TaskCollectionWindow.ShowSchedule(ConstantsData.GetValue(501608), TextData.GetText(2000519), EEventType.Coutnry_Player_Prepare_Finish_Self,
                                                    (bool finish) =>
                                                    {
                                                        if (finish)
                                                        {
                                                            EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, true, true);
                                                        }
                                                        else
                                                        {
                                                            SceneManager.Instance.SelfNavData = null;
                                                        }

                                                        MountSys.Instance.IsCallingMount = false;
                                                    }, false);
                break;
            case CountryPrepareType.CPT_DigTreasure:
                // A finished dig raises TreasureMap_DigFinish; a cancelled one clears the saved
                // navigation.
                TaskCollectionWindow.ShowSchedule(ConstantsData.GetValue(501931), TextData.GetText(2000935), EEventType.Coutnry_Player_Prepare_Finish_Self,
                                                (bool finish) =>
                                                {
                                                    if (finish)
                                                    {
                                                        EventSys.Instance.AddEvent(EEventType.TreasureMap_DigFinish);
                                                    }
                                                    else
                                                    {
                                                        SceneManager.Instance.SelfNavData = null;
                                                    }

                                                }, false);
                break;
        }
    }

    /// <summary>
    /// Refuses when the current task item quality for collType is 5 or more. For collType 3 at
    /// quality 0, the book count for rid % 10 must also be above zero; rid 1203, for example,
    /// checks 3. Each refusal clears saved navigation and shows a tip.
    /// </summary>
    private bool CheckCanCollect(int collType)
    {
        int quality = TaskSys.Instance.GetCurTaskItemQuality(collType);

        if (quality >= 5)
        {
            SceneManager.Instance.SelfNavData = null;
            WindowRoot.ShowTips(TextData.GetText(57));
            return false;
        }

        switch (collType)
        {
            case 3:
                if (quality == 0 && CCountrySys.Instance.GetCountryBookNum((int)m_targetCollection.GetID().rid % 10) <= 0)
                {
                    SceneManager.Instance.SelfNavData = null;
                    WindowRoot.ShowTips(TextData.GetText(62));
                    return false;
                }
                else
                {
                    return true;
                }
            default:
                return true;
        }
    }
}
