/*
 * Drives what happens when the player reaches an NPC and keeps a queue of finished-task rewards to
 * show. HandleNPCNavSuccess picks one outcome in a fixed order: a main-line talk task, a task to
 * hand in, a task to accept, the NPC's function system, or a plain chat window. Each choice fills
 * the lazily fetched TaskNPCWindow and usually moves the camera to the NPC with TweenInNPC. Events
 * for talk start and finish, main-line updates, scene loading and reconnects feed
 * HandleShowRewardWindow and the coroutines that fill and drain rewardQueue. Reset stops those
 * coroutines and clears the queue state they share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

public class TaskNPCSys : ISystem
{
    public static TaskNPCSys Instance;
    public const string focusStr = "focus";

    /// <summary>
    /// NPC id passed to SetupTaskWindow when the plain chat window opens; it is set from outside
    /// this class.
    /// </summary>
    private int _gotoNPCid;
    public int gotoNPCid
    {
        get { return _gotoNPCid; }
        set { _gotoNPCid = value; }
    }

    /// <summary>
    /// Cached window references are fetched from the window manager on first read and cached until
    /// a setter or ShowTaskNPCWindow(false) clears them.
    /// </summary>
    private DradeRaZhuangWindow _dradeRaZhuangWindow;
    private DradeRaZhuangWindow dradeRaZhuangWindow
    {
        get
        {
            if (_dradeRaZhuangWindow == null)
            {
                _dradeRaZhuangWindow = (DradeRaZhuangWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window);
            }
            return _dradeRaZhuangWindow;
        }
        set
        {
            _dradeRaZhuangWindow = value;
        }
    }

    private TaskNPCWindow _taskNPCWindow;
    private TaskNPCWindow taskNPCWindow
    {
        get
        {
            if (_taskNPCWindow == null)
            {
                _taskNPCWindow = (TaskNPCWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.task_npc_ui_window);
            }
            return _taskNPCWindow;
        }
        set
        {
            _taskNPCWindow = value;
        }
    }

    private ResourceSys _resSys;
    private ResourceSys resSys
    {
        get
        {
            if (_resSys == null)
            {
                _resSys = GameRoot.GetGameSystem<ResourceSys>();
            }
            return _resSys;
        }
        set
        {
            _resSys = value;
        }
    }

    private TransferNPCWindow _transferWindow;
    private TransferNPCWindow transferWindow
    {
        get
        {
            if (_transferWindow == null)
            {
                _transferWindow = (TransferNPCWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window);
            }
            return _transferWindow;
        }
    }

    //站在NPC面前的距离
    public float m_npcTalkDist = 2.2f;
    public SceneNPC targetNPC
    {
        get;
        private set;
    }

    /// <summary>
    /// Command id of the last request whose response matters after a reconnect; -1 means none is
    /// pending.
    /// </summary>
    public int m_sendedReq = -1;

    public bool showRewardWindow = true;

    /// <summary>
    /// One list is reused by every reward section: each setup overwrites it through
    /// TranslateFromRateDropItem before handing it to the window.
    /// </summary>
    private CombinedItemList combinedItemList = new CombinedItemList();

    /// <summary>
    /// NPC id to name, chat text and function-system id, filled once from the NPC table in Init.
    /// </summary>
    private Dictionary<int, ChatContent> npcDic = new Dictionary<int, ChatContent>();

    //奖励队列
    public Queue<int> rewardQueue = new Queue<int>();

    /// <summary>
    /// Talk id taken from the talk-start event and sent back by TalkTaskFinishReqWork when the talk
    /// ends.
    /// </summary>
    private static int m_currentTalkID
    {
        get;
        set;
    }

    public float tweenWait
    {
        get;
        set;
    }

    /// <summary>
    /// Instance is set before the listeners are registered, and the NPC and reward-type tables are
    /// loaded at the same time.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        SetEventListener();
        InitNPCDic();
        InitShowRewardTaskType();
    }

    /// <summary>
    /// StopAllCoroutines also ends WaitForRewardQueueClose, so closeRewardCo is cleared here or
    /// ReceiveReward would never start it again.
    /// </summary>
    public override void Reset()
    {
        StopAllCoroutines();
        closeRewardCo = null;
        rewardQueue.Clear();
        isDequeue = false;
        base.Reset();
    }

    private void InitShowRewardTaskType()
    {
        // The constant's symbol field must be a comma-separated list of integers; int.Parse throws
        // on any other piece, and the set below folds duplicates.
        List<int> showRewardTaskTypeList = ((Constant)ResourceSys.Instance.GetEntry<ResConstantList>(501009)).symbol.Split(',').Select(T => int.Parse(T)).ToList();

        showRewardTaskTypeSet = new HashSet<int>(showRewardTaskTypeList);
    }

    private HashSet<int> showRewardTaskTypeSet;



    //+++++++++++++++Events+++++++++++++//
    private void SetEventListener()
    {
        EventSys.Instance.AddHander(EEventType.CGG_NPC_TALK_START, TalkStart);
        EventSys.Instance.AddHander(EEventType.CGG_NPC_TALK_FINISH, ReqTalkFinish);

        //主线任务进度更新
        EventSys.Instance.AddHander(EEventType.CGG_UPDATE_LAST_MAINLINE, HandleUpdateLastMainLine);
        //进主城
        EventSys.Instance.AddHander(EEventType.LoadingStateFinish, MainCityShowTaskRewardWindow);
		//断线重连
        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, HandleReconnectSuccess);
    }

    private void InitNPCDic()
    {
        // Dictionary.Add throws if two NPC rows share an ID, so the table must have unique IDs.
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResNPCList>())
        {
            ResNPC curResNPC = (ResNPC)item.Value;
            npcDic.Add(curResNPC.ID, new ChatContent(curResNPC.name, curResNPC.chatContent, curResNPC.openSystem));
        }
    }

    /// <summary>
    /// Finds the scene NPC by id. If it is not in the scene, nothing happens.
    /// </summary>
    public void HandleNPCNavSuccess(int npcID)
    {
        SceneObjectID sceneObjectID = new SceneObjectID();
        sceneObjectID.rid = npcID;
        sceneObjectID.type = SceneObjectIDType.OtherNPC;
        SceneObject so = SceneManager.Instance.GetManager<SceneNPCManager>().GetSceneObject(sceneObjectID);
        if (so != null)
        {
            targetNPC = (SceneNPC)so;
            targetNPC.ShowNpcClickFx();

            if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                // The look-at event is skipped on the country border, and the camera tweens are
                // skipped there too.
                EventSys.Instance.AddEvent(EEventType.CGG_LOOK_AT_NPC, targetNPC.transform);
            }

            int myCountry = CCountrySys.Instance.m_countryInfo.m_country;
            int switchNpcid = npcID;
            // Ids above 100 carry a country in the last digit and a base id once the last two
            // digits are dropped. For example, 1023 gives country 3 and base id 1000. Ids of 100
            // or less keep the player's own country.
            if (switchNpcid > 100)
            {
                myCountry = switchNpcid % 10;
                switchNpcid -= switchNpcid % 100;
            }
            // Tasks are offered only at NPCs of the player's own country. An NPC of another
            // country skips straight to the function check below.
            if (myCountry == CCountrySys.Instance.m_countryInfo.m_country)
            {
                TaskStatus mainTaskStatus = TaskSys.Instance.GetMainLine();
                // An accepted main-line task of completeType 62 at this NPC, with the player at or
                // above its map level, is handed to TaskSys.TalkToNPC with no commit or accept
                // window.
                if (mainTaskStatus != null && mainTaskStatus.m_state == TaskStateType.TST_Accepted
                    && mainTaskStatus.m_task.npcID == switchNpcid
                    && CAccMgr.Instance.Level >= mainTaskStatus.m_task.maplevel
                    && mainTaskStatus.m_task.completeType == 62)
                {
                    //如果主线任务可完成则直接对话,不弹窗
                    TaskSys.Instance.TalkToNPC(mainTaskStatus.m_task);
                    TweenInNPC();
                    return;
                }

                //如果npc有可提交任务，弹出提交任务窗口
                if (HandleCommitTask(switchNpcid)) { return; }

                //如果npc有可接任务，弹出接任务窗口
                if (HandleCanAcceptTask(switchNpcid)) { return; }
            }

            // The full npcID is used here, not the base id, so it must be a key in npcDic.
            if (IsSystemNPC(npcID))//如果npc有对应的功能系统
            {
                if (npcDic[npcID] != null)
                {
                    int sysID = npcDic[npcID].sysID;
                    if (IsSystemOpen(sysID))
                    {
                        HandleOpenFunction((EnumFunctionID)(sysID));
                    }
                    else
                    {
                        // The NPC has a function but it is not open yet, so the plain chat window
                        // opens instead.
                        ShowTaskNPCWindow(true);
                        TweenInNPC();
                    }
                }
            }
            else//没对应功能系统的NPC
            {
                ShowTaskNPCWindow(true);
                TweenInNPC();
            }
        }
    }

    #region 任务相关
    /// <summary>
    /// Returns true once it has opened the hand-in window, so the caller stops and no accept or
    /// function window also opens.
    /// </summary>
    private bool HandleCommitTask(int npcID)
    {
        //需要提交的npc任务
        zenrelin.Task npcTaskInfo = TaskSys.Instance.GetNeedCommitTaskInfoByNPC(npcID);
        if (npcTaskInfo != null)
        {
            ShowCommitTaskNPCWindow(npcTaskInfo);
            TweenInNPC();
            return true;
        }
        else
        {
            return false;
        }
    }

    private void ShowCommitTaskNPCWindow(zenrelin.Task taskInfo)
    {
        // The window must be opened through the manager before its sections are set up, because
        // the lazy getter fetches it from there.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_npc_ui_window, true);
        taskNPCWindow.DisableAddtionalSection();
        taskNPCWindow.CommitTaskID = taskInfo.ID;
        taskNPCWindow.ShowTaskWindow();
        taskNPCWindow.EnableTaskRewardSection();
        // isCommit true makes country tasks show rewards scaled by the item quality and the time
        // or escort bonus.
        SetupRewardSection(taskInfo, true);
        taskNPCWindow.SetupCommitTalkInfo(taskInfo.taskName, taskInfo.taskDialogCommit, taskInfo.appearLevel, taskInfo.CountDown == 1);
        taskNPCWindow.m_onCloseClicked = CloseTaskNPCWindow;
        taskNPCWindow.m_onReceiveRewardClicked = ReceiveReward;
        // Only the hand-in window gets m_onAfterTaskCommit, which lets a finished task lead
        // straight into the same NPC's next task.
        taskNPCWindow.m_onAfterTaskCommit = AfterTaskCommit;
        if (!string.IsNullOrEmpty(taskInfo.commitSound))
        {
            SoundManager.instance.PlayPlotSound(taskInfo.commitSound);
        }
    }

    //提交完毕后续
    public void AfterTaskCommit(object p1, object p2)
    {
        // p2 carries the id of the task just handed in; without it or a target NPC, no next step
        // can be chosen.
        if (targetNPC == null || p2 == null)
        {
            return;
        }
        int targetId = (int)targetNPC.GetID().rid;
        int switchTargetId = targetId;
        // Drops the last two digits so the id compares with task npcID values, which use base ids.
        // The same rule is used in HandleNPCNavSuccess.
        if (switchTargetId > 100)
        {
            switchTargetId -= switchTargetId % 100;
        }
        TaskStatus mainTask = null;
        // The next task comes from the handed-in task first, then falls back to the current main
        // line unless its state is TST_Unknow.
        zenrelin.Task nextTaskInfo = TaskSys.Instance.GetNextCanAcceptTaskInfo((int)p2);
        if (nextTaskInfo == null)
        {
            mainTask = TaskSys.Instance.GetMainLine();
            if (mainTask != null && mainTask.m_state != TaskStateType.TST_Unknow)
            {
                nextTaskInfo = mainTask.m_task;
            }
        }
        if (nextTaskInfo == null || nextTaskInfo.npcID != switchTargetId)
        {
            CloseTaskNPCWindow();
            return;
        }
        // While the unlock tip is open, the next NPC step waits in that tip's close callback and
        // the task window closes now, so the two windows do not overlap.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tip_unlock_ui_window))
        {
            OpenFunctionAdvanceSys.Instance.m_closeUnlockTipCB = () =>
            {
                HandleNPCNavSuccess(targetId);
            };
            CloseTaskNPCWindow();
        }
        else
        {
            // Running the NPC arrival logic again picks the commit or accept window for the next
            // task.
            HandleNPCNavSuccess(targetId);
        }
    }

    public void ShowAfterTaskCommit(object p1, object p2, HandleTaskResultWindow.CallBack m_onAfterTaskCommit)
    {
        // Runs the after-commit callback as a coroutine so it can wait out the level-up tip first.
        StartCoroutine(ShowAfterCommit(p1, p2, m_onAfterTaskCommit));
    }
    private WaitForEndOfFrame waitForEndOfFrame = new WaitForEndOfFrame();
    private IEnumerator ShowAfterCommit(object p1, object p2, HandleTaskResultWindow.CallBack m_onAfterTaskCommit)
    {
        //等升级提示窗口消失后再调用
        yield return waitForEndOfFrame;

        // Waits one frame at a time while the top window is the level-up tip, so the callback runs
        // only after it closes.
        for (WindowRoot curWindowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            curWindowRoot != null && curWindowRoot.m_currentWindowEnum == TortaDorWindowEnum.tip_lvlup_ui_window;
            curWindowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot())
        {
            yield return waitForEndOfFrame;
        }
        m_onAfterTaskCommit(p1, p2);
    }

    /// <summary>
    /// Returns true once it has opened the accept window. Tasks with completeType 88 are never
    /// offered here, so they fall through to the function and chat checks.
    /// </summary>
    private bool HandleCanAcceptTask(int npcID)
    {
        //可接的npc任务中, 适合当前等级的那个
        zenrelin.Task npcTaskInfo = TaskSys.Instance.GetCanAcceptTaskInfoByNPC(npcID);
        //可接的npc任务
        if (npcTaskInfo != null && npcTaskInfo.completeType != 88)
        {
            ShowCanAcceptTaskNPCWindow(npcTaskInfo);
            TweenInNPC();
            return true;
        }
        else
        {
            return false;
        }
    }

    private void ShowCanAcceptTaskNPCWindow(zenrelin.Task taskInfo)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_npc_ui_window, true);
        taskNPCWindow.DisableAddtionalSection();
        taskNPCWindow.AcceptTaskID = taskInfo.ID;
        taskNPCWindow.ShowTaskWindow();
        taskNPCWindow.EnableTaskRewardSection();
        // The accept window uses taskDialog, while the hand-in window uses taskDialogCommit.
        taskNPCWindow.SetupTalkInfo(taskInfo.taskName, taskInfo.taskDialog, taskInfo.appearLevel, taskInfo.CountDown == 1);
        SetupRewardSection(taskInfo);

        taskNPCWindow.m_onCloseClicked = CloseTaskNPCWindow;
        taskNPCWindow.m_onReceiveRewardClicked = ReceiveReward;
    }

    /// <summary>
    /// Picks the reward preview by task type: 5 uses the country-task rules, 7 the loop count, 11
    /// the star level, and any other type the task's plain reward list.
    /// </summary>
    private void SetupRewardSection(zenrelin.Task taskInfo, bool isCommit = false)
    {
        if (taskInfo.type == 5)
        {
            //国家任务
            int taskItemType;
            int quality;
            GetTaskItemAndQuality(taskInfo, out taskItemType, out quality);
            if (isCommit)
            {
                SetupCountryTaskReward(taskItemType, quality, taskInfo);
            }
            else
            {
                // Quality -1 makes SetupCountryTaskReward skip the bonus scaling, so an accept
                // preview shows unscaled rewards.
                SetupCountryTaskReward(taskItemType, -1, taskInfo);
            }
        }
        else if (taskInfo.type == 7)
        {
            //循环任务
            SetupLoopTaskReward(taskInfo);
        }
        else if (taskInfo.type == 11)
        {
            SetupWeekLoopTaskReward(taskInfo);
        }
        else
        {
            //主线，支线，城镇
            combinedItemList.TranslateFromRateDropItem(TaskSys.Instance.GetTaskReward(taskInfo));
            taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.PREVIEW);
        }
    }

    /// <summary>
    /// Both outputs start at -1 and stay -1 for a null task or a completeType with no task-item
    /// rule. Callers treat a type below 0 as having no task item.
    /// </summary>
    public void GetTaskItemAndQuality(zenrelin.Task taskInfo, out int taskItemType, out int quality)
    {
        taskItemType = -1;
        quality = -1;
        if (taskInfo == null)
        {
            return;
        }
        switch (taskInfo.completeType)
        {
            case 80://采集任务
                // param_2 values below 100 are used as they are, and others get 1 added. For
                // example, 50 stays 50 and 150 becomes 151.
                int collRaidID = taskInfo.param_2 < 100 ? taskInfo.param_2 : taskInfo.param_2 + 1;
                var resCollItem = ResourceSys.Instance.GetEntry<ResSceneCollectionList>(collRaidID) as ResSceneCollection;
                if (resCollItem != null)
                {
                    taskItemType = resCollItem.collType;
                    quality = TaskSys.Instance.GetCurTaskItemQuality(resCollItem.collType);
                }
                break;
            case 83:
                // For completeType 83, param_1 2 gives item type 15 with the accepted item's
                // quality (0 if there is none), and 3 gives type 5 with quality 0. Any other
                // param_1 leaves both at -1.
                if (taskInfo.param_1 == 2)
                {
                    taskItemType = 15;
                    quality = 0;
                    if (taskInfo.acceptItem != 0)
                    {
                        var resArmorItem = ResourceSys.Instance.GetEntry<ResItemsList>(taskInfo.acceptItem) as ResItem;
                        if (resArmorItem != null)
                        {
                            quality = resArmorItem.quality;
                        }
                    }
                }
                else if (taskInfo.param_1 == 3)
                {
                    taskItemType = 5;
                    quality = 0;
                }
                break;
            case 88://吆喝完成类型
                taskItemType = 7;
                // Quality stays -1 when the escort system has no data yet.
                if (CountryYaBiaoSys.Instance.m_data != null)
                {
                    quality = CountryYaBiaoSys.Instance.m_data.quality;
                }
                break;
            default:
                taskItemType = -1;
                quality = -1;
                break;
        }
    }

    /// <summary>
    /// 得到接取任务的奖励文本
    /// </summary>
    /// <param name="item">任务 id</param>
    /// <returns></returns>
    public string GetAcceptTaskItemRewardStr(int item)
    {
        string reward = "";
        zenrelin.Task taskInfo = TaskSys.Instance.GetTaskByItem(item);
        if (taskInfo != null)
        {
            int taskItemType;
            int taskItemQuality;
            int rewardID = -1;
            int rewardNum = -1;

            GetTaskItemAndQuality(taskInfo, out taskItemType, out taskItemQuality);
            if (taskItemType >= 0)
            {
                zenrelin.TaskItemID taskItemID = new zenrelin.TaskItemID(taskItemType, taskItemQuality);
                zenrelin.ResTaskItem resTaskItem = ResourceSys.Instance.GetEntry<ResTaskItemsList>(taskItemID) as zenrelin.ResTaskItem;
                if (resTaskItem != null)
                {
                    ResLevelRewardID levelRewardID = new ResLevelRewardID(resTaskItem.rewardBase, CAccMgr.Instance.Level);
                    ResLevelReward rewardEntry = ResourceSys.Instance.GetEntry<ResLevelRewardList>(levelRewardID) as ResLevelReward;
                    if (rewardEntry != null && rewardEntry.item != null && rewardEntry.item.Count > 0)
                    {
                        rewardID = rewardEntry.item[0].id;
                        rewardNum = rewardEntry.item[0].num;
                        if (resTaskItem.reward != null && resTaskItem.reward.Count > 0)
                        {
                            // Scales by the first factor and truncates. For example, a base of 200
                            // with factor 1.5 gives 300.
                            rewardNum = (int)(rewardNum * (float)resTaskItem.reward[0]);
                        }
                    }
                }
            }
            else
            {
                if (taskInfo.reward.Count > 0)
                {
                    rewardID = taskInfo.reward[0].id;
                    rewardNum = taskInfo.reward[0].num;
                }
            }

            // rewardID stays -1 when no reward entry was found, so the text stays empty.
            if (rewardID > 0)
            {
                zenrelin.ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(rewardID) as zenrelin.ResItem;
                if (resItem != null)
                {
                    // Counts of 100000 or more are shown times 0.0001 followed by text 400140. For
                    // example, 250000 is shown as 25 followed by that text.
                    if (rewardNum >= 100000)
                    {
                        reward = TortaDorString.LinkString("[4be432]", resItem.name, ":",
                        rewardNum * 0.0001f, TextData.GetText(400140));
                    }
                    else
                    {
                        reward = TortaDorString.LinkString("[4be432]", resItem.name, ":", rewardNum);
                    }

                }
            }
        }

        return reward;
    }

    private void SendGetTaskItemReq(int type, NetMsgCallBack cb)
    {
        // is_new is always false in this request, and the type is passed through unchanged.
        CSPackageBody content = new CSPackageBody()
        {
            collectionReq = new CSCollectionReq()
            {
                type = type,
                is_new = false
            }
        };

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COLLECTION, content, cb);
    }

    private void SetupCountryTaskReward(int taskItemType, int taskItemQuality, zenrelin.Task taskInfo)
    {
        if (taskInfo == null)
        {
            return;
        }

        // Gets the fixed reward for the type and quality. Quality below 0 (the accept preview)
        // shows this list as it is.
        List<zenrelin.RateDropItem> rawItemList = TaskSys.Instance.GetFixTaskReward(taskInfo, taskItemType, taskItemQuality);
        if (taskItemQuality >= 0)
        {
            float addition = GetCountryTaskAdditionValue(taskInfo.ID);
            int expid = (int)ConstantsData.GetValue(EnumConstants.EC_EXPID);
            // A factor below 1 replaces the whole list with one exp entry. For example, 1000 exp
            // with factor 0.5 leaves only 500 exp. If there is no exp item, the list holds 0 exp.
            if (addition < 1)
            {
                int fixedExp = 0;
                for (int i = 0, rawItemListLen = rawItemList.Count; i < rawItemListLen; i++)
                {
                    zenrelin.RateDropItem rawItem = rawItemList[i];
                    if (rawItem.id == expid)
                    {
                        fixedExp = (int)(rawItem.num * addition);
                        break;
                    }
                }
                rawItemList.Clear();
                zenrelin.RateDropItem rateDropItem = new zenrelin.RateDropItem();
                rateDropItem.id = expid;
                rateDropItem.num = fixedExp;
                rawItemList.Add(rateDropItem);
            }
            else
            {
                // A factor of 1 or more scales only the first exp entry in place and leaves the
                // other items as they are. Changing rawItem.num changes the list's entry.
                for (int i = 0, rawItemListLen = rawItemList.Count; i < rawItemListLen; i++)
                {
                    zenrelin.RateDropItem rawItem = rawItemList[i];
                    if (rawItem.id == expid)
                    {
                        rawItem.num = (int)(rawItem.num * addition);
                        break;
                    }
                }
            }
        }
        combinedItemList.TranslateFromRateDropItem(rawItemList);

        taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.PREVIEW);
    }

    /// <summary>
    /// Returns the factor for a country task's exp: 1 by default, raised for two task ids inside
    /// either of two time windows, and set from constants for the escort task.
    /// </summary>
    private float GetCountryTaskAdditionValue(int taskID)
    {
        float coeff = 1f;//收益修正倍率
        DateTime now = TimerSys.Instance.GetCurrentDate();
        // Seconds since midnight, compared with bounds stored as constants. For example, 14:30:05
        // gives 52205.
        int curSecond = now.Hour * 3600 + now.Minute * 60 + now.Second;
        if (taskID == ConstantsData.GetValue(81102)
            || taskID == ConstantsData.GetValue(81100))
        {
            //当前时间是否在2个爬虫时段内
            if ((ConstantsData.GetValue(501202) < curSecond
                    && curSecond < ConstantsData.GetValue(501203))
                || (ConstantsData.GetValue(501204) < curSecond
                    && curSecond < ConstantsData.GetValue(501205)))
            {
                // The constant is in thousandths. For example, a value of 500 gives a factor of
                // 1.5.
                coeff += ConstantsData.GetValue(501081) * 0.001f;
            }
        }
        else if (taskID == CountryYaBiaoSys.TaskID)//押镖任务安全状态按固定系数拿经验
        {
            SCEscortUserInfo data = CountryYaBiaoSys.Instance.m_data;
            bool isDied = data != null && data.hp <= 0;
            // A safe, living escort gets constant 501324, and a dead one that is not safe gets
            // 501323. A safe but dead escort, or one with no data, keeps 1.
            if (data != null && data.is_safe)
            {
                if (!isDied)
                {
                    coeff = ConstantsData.GetValue(501324);
                }
            }
            else if (isDied)
            {
                coeff = ConstantsData.GetValue(501323);
            }
        }
        return coeff;
    }

    private void SetupLoopTaskReward(zenrelin.Task taskInfo)
    {
        ResLevelRewardID resLevelRewardID = new ResLevelRewardID(6, CAccMgr.Instance.Level);
        ResourceSys.Instance.GetEntry<ResLevelRewardList>(resLevelRewardID);

        TaskStatus mainLoopTask = TaskSys.Instance.GetLoopMain();
        // The reward count depends on progress. A finished loop uses completeTimes, an accepted
        // loop uses the next round (progress 3 gives 4), and any other state uses 1.
        int time = 1;
        if (mainLoopTask.m_state == TaskStateType.TST_Finished)
        {
            time = mainLoopTask.m_task.completeTimes;
        }
        else if (mainLoopTask.m_state == TaskStateType.TST_Accepted)
        {
            time = mainLoopTask.m_progress + 1;
        }

        List<zenrelin.RateDropItem> rawItemList = TaskSys.Instance.GetTaskReward(taskInfo, time);

        combinedItemList.TranslateFromRateDropItem(rawItemList);
        
        taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.PREVIEW);
    }

    private void SetupWeekLoopTaskReward(zenrelin.Task taskInfo)
    {
        TaskStatus curTaskStatus = TaskSys.Instance.GetTask(taskInfo.ID);

        // Rewards follow the task's star level, or level 1 when the task has no status yet.
        List<zenrelin.RateDropItem> rawItemList = TaskSys.Instance.GetTaskReward(taskInfo, curTaskStatus == null ? 1 : curTaskStatus.m_star);

        combinedItemList.TranslateFromRateDropItem(rawItemList);

        taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.PREVIEW);

    }
#endregion

#region 功能NPC相关
    /// <summary>
    /// npcID must be a key in npcDic. A sysID of 0 means the NPC has no function system.
    /// </summary>
    private bool IsSystemNPC(int npcID)
    {
        if (npcDic[npcID].sysID != 0)
        {
            return true;
        }
        return false;
    }

    private bool IsSystemOpen(int sysID)
    {
        return WindowRoot.CheckHasOpenNoTip((EnumFunctionID)sysID);
    }

    /// <summary>
    /// Closing clears the window's delegates and drops the cached reference, so the next use
    /// fetches the window again from the manager.
    /// </summary>
    private void ShowTaskNPCWindow(bool show)
    {
        if (show)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_npc_ui_window, show);
            taskNPCWindow.DisableAddtionalSection();
            // Always opens the plain chat form, using gotoNPCid rather than the NPC that was just
            // reached.
            SetupTaskWindow(taskNPCWindow, false, gotoNPCid);
            taskNPCWindow.m_onCloseClicked = CloseTaskNPCWindow;
            taskNPCWindow.m_onReceiveRewardClicked = ReceiveReward;

        }
        else
        {
            if (taskNPCWindow != null)
            {
                taskNPCWindow.ClearDelegate();
                taskNPCWindow = null;
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_npc_ui_window, show);
        }
    }

    /// <summary>
    /// DisableAddtionalSection runs on both open and close. The reward section is only shown when
    /// the main-line task has completeType 17.
    /// </summary>
    public void ShowNextFubenTaskWindow(bool show)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_npc_ui_window, show);
        taskNPCWindow.DisableAddtionalSection();
        bool isFubenTask;
        // GetMainLine must not return null here, because its m_task is read without a check.
        if (NullUtil.IsNull(TaskSys.Instance.GetMainLine().m_task))
        {
            isFubenTask = false;
        }
        else
        {
            isFubenTask = TaskSys.Instance.GetMainLine().m_task.completeType == 17 ? true : false;
        }
        if (show)
        {
            SetupFubenTaskWindow(isFubenTask);
            taskNPCWindow.m_onCloseClicked = CloseTaskNPCWindow;
        }
        else
        {
            taskNPCWindow.ClearDelegate();
        }
    }

    private void SetupFubenTaskWindow(bool isFubenTask)
    {
        if (isFubenTask)
        {
            taskNPCWindow.ShowTaskWindow();
            taskNPCWindow.EnableTaskRewardSection();
            SetupTaskMainRewardSection();
        }
    }

    /// <summary>
    /// The parameter hides the property of the same name, so a null window simply returns.
    /// </summary>
    private void SetupTaskWindow(TaskNPCWindow taskNPCWindow, bool isTalkTask, int npcID)
    {
        if (taskNPCWindow == null)
        {
            return;
        }

        if (isTalkTask)
        {
            taskNPCWindow.ShowTaskWindow();
            taskNPCWindow.EnableTaskRewardSection();
            SetupTaskMainRewardSection();
        }
        else
        {
            // An NPC missing from npcDic leaves the window without default text and plays no
            // audio.
            if (npcDic != null && npcDic.ContainsKey(npcID))
            {
                taskNPCWindow.DefaultTaskInfo(npcDic[npcID].npcName,
                    npcDic[npcID].npcChat);
                SceneObjectID sceneObjectID = new SceneObjectID();
                sceneObjectID.rid = npcID;
                sceneObjectID.type = SceneObjectIDType.OtherNPC;
                SceneNPC npc = SceneManager.Instance.GetManager<SceneNPCManager>().GetSceneObject(sceneObjectID) as SceneNPC;
                if (npc != null)
                {
                    npc.PlayAudioRandomly();
                }
            }
        }
    }

    private void SetupTaskMainRewardSection()
    {
        // Reads the main-line task without a null check, so a main line must exist when the talk
        // or fuben reward form is set up.
        zenrelin.Task mainTaskInfo = TaskSys.Instance.GetMainLine().m_task;
        taskNPCWindow.SetupTalkInfo(mainTaskInfo.taskName, mainTaskInfo.taskDialog, mainTaskInfo.appearLevel, mainTaskInfo.CountDown == 1);

        combinedItemList.TranslateFromRateDropItem(mainTaskInfo.reward);

        taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.PREVIEW);
    }
#endregion

    /// <summary>
    /// Appends every finished task of completeType 62, 17 or 64 to the queue, then shows the head
    /// in REWARD mode. Peek leaves that head queued until DequeueReward drops it.
    /// </summary>
    private void SetupRewardWindow()
    {
        tortador.SCTaskInfoRsp taskStatusList = TaskSys.Instance.GetData();
        if (taskStatusList == null || taskStatusList.finished == null || taskStatusList.finished.Count == 0) { return; }

        List<int> finishedTaskList = taskStatusList.finished;
        for (int i = 0, count = finishedTaskList.Count; i < count; i++)
        {
            zenrelin.Task taskInfoEntry = (zenrelin.Task)ResourceSys.Instance.GetEntry<ResTaskList>(finishedTaskList[i]);
            if (taskInfoEntry == null)
            {
                Debug.LogError("no this task " + finishedTaskList[i]);
                continue;
            }
            switch (taskInfoEntry.completeType)
            {
                case 62:
                case 17:
                case 64:
                    rewardQueue.Enqueue(finishedTaskList[i]);
                    break;
            }
        }

        if (rewardQueue.Count == 0) { return; }

        zenrelin.Task curFinishedTask = (zenrelin.Task)ResourceSys.Instance.GetEntry<ResTaskList>(rewardQueue.Peek());
        if (curFinishedTask != null && combinedItemList != null)
        {
            combinedItemList.TranslateFromRateDropItem(curFinishedTask.reward);
            taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.REWARD);
        }
    }

    /// <summary>
    /// Closes the current window, then reopens it in reward mode once the queue has emptied and no
    /// dequeue is running.
    /// </summary>
    public void CloseTaskNPCWindowOnNextTaskFinished()
    {
        TweenOutNPC();
        ShowTaskNPCWindow(false);
        StartCoroutine(WaitForQueue());
    }

    public void CloseTaskNPCWindow()
    {
        TweenOutNPC();
        ShowTaskNPCWindow(false);
    }

    private bool isDequeue = false;
    public void WaitDequeue()
    {
        StartCoroutine(DequeueReward());
    }
    /// <summary>
    /// Waits 0.4 s for the window animation, drops the head and shows the next reward. isDequeue is
    /// cleared only when the queue has emptied, so WaitForQueue keeps waiting while entries remain.
    /// </summary>
    private IEnumerator DequeueReward()
    {
        isDequeue = true;
        float animationLength = 0.4f;
        yield return new WaitForSeconds(animationLength);//wait window finished animation
        if (rewardQueue.Count > 0)
        {
            rewardQueue.Dequeue();
        }
        if (rewardQueue.Count > 0)
        {
            zenrelin.Task curFinishedTask = (zenrelin.Task)ResourceSys.Instance.GetEntry<ResTaskList>(rewardQueue.Peek());
            // A queued id with no task entry would fail here, because the entry is used without a
            // null check.
            combinedItemList.TranslateFromRateDropItem(curFinishedTask.reward);
            taskNPCWindow.SetupRewardSection(combinedItemList, SV_TRANS.REWARD, true);
        }
        else
        {
            isDequeue = false;
        }
    }

    /// <summary>
    /// Keeps only the queued tasks that TaskSys still reports as finished, in their original order.
    /// With no window, the queue is simply cleared.
    /// </summary>
    public void CheckRewardQueueTaskStatus()
    {
        if (rewardQueue.Count <= 0)
        {
            return;
        }
        if (taskNPCWindow == null)
        {
            rewardQueue.Clear();
            return;
        }
        int[] rewardArray = rewardQueue.ToArray();
        rewardQueue.Clear();
        // A leading 0 is what DequeueReward drops first, so the first still-finished task stays on
        // screen. For example, [5, 6] with only 5 finished becomes [0, 5], then [5] after the
        // dequeue.
        rewardQueue.Enqueue(0);
        for (int i = 0; i < rewardArray.Length; i++)
        {
            if (TaskSys.Instance.HasTask(rewardArray[i]) == TaskStateType.TST_Finished)
            {
                rewardQueue.Enqueue(rewardArray[i]);
            }
        }
        taskNPCWindow.PlayRewardSectionScaleAnima(false);
        WaitDequeue();
    }

    private Coroutine closeRewardCo;
    /// <summary>
    /// Only one close coroutine runs at a time, and the window closes once every queued reward has
    /// been dequeued.
    /// </summary>
    private void ReceiveReward()
    {
        if (closeRewardCo == null)
        {
            closeRewardCo = StartCoroutine(WaitForRewardQueueClose());
        }
    }

    private IEnumerator WaitForRewardQueueClose()
    {
        while (rewardQueue.Count > 0)
        {
            yield return null;
        }
        ShowTaskNPCWindow(false);
        closeRewardCo = null;
    }
    /// <summary>
    /// Runs only after the queue is empty and no dequeue is in progress, so SetupRewardWindow
    /// starts from an empty queue.
    /// </summary>
    private IEnumerator WaitForQueue()
    {
        while (rewardQueue.Count > 0 || isDequeue)
        {
            yield return null;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_npc_ui_window, true);
        // The window object is activated explicitly, because the talk handlers set it inactive.
        taskNPCWindow.gameObject.SetActive(true);
        taskNPCWindow.DisableAddtionalSection();
        taskNPCWindow.ShowRewardWindow();
        taskNPCWindow.m_onCloseClicked = CloseTaskNPCWindow;
        taskNPCWindow.m_onReceiveRewardClicked = ReceiveReward;
        SetupRewardWindow();
    }

    private EventDelegate m_zixiaDelegate = null;
    /// <summary>
    /// Moves the main camera from where it is to the NPC's child named by focusStr. This is skipped
    /// on the country border, in the main city and in guild territory, so the camera does not move
    /// there.
    /// </summary>
    private void TweenInNPC()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder()
            || SceneManager.Instance.m_curSceneType == SceneType.MainCity
            || SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            return;
        }
        TweenTransform tw = TortaDorTools.GetOrAddComponent<TweenTransform>(Camera.main.gameObject);
        tw.from = Camera.main.transform;
        // targetNPC is used here before the null check below, so callers must have set it already.
        tw.to = targetNPC.gameObject.transform.FindChild(focusStr);
        tw.ResetToBeginning();
        tw.PlayForward();

        // Only the "monster_zixia" model gets a finish callback that plays a random animation once
        // the camera arrives. The delegate is kept so TweenOutNPC can remove it.
        if (null != targetNPC && targetNPC.GetModelName().CompareTo("monster_zixia") == 0)
        {
            m_zixiaDelegate = new EventDelegate(PlayZixiaAnim);
            tw.AddOnFinished(m_zixiaDelegate);
        }

        // Hides all labels while the camera is on the NPC. TweenOutNPC shows them again.
        EventSys.Instance.AddEvent(EEventType.Dradera_Msg_HidenAllLabel, true);
    }
    private void TweenOutNPC()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder()
            || SceneManager.Instance.m_curSceneType == SceneType.MainCity
            || SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            return;
        }
        // Returns the camera to its parent's transform, with the same scene skips as TweenInNPC so
        // the two stay paired.
        TweenTransform tw = TortaDorTools.GetOrAddComponent<TweenTransform>(Camera.main.gameObject);
        tw.from = Camera.main.transform;
        tw.to = Camera.main.transform.parent;
        tw.ResetToBeginning();
        tw.PlayForward();

        if (null != targetNPC && targetNPC.GetModelName().CompareTo("monster_zixia") == 0)
        {
            if (null != m_zixiaDelegate)
            {
                tw.RemoveOnFinished(m_zixiaDelegate);
                m_zixiaDelegate = null;
            }
        }

        // Labels come back after 0.48 s, around the time the camera tween finishes.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_HidenAllLabel, false);
        }, 0.48f);

    }

    private void PlayZixiaAnim()
    {
        if (null == targetNPC || null == targetNPC.gameObject)
        {
            return;
        }

        AnimMgr animMgr = targetNPC.gameObject.GetComponent<AnimMgr>();
        if (null == animMgr)
        {
            return;
        }

        // The int form of UnityEngine.Random.Range excludes the max, so ranIndex is 1, 2 or 3 and
        // every case is reachable.
        int ranIndex = UnityEngine.Random.Range(1, 4);
        switch (ranIndex)
        {
            case 1:
                animMgr.PlayAnimator("paishou", 1.0f, Creature.CreatureGameState.CSG_ZixiaPaiShou);
                break;
            case 2:
                animMgr.PlayAnimator("zhaoshou", 1.0f, Creature.CreatureGameState.CSG_ZixiaZhaoShou);
                break;
            case 3:
                animMgr.PlayAnimator("jingong", 1.0f, Creature.CreatureGameState.CSG_ZixiaJinGong);
                break;
        }
    }

    #region 对话

    public enum mainCityTalkType
    {
        NPC_TALK,
        AFTER_FIGHT_TALK
    }

    /// <summary>
    /// AFTER_FIGHT_TALK makes the next talk finish reopen the reward window instead of sending a
    /// talked request. The finish handler then resets it to NPC_TALK.
    /// </summary>
    public mainCityTalkType isAfterFightTalk = mainCityTalkType.NPC_TALK;
    /// <summary>
    /// Only acts in the main city or on the country border. It records the talk id and hides the
    /// task and chat windows unless the talk follows a fight.
    /// </summary>
    private void TalkStart(EEventType evenID, object param1, object param2)
    {
        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity ||
            RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (isAfterFightTalk != mainCityTalkType.AFTER_FIGHT_TALK)
            {
                m_currentTalkID = (int)param1;
                if (taskNPCWindow != null)
                {
                    taskNPCWindow.gameObject.SetActive(false);
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);
            }
        }
    }

    private void ReqTalkFinish(EEventType eventID, object param1, object param2)
    {
        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity ||
            RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (isAfterFightTalk == mainCityTalkType.AFTER_FIGHT_TALK)
            {
                isAfterFightTalk = mainCityTalkType.NPC_TALK;
                StartCoroutine(WaitForQueue());
            }
            else
            {
                // Sends the talked request with the id saved at talk start, then hides the task
                // window and brings back the map and main-city chat windows.
                TalkTaskFinishReqWork();
                if (taskNPCWindow != null)
                {
                    taskNPCWindow.gameObject.SetActive(false);
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_render_texture_ui_window, true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, ShowChatMainCityWindow.Chat_State);
            }
        }
    }

    private void TalkTaskFinishReqWork()
    {
        CSPackageBody content = new CSPackageBody()
        {
            taskTalked = new CSTaskTalkedReq()
            {
                talk_id = m_currentTalkID
            }
        };

        // Both callbacks do nothing. What matters is setting m_sendedReq, so a reconnect can redo
        // the reward check.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_TALKED, content, (SCPackage msg) =>
        {
            return;
        }, () =>
        {
            return;
        }, false, true);

        m_sendedReq = (int)CS_CMD.CS_LOGIC_CMD_TASK_TALKED;
    }

    /// <summary>
    /// Sends a talked request for the given id. On response it turns off the reward popup, claims
    /// the talk reward silently and refreshes red points.
    /// </summary>
    public void TalkTaskFinishReqWorkSilent(int id)
    {
        CSPackageBody content = new CSPackageBody()
        {
            taskTalked = new CSTaskTalkedReq()
            {
                talk_id = id
            }
        };

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_TALKED, content, (SCPackage msg) =>
        {
            showRewardWindow = false;
            TaskNPCWindow.ReceiveTalkTaskRewardSilently(id);
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
        }, () =>
        {
            return;
        }, false, true);
    }

    #endregion

    private void HandleReconnectSuccess(EEventType eventID, object p1, object p2)
    {
        // After a task info or talked request, the reward check runs again and m_sendedReq keeps
        // its value. A store request moves the camera back. Every other value is reset to -1.
        if (m_sendedReq > 0)
        {//有请求发出
            switch ((CS_CMD)m_sendedReq)
            {
                case CS_CMD.CS_LOGIC_CMD_TASK_INFO:
                case CS_CMD.CS_LOGIC_CMD_TASK_TALKED:
                    HandleShowRewardWindow(false);
                    return;
                case CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET:
                    TweenOutNPC();
                    break;
                default:
                    break;
            }
            m_sendedReq = -1;
        }
    }

    private void HandleUpdateLastMainLine(EEventType eventID, object param1, object param2)
    {
        HandleShowRewardWindow(false);
    }

    private void MainCityShowTaskRewardWindow(EEventType eventID, object param1, object param2)
    {
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            return;
        }
        // Entering a scene is the only case that passes true, which allows the queued reward
        // window to open.
        HandleShowRewardWindow(true);
    }

    /// <summary>
    /// 处理显示奖励排队窗口的转换
    /// </summary>
    /// <param name="isEnterScene"></param>
    private void HandleShowRewardWindow(bool isEnterScene)
    {
        // Only runs in the main-city state or on the country border.
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.MainCityState && !RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }

        tortador.SCTaskInfoRsp taskStatusList = TaskSys.Instance.GetData();

        if (taskStatusList == null || taskStatusList.finished.Count == 0)
        {
            return;
        }

        //筛选任务类型生效
        zenrelin.Task taskInfo = null;
        // Takes the first finished task with completeType 62, 1, 17 or 64. The later checks see
        // only that task, even if other finished tasks also qualify.
        for (int i = 0, count = taskStatusList.finished.Count; i < count; i++)
        {
            zenrelin.Task curFinishedTask = (zenrelin.Task)ResourceSys.Instance.GetEntry<ResTaskList>(taskStatusList.finished[i]);
            if (curFinishedTask.completeType == 62 ||
                curFinishedTask.completeType == 1 ||
                curFinishedTask.completeType == 17 ||
                curFinishedTask.completeType == 64)
            {
                taskInfo = curFinishedTask;
                break;
            }
        }

        //不存在满足任务类型要求的完成任务
        if (taskInfo == null)
        {
            return;
        }

        //可显示奖励窗口的任务类型白名单
        if (!showRewardTaskTypeSet.Contains(taskInfo.completeType))
        {
            return;
        }

        // Type 64 plays a talk plot, and 62 claims its reward with no window. Types 1 and 17 open
        // the reward queue only on scene entry; a main-line update does nothing for them.
        if (taskInfo.completeType == 64)
        {
            GiveRewardAfterTalk(taskInfo);
            return;
        }
        else if (taskInfo.completeType == 62)//对话任务
        {
            TaskNPCWindow.ReceiveTalkTaskRewardSilently(taskInfo.ID);
            return;
        }
        else if (isEnterScene)//进入场景
        {
            StartCoroutine(WaitForQueue());
        }
    }

    /// <summary>
    /// 已完成的前置任务为对话任务(商店)时, 播放无弹窗对话剧情及奖励
    /// </summary>
    /// <param name="finishedTask">前置任务配置项</param>
    private void GiveRewardAfterTalk(zenrelin.Task finishedTask)
    {
        // param_2 of the finished task is used as the plot id.
        CPlotSys.Instance.InitNPCTalkPlot(finishedTask.param_2);
    }

    /// <summary>
    /// sysID comes from the NPC table's openSystem value. IDs with no case here do nothing.
    /// </summary>
    private void HandleOpenFunction(EnumFunctionID sysID)
    {
        switch (sysID)
        {
            case EnumFunctionID.WorldBoss:
                HandleWordBossBtn();
                break;
            case EnumFunctionID.ArenaSystem:
                HandlePvpBtn();
                break;
            case EnumFunctionID.MeiliWorship:
                HandleMeiliWorship();
                break;
            case EnumFunctionID.ArenaWorship:
                HandleArenaWorship();
                break;
            case EnumFunctionID.TransferHuaGuoShan:
            case EnumFunctionID.TransferWangCheng:
                // The function id is cast straight to TransferWindowType, so the two enums must
                // keep matching values for both transfer ids.
                HandleTransfer((int)(sysID));
                break;
            case EnumFunctionID.NorthStation:
                //活动
                CMoneyActivitySys.Instance.OpenMoneyActivityMainWindow();
                break;
            case EnumFunctionID.Rescue:
                //救美
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true);
                break;
            case EnumFunctionID.YaBiao:
                //押镖
                CountryYaBiaoSys.Instance.ShowYaBiaoMainWindow(true);
                break;
        }
    }

    private void HandleTransfer(int type)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_npc_ui_window, true);
        // targetNPC.RID must be a key in npcDic, because the name and chat text are read without a
        // check.
        transferWindow.SetupWindow(npcDic[(int)targetNPC.RID].npcName, npcDic[(int)targetNPC.RID].npcChat,
            (TransferNPCWindow.TransferWindowType)type);
        // Closing the transfer window only moves the camera back. It does not go through
        // CloseTaskNPCWindow.
        transferWindow.m_onCloseClicked = () =>
        {
            TweenOutNPC();
        };

        TweenInNPC();
    }

    private void HandleMeiliWorship()
    {
        EventSys.Instance.AddEventNow(EEventType.CGG_KING_WORSHIP, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.worship_ui_window, true);
    }

    private void HandleArenaWorship()
    {
        EventSys.Instance.AddEventNow(EEventType.CGG_ARENA_WORSHIP, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.worship_ui_window, true);
    }

    private void HandleWordBossBtn()
    {
        // Changes the game state to the world boss first, then sets the fight type and clears the
        // earlier fight data before entering.
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, JalvoLiaStateType.GameState, "worldBossTest");
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_WorldBoss);//同时设置战斗类型
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();//重置结束等级数据
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();//重置帐号数据
        WorldBossSys.Instance.HandleSelfEnterWorldBoss(true);
    }

    private void HandlePvpBtn()
    {
        GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
    }
}
