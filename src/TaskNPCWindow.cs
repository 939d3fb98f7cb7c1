/*
 * Drives a task NPC dialogue window: it shows the NPC's name, speech and a 3D model preview, lays
 * out task rewards, and lets the player accept the main-line task, leave, or commit a finished
 * task. CreateWindow must run first, because it caches the layout transforms and loads the reward
 * prefabs that every later setup call uses. SetupRewardSection records the reward list and its
 * currency and item counts. Those counts choose a fixed one-, two- or three-slot layout or a
 * horizontal scroll view, and the commit callback later reads the same list to build the result
 * window's data. Commits go through SendReceiveReward to HandleCommitSuccess, which advances the
 * task queue, grants the award and may open a price-bag window using m_rewardPriceBag, which the
 * commit callback fills just before. The talk setup methods arm a per-second countdown, and when
 * it reaches zero UpdatePerSecond clicks the active button on the player's behalf.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;


public class TaskNPCWindow : WindowRoot
{
	#region 界面组件名称
	/// <summary>
	/// Invoked by the leave and input-block buttons and by the commit success callback;
	/// ClearDelegate resets it to null.
	/// </summary>
	public Action                       m_onCloseClicked;
    /// <summary>
    /// Invoked by the OK and reward input-block buttons just before the head of the reward queue is
    /// committed.
    /// </summary>
    public Action                       m_onReceiveRewardClicked;
    /// <summary>
    /// Captured at commit time and handed to ShowAfterTaskCommit once, when the result window's OK
    /// callback fires.
    /// </summary>
    public HandleTaskResultWindow.CallBack m_onAfterTaskCommit;
    /// <summary>
    /// Number of pre-placed currency slots, named baseStr + 0 to baseStr + 3; any further
    /// currencies in a list are not shown.
    /// </summary>
    private const int                   currencyCount = 4;
    /// <summary>
    /// Number of pre-placed drop item slots, addressed the same way as the currency slots.
    /// </summary>
    private const int                   dropItemCount = 4;

    private const string                taskCompleteStr = "task_complete";
    private const string                taskCompleteParentNewStr = "task_complete_parent_new";

    /// <summary>
    /// The scroll view and the one, two and three slot layouts use these same child names under
    /// both the reward parent and the preview parent.
    /// </summary>
    private const string                m_rewardScrollViewName = "rewardScrollView";
    private const string                oneItemStr          = "oneItem";
    private const string                twoItemsStr         = "twoItems";
    private const string                threeItemsStr       = "threeItems";

    private const string                taskPreviewParentName = "animation_ui_root1";
    private const string                previewScrollViewName = "previewScrollView";
    
    /// <summary>
    /// NGUI colour tags in [rrggbb] form, put in front of label text to tint it.
    /// </summary>
    private const string                taskNameColor       = "[f5f5f5]";
    private const string                taskInfoColor       = "[ffffff]";
    private const string                numbersColor        = "[ffffff]";
    
    private const string                taskNameStr         = "task_name";
    private const string                taskInfoStr         = "task_info";
    
    private const string                rewardStr           = "reward";
    private const string                goldStr             = "jinbi";
    private const string                diamondStr          = "zuanshi";
    private const string                equipStr            = "equip";
    
    /// <summary>
    /// The _c roots are shown together with their plain counterparts by SetupRewardItemSection but
    /// are hidden by separate Disable methods.
    /// </summary>
    private const string                rewardGoldStr       = "jinbi_c";
    private const string                rewardDiamondStr    = "zuanshi_c";
    private const string                rewardEquipStr      = "equip_c";

    private const string                mainBtnStr          = "btn_main";
    private const string                leaveBtnStr         = "btn_leave";
    private const string                currencyTransName   = "currency";
    private const string                transferRootName   = "transfer";
    private const string                commitBtnStr   = "btn_commit";
    #endregion

    #region 临时变量
    private Animator                    anim;
    /// <summary>
    /// Animator state hashes on the task_complete animator: dakai plays when the reward section
    /// opens and guanbi when it closes.
    /// </summary>
    private int                         guanbiHash          = Animator.StringToHash("guanbi");
    private int                         dakaiHash           = Animator.StringToHash("dakai");

    /// <summary>
    /// -1 means no task is pending. The accept and commit handlers act only on positive ids.
    /// </summary>
    private int                         m_acceptTaskID      = -1;
    private int                         m_commitTaskID      = -1;
    /// <summary>
    /// The setter writes only while the stored id is negative, so the first assignment after a
    /// reset wins. For example, setting 5 and then 7 leaves 5 until DisableAddtionalSection sets
    /// the field back to -1.
    /// </summary>
    public int AcceptTaskID
    {
        get
        {
            return m_acceptTaskID;
        }
        set
        {
            if (m_acceptTaskID < 0)
            {
                m_acceptTaskID = value;
            }
        }
    }

    /// <summary>
    /// Same write-once rule as AcceptTaskID; OnCommitClicked ignores any value that is zero or
    /// less.
    /// </summary>
    public int CommitTaskID
    {
        get
        {
            return m_commitTaskID;
        }
        set
        {
            if (m_commitTaskID < 0)
            {
                m_commitTaskID = value;
            }
        }
    }

    /// <summary>
    /// Last list passed to SetupRewardSection. The commit callback reads it again to build the
    /// result window's reward items.
    /// </summary>
    private CombinedItemList            curRewardList;
    /// <summary>
    /// Counts taken from curRewardList. Currencies fill slots 0 to newCurrencyCount - 1 and items
    /// follow, so their sum is the number of slots used.
    /// </summary>
    private int                         newCurrencyCount;
    private int                         newItemCount;
    /// <summary>
    /// Cleared only by SetupRewardItemSection. The layout methods append each ResItem they render
    /// to it.
    /// </summary>
    private List<ResItem>               m_resItemList = new List<ResItem>();
    /// <summary>
    /// Assigned only inside the OnCommitClicked success callback, where the last type 11 entry in
    /// curRewardList wins.
    /// </summary>
    private ResItem                     m_rewardPriceBag;

    private static bool                 _m_sendingCommit;
    public static bool SendingCommit
    {
        get { return _m_sendingCommit; }
        private set { _m_sendingCommit = value; }
    }
    #endregion

    /// <summary>
    /// The camera is set up before the base init. Closing also fires CloseNpcClickFx, and the
    /// LockActBtn event is raised on every call with the open flag as its argument.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (!open)
        {
            EventSys.Instance.AddEventNow(EEventType.CloseNpcClickFx, null, null);
        }
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LockActBtn, open, null);
    }
    #region 界面IEnumerator、SV、CLONE等
    private List<CScrollConstruct>          m_itemScrollViewCS = new List<CScrollConstruct>();
    private TortaDorScollView              m_rewardScrollView;
    /// <summary>
    /// Vector passed to CScrollConstruct for each cell of the reward scroll view.
    /// </summary>
    private Vector2                     m_rewardItemScale = new Vector2(134f, 120f);
    private List<Transform>             m_itemTransList = new List<Transform>();
    private GameObject                  m_rewardItemPrefab;
    /// <summary>
    /// Alias of m_rewardItemPrefab, set in CreateScrollViewItem. The reward scroll view is built
    /// from this field.
    /// </summary>
    private GameObject                  m_rewardItem;
    private const string				m_rewardItemPrefabName = "taskRewardItem";

    private List<CScrollConstruct>          m_previewScrollViewCS = new List<CScrollConstruct>();
    private TortaDorScollView              m_previewScrollView;
    private GameObject                  m_rewardItemPrevView;
    /// <summary>
    /// Vector passed to CScrollConstruct for each cell of the preview scroll view.
    /// </summary>
    private Vector2                     m_rewardItemPreViewScale = new Vector2(70f, 74f);
    private const string				m_rewardItemPreViewPrefabName = "taskRewardItemPreView";
    #endregion

    #region RedPoint
    private Transform                   taskCompleteParentNewTrans;
    private Transform                   rewardScrollViewTrans;
    private Transform                   oneItemTrans;
    private Transform                   twoItemsTrans;
    private Transform                   threeItemsTrans;

    private Transform                   taskPreviewParentTrans;
    private Transform                   previewScrollViewTrans;
    private Transform                   onePreviewTrans;
    private Transform                   twoPreviewTrans;
    private Transform                   threePreviewTrans;
    #endregion

    /// <summary>
    /// Empties both scroll views and releases both prefab instances by name, so the next
    /// CreateWindow has to load them again.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_rewardScrollView != null)
        {
            m_rewardScrollView.ClearAndDestoryFromMemory();
        }
        if (m_previewScrollView != null)
        {
            m_previewScrollView.ClearAndDestoryFromMemory();
        }
        m_rewardItemPrefab = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_rewardItemPrefabName, null);
        m_rewardItemPrevView = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_rewardItemPreViewPrefabName, null);
    }

    /// <summary>
    /// Caches every transform the setup methods use, publishes the reverse tween's duration to
    /// TaskNPCSys and hides all reward layouts before loading the prefabs.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        Transform tmpTrans = GetTrans(taskCompleteStr);
        anim = tmpTrans.GetComponent<Animator>();

        // TaskNPCSys reads tweenWait so its timing matches this window's reverse scale tween.
        TweenScale ts = GetTrans("reverseTween").GetComponent<TweenScale>();
        TaskNPCSys.Instance.tweenWait = ts.duration;

        taskCompleteParentNewTrans = GetTrans(taskCompleteParentNewStr);
        rewardScrollViewTrans = GetTrans(taskCompleteParentNewTrans, m_rewardScrollViewName);
        oneItemTrans = GetTrans(taskCompleteParentNewTrans, oneItemStr);
        twoItemsTrans = GetTrans(taskCompleteParentNewTrans, twoItemsStr);
        threeItemsTrans = GetTrans(taskCompleteParentNewTrans, threeItemsStr);

        taskPreviewParentTrans = GetTrans(taskPreviewParentName);
        previewScrollViewTrans = GetTrans(taskPreviewParentTrans, previewScrollViewName);
        onePreviewTrans = GetTrans(taskPreviewParentTrans, oneItemStr);
        twoPreviewTrans = GetTrans(taskPreviewParentTrans, twoItemsStr);
        threePreviewTrans = GetTrans(taskPreviewParentTrans, threeItemsStr);

        m_modelTrans = GetTrans(taskPreviewParentTrans, "model");
        m_modelCamera = GetTrans(taskPreviewParentTrans, "modelCamera").GetComponent<Camera>();
        // GetOrAddComponent keeps this working when the model root has no TweenPosition yet;
        // SetModel replays the tween on every show.
        m_modelTweenPos = m_modelTrans.gameObject.GetOrAddComponent<TweenPosition>();

        // All eight layout roots start hidden, so nothing shows until SetupRewardSection picks
        // one.
        RewardPrefabToShow(false, false, false, false);

        CreateScrollViewItem();
    }

    private void CreateScrollViewItem()
    {
        // Both prefabs are loaded with RST_Never storage, and ClearMemory releases them by the
        // same names.
        m_rewardItemPrefab = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rewardItemPrefabName, RessStorgeType.RST_Never) as GameObject;
        m_rewardItemPrevView = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rewardItemPreViewPrefabName, RessStorgeType.RST_Never) as GameObject;
        m_rewardItem = m_rewardItemPrefab;
    }

    /// <summary>
    /// Builds each scroll view the first time it is needed, with a single construct per view. It
    /// then requests count cells from the view selected by whichSV. Only SetupRewardSection's
    /// default case reaches here, so count is at least 4; for example, 2 currencies and 3 items
    /// request CScrollGet(0, 5) and get five transforms back.
    /// </summary>
    private void InitRewardScrollView(SV_TRANS whichSV)
    {
        int count = newCurrencyCount + newItemCount;
        if (m_rewardScrollView == null)
        {
            m_itemScrollViewCS.Add(new CScrollConstruct(m_rewardItem, m_rewardItemScale, 1, null));
            m_rewardScrollView = new TortaDorScollView(GetTrans(m_rewardScrollViewName), m_itemScrollViewCS,
                    ScrollViewDirection.SVD_Horizontal);
        }
        if (m_previewScrollView == null)
        {
            m_previewScrollViewCS.Add(new CScrollConstruct(m_rewardItemPrevView, m_rewardItemPreViewScale, 1, null));
            m_previewScrollView = new TortaDorScollView(previewScrollViewTrans, m_previewScrollViewCS,
                    ScrollViewDirection.SVD_Horizontal);
        }

        List<CScrollGet> scrollGetList = new List<CScrollGet>();
        if (count > 0)
        {
            scrollGetList.Add(new CScrollGet(0, count));
        }
        if (whichSV == SV_TRANS.st_reward)
        {
            // Key 0 holds the cells for the single construct registered above; the fill passes
            // index into this list.
            Dictionary<int, List<Transform>> _dicitemList = m_rewardScrollView.GetScrollView(scrollGetList);
            m_itemTransList = _dicitemList[0];
        }
        else
        {
            Dictionary<int, List<Transform>> _dicitemList = m_previewScrollView.GetScrollView(scrollGetList);
            m_itemTransList = _dicitemList[0];
        }

        correctLayer = GetTrans(m_rewardScrollViewName).gameObject.layer;
    }
    int correctLayer = 0;
    IEnumerator WaitResetScrollViewLayer()
    {
        yield return new WaitForEndOfFrame();
        SetLayer(previewScrollViewTrans, correctLayer);
    }

    /// <summary>
    /// Every click passes the CheckBtnCanClick gate before the base handler runs, and is then
    /// routed by the GameObject's name. The countdown in UpdatePerSecond also comes through here,
    /// passing the button that holds the countdown label.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        switch (gb.name)
        {
            case mainBtnStr:
                OnMainLineTaskClicked(gb);
                return;
            case leaveBtnStr:
            case "btn_input_block":
                OnCloseClicked();
                return;
            case "btn_ok":
            case "btn_input_block_reward":
                OnReceiveRewardClicked();
                return;
            case commitBtnStr:
                OnCommitClicked();
                return;
        }
    }

    /// <summary>
    /// m_onAfterTaskCommit is left as it is; only the two Action delegates are cleared.
    /// </summary>
    public void ClearDelegate()
    {
        m_onCloseClicked = null;
        m_onReceiveRewardClicked = null;
    }

    private void OnCloseClicked()
    {
        if (!NullUtil.IsNull(m_onCloseClicked))
        {
            m_onCloseClicked();
        }
    }
    /// <summary>
    /// Commits the task stored in m_commitTaskID. The id and the after-commit callback are copied
    /// to locals first, so the lambdas keep the values from click time even if
    /// DisableAddtionalSection later resets the fields. The level-up popup is held back from the
    /// request until the success callback runs.
    /// </summary>
    private void OnCommitClicked()
    {
        if (m_commitTaskID <= 0)
        {
            return;
        }
        int _taskId = m_commitTaskID;
        HandleTaskResultWindow.CallBack afterCb = m_onAfterTaskCommit;
        CAccMgr.Instance.m_delayPopLvlUpWindow = true;
        SendReceiveReward(_taskId, () =>
        {
            CAccMgr.Instance.m_delayPopLvlUpWindow = false;
            if (m_onCloseClicked != null)
            {
                m_onCloseClicked();
            }
            // If the result window is already open, the callback stops here, so no reward data is
            // queued and no price bag is recorded.
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window, "")) return;
            Task task = ResourceSys.Instance.GetEntry<ResTaskList>(_taskId) as Task;
            List<RewardItem> item_list = new List<RewardItem>();
            ResItem priceBag = null;
            // Currencies are added before items, matching the slot order on screen.
            curRewardList.ForeachCurrency((int id, RateDropItem rdi) =>
                {
                    // At max level, experience is paid as RID_QianNeng, with the amount scaled by
                    // a constant and cut to an int. For example, a factor of 0.5 turns 1000 into
                    // 500.
                    if (id == (int)EResItemsIDType.RID_Exp && CAccMgr.Instance.Level >= CAccMgr.Instance.LevelMax)
                    {
                        item_list.Add(new RewardItem((int)EResItemsIDType.RID_QianNeng, (int)(rdi.num * ConstantsData.GetValue(800765)),0));
                    }
                    else {
                        item_list.Add(new RewardItem(id, rdi.num, 0));
                    }
                    ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id) as ResItem;
                    // Each type 11 entry overwrites priceBag, so only the last one is kept for
                    // HandleCommitSuccess.
                    if(item.type == 11)
                    {
                        priceBag = item;
                    }
                });
            curRewardList.ForeachItem((int id, RateDropItem rdi) =>
                {
                    if (id == (int)EResItemsIDType.RID_Exp && CAccMgr.Instance.Level >= CAccMgr.Instance.LevelMax)
                    {
                        item_list.Add(new RewardItem((int)EResItemsIDType.RID_QianNeng, (int)(rdi.num * ConstantsData.GetValue(800765)),0));
                    }
                    else {
                        item_list.Add(new RewardItem(id, rdi.num,0));
                    }
                    ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id) as ResItem;		
                    if(item.type == 11)
                    {
                        priceBag = item;
                    }
                }
            );
            m_rewardPriceBag = priceBag;
            // The description and items are stored in UITempDataPool for the result window pushed
            // below to read.
            string description = TextData.GetText(EnumText.ET_CompleteTask, task.taskName);
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(description, item_list));

            HandleTaskResultWindow.m_isTaskOpen = true;
            // afterCb is set to null after its first use, so pressing OK again does not repeat
            // ShowAfterTaskCommit. The task fx is turned off on every press.
            HandleTaskResultWindow.m_okCallBack = (p1, p2) =>
            {
                if (afterCb != null)
                {
                    TaskNPCSys.Instance.ShowAfterTaskCommit(p1, p2, afterCb);
                    afterCb = null;
                }
                EventSys.Instance.AddEvent(EEventType.Dradera_Msg_ShowTaskFx, false);
            };
            // The popup manager is unlocked before the result window is pushed, with the task id
            // carried in p2.
            PopupWindowManager.getinstance().Unlock();
            PopupItem popupItem = new PopupItem();
            popupItem.m_WindowEnum = TortaDorWindowEnum.wancheng_ui_window;
            popupItem.p2 = _taskId;
            PopupWindowManager.getinstance().PushWindow(popupItem);
        });
    }
    /// <summary>
    /// A pending accept id takes priority: it is sent as an accept request and nothing else runs.
    /// Otherwise the action depends on the main-line task's completion type and state, and nothing
    /// happens when there is no main line or its state is TST_Unknow.
    /// </summary>
    private void OnMainLineTaskClicked(GameObject btnGO)
    {
        PlayerDelayUISound(EnumUISounds.UI_Accept_task);
        if (m_acceptTaskID > 0)
        {
            TaskSys.Instance.SendTaskAcceptReq(m_acceptTaskID);
            return;
        }
        TaskStatus ts = TaskSys.Instance.GetMainLine();
        if (ts == null)
        {
            return;
        }
        if (ts.m_state != TaskStateType.TST_Unknow)
        {
            if (ts.m_task.completeType == 62)// 去XX地图找XXX聊天
            {
                TaskSys.Instance.TalkToNPC( ts.m_task);
                return;
            }
            if (ts.m_task.completeType == (int)ETaskCompleteType.TCT_Dungeon)// 通关副本
            {
                if (ts.m_state == TaskStateType.TST_Finished)// 已完成，点击接受任务奖励
                {
                    TaskNPCSys.Instance.CloseTaskNPCWindowOnNextTaskFinished();
                }
                else // 进入副本
                {
                    TaskNPCSys.Instance.CloseTaskNPCWindow();
                    EventSys.Instance.AddEvent(EEventType.Dradera_Msg_ShowTaskFx, true);
                }
            }
            else
            {
                // Any other completion type opens the task window with the task's current state.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_ui_window, true, TaskSys.Instance.GetTaskState(ts.m_task.ID), "");
            }
        }
    }
    /// <summary>
    /// The delegate runs first, and then the head of the reward queue is committed. Peek leaves the
    /// id in the queue; it is removed by WaitDequeue only after a successful response.
    /// </summary>
    private void OnReceiveRewardClicked()
    {
        if (!NullUtil.IsNull(m_onReceiveRewardClicked))
        {
            m_onReceiveRewardClicked();
        }
        if (TaskNPCSys.Instance.rewardQueue.Count > 0)
        {
            SendReceiveReward(TaskNPCSys.Instance.rewardQueue.Peek());
        }
    }

    /// <summary>
    /// Sends a task commit request for id. The response handler runs HandleCommitSuccess, which
    /// calls cb, and then hides the task fx. The error handler passes the message to TaskSys, and
    /// cb is not invoked on that path.
    /// </summary>
    public void SendReceiveReward(int id, Action cb = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.taskCommit = new CSTaskCommitReq();
        body.taskCommit.id = id;

        NetMsgCallBack cb2 = (SCPackage msg) =>
        {
            HandleCommitSuccess(msg, id,cb);
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_ShowTaskFx, false);
        };
        NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, body, cb2, true, (SCPackage msgErr) =>
        {
            TaskSys.Instance.HandleError(msgErr);
        });
    }

    /// <summary>
    /// cb runs first because, from OnCommitClicked, it fills m_rewardPriceBag, which is checked at
    /// the end of this method. The close animation then plays, whether or not the request
    /// succeeded.
    /// </summary>
    private void HandleCommitSuccess(SCPackage msg, int commitId,Action cb)
    {
        if(cb != null)
        {
            cb();
        }
        PlayRewardSectionScaleAnima(false);

        //防掉线优化
        if(msg != null && msg.head != null && msg.head.errno == (int)ERROR_CODE.ERROR_SUCCESS)
        {
            // Dequeue and award happen only on ERROR_SUCCESS, so a failed commit keeps the id at
            // the head of the reward queue.
            TaskNPCSys.Instance.WaitDequeue();
            TaskSys.Instance.ReceiveAward(commitId);
        }
        Task task = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(commitId) as Task;
        if (task == null)
        {
            return;
        }
        // Sends one skill point request for each reward entry with id 110000, whether or not the
        // response succeeded.
        for (int i = 0; task.reward != null && i < task.reward.Count; i++)
        {
            RateDropItem dropItem = task.reward[i];
            if (dropItem.id == 110000)
            {
                PSkillSys.Instance.SendGetSkillpointMsg();
                continue;
            }
        }

        // m_rewardPriceBag is set by the commit callback that runs above, from the committed
        // task's rewards, and cleared once its window is shown.
        if(m_rewardPriceBag != null)
        {
            HandlePriceBagWindow.InitData(m_rewardPriceBag);
            m_rewardPriceBag = null;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, (int)EPriceBagState.PBS_Normal);
        }
    }

    /// <summary>
    /// Plays the open state when bOpen is true and the close state otherwise; does nothing if
    /// CreateWindow found no animator.
    /// </summary>
    public void PlayRewardSectionScaleAnima(bool bOpen)
    {
        if (anim != null)
        {
            if (bOpen)
            {
                anim.Play(dakaiHash);
            }
            else
            {
                anim.Play(guanbiHash);
            }
        }
    }

    //任务奖励静默
    public static void ReceiveTalkTaskRewardSilently(int id)
    {
		// Static counterpart of SendReceiveReward: it commits a task without touching any window
		// instance, and errors go to TaskSys.
		CSPackageBody body = new CSPackageBody();
        body.taskCommit = new CSTaskCommitReq();
        body.taskCommit.id = id;
        m_hasWaitCall = false;
        NetMsgCallBack cb2 = (SCPackage msg) =>
        {
            HandleSilentlyCommitSuccess(msg, id);
        };
        NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, body, cb2, true, (SCPackage msgErr) =>
        {
            TaskSys.Instance.HandleError(msgErr);
        });
    }
    
    /// <summary>
    /// Repeats HandleCommitSuccess's award steps and then raises a red point refresh. If
    /// showRewardWindow is set, it moves on to the main line: a dungeon task opens the next dungeon
    /// task window, other known tasks go to AfterTaskCommit, and a missing or unknown main line
    /// closes the NPC window.
    /// </summary>
    private static void HandleSilentlyCommitSuccess(SCPackage msg, int commitId)
    {
        if (msg.head.errno == (int)ERROR_CODE.ERROR_SUCCESS) {
            TaskNPCSys.Instance.WaitDequeue();
            TaskSys.Instance.ReceiveAward(commitId);
        }
        
        Task task = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(commitId) as Task;
        if (task == null)
        {
            return;
        }
        for (int i = 0; i < task.reward.Count; i++)
        {
            RateDropItem dropItem = task.reward[i];
            if (dropItem.id == 110000)
            {
                PSkillSys.Instance.SendGetSkillpointMsg();
                continue;
            }
        }
        EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);

        if (TaskNPCSys.Instance.showRewardWindow)
        {
            TaskStatus ts = TaskSys.Instance.GetMainLine();
            if (ts != null && ts.m_state != TaskStateType.TST_Unknow)
            {
                if (ts.m_task.completeType == (int)ETaskCompleteType.TCT_Dungeon)
                {
                    TaskNPCSys.Instance.ShowNextFubenTaskWindow(true);
                }
                else
                {
                    TaskNPCSys.Instance.AfterTaskCommit(null, commitId);
                }
            }
            else
            {
                TaskNPCSys.Instance.CloseTaskNPCWindow();
            }

        }
        // Reset to true after every silent commit, so setting it to false suppresses the follow-up
        // window for one commit only.
        TaskNPCSys.Instance.showRewardWindow = true;
    }

    /// <summary>
    /// Records the list and its counts, then picks a layout by total entries: for example, 1
    /// currency plus 1 item uses the two-slot layout. Five or more, such as 3 plus 2, use the
    /// scroll view, which is filled two frames later through the timer. whichSV selects whether the
    /// reward side or the preview side is filled.
    /// </summary>
    public void SetupRewardSection(CombinedItemList combinedItemList, SV_TRANS whichSV, bool needOpenAnima = false)
    {
        if (needOpenAnima)
        {
            PlayRewardSectionScaleAnima(true);
        }

        curRewardList = combinedItemList;
        newCurrencyCount = combinedItemList.CurrencyListCount();
        newItemCount = combinedItemList.ItemListsCount();

        switch (newCurrencyCount + newItemCount)
        {
            case 0:
                RewardPrefabToShow(false, false, false, false);
                break;
            case 1:
                RewardPrefabToShow(true, false, false, false);
                if (whichSV == SV_TRANS.st_reward)
                {
                    SetupStaticRewardSection(oneItemTrans, combinedItemList);
                }
                else
                {
                    SetupStaticRewardSection(onePreviewTrans, combinedItemList);
                }
                break;
            case 2:
                RewardPrefabToShow(false, true, false, false);
                if (whichSV == SV_TRANS.st_reward)
                {
                    SetupStaticRewardSection(twoItemsTrans, combinedItemList);
                }
                else
                {
                    SetupStaticRewardSection(twoPreviewTrans, combinedItemList);
                }
                break;
            case 3:
                RewardPrefabToShow(false, false, true, false);
                
                if (whichSV == SV_TRANS.st_reward)
                {
                    SetupStaticRewardSection(threeItemsTrans, combinedItemList);
                }
                else
                {
                    SetupStaticRewardSection(threePreviewTrans, combinedItemList);
                }
                break;
            default:
                RewardPrefabToShow(false, false, false, true);
                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate () { UseScrollView(combinedItemList, whichSV); }, 2);
                break;
        }
    }

    /// <summary>
    /// Reward and preview layouts are switched together. Callers set at most one flag, and all
    /// false for an empty list.
    /// </summary>
    private void RewardPrefabToShow(bool one, bool two, bool three, bool more)
    {
        SetActive(oneItemTrans, one);
        SetActive(twoItemsTrans, two);
        SetActive(threeItemsTrans, three);
        SetActive(rewardScrollViewTrans, more);
        SetActive(onePreviewTrans, one);
        SetActive(twoPreviewTrans, two);
        SetActive(threePreviewTrans, three);
        SetActive(previewScrollViewTrans, more);
    }

    /// <summary>
    /// One index i runs across both passes, so currencies take cells 0 to newCurrencyCount - 1 and
    /// items take the cells that follow.
    /// </summary>
    private void UseScrollView(CombinedItemList combinedItemList, SV_TRANS whichSV)
    {
        InitRewardScrollView(whichSV);

        int i = 0;
        combinedItemList.ForeachCurrency((int id, RateDropItem rdi) =>
            {
                if (i >= newCurrencyCount)
                {
                    return;
                }
                Transform itemTrans = m_itemTransList[i];
                Transform iconTrans = GetTrans(itemTrans, "icon");
                Transform labelTrans = GetTrans(itemTrans, "txt");
                Transform nameTrans = GetTrans(itemTrans, "name");
                Transform frameTrans = GetTrans(itemTrans, "frame");
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
                int itemNum = rdi.num;
                if (item != null)
                {
                    SetActive(iconTrans, true);
                    SetSprite(iconTrans, item.icon);
                    SetItemQulity(frameTrans, item);
                    SetLabel(nameTrans, item.name);
                    if (itemNum <= 0)
                    {
                        SetActive(labelTrans, false);
                    }
                    else
                    {
                        SetActive(labelTrans, true);
                        int tail = 0;
                        // Amounts of 100000 or more are shown as itemNum / 10000 followed by text
                        // 400140. For example, 250000 shows 25 plus that text, while 99999 gives
                        // tail 0 and prints in full.
                        if (itemNum >= 100000)
                        {
                            tail = itemNum / 10000;
                        }
                        if (tail == 0)
                        {
                            SetLabel(labelTrans, numbersColor + itemNum);
                        }
                        else
                        {
                            SetLabel(labelTrans, numbersColor + tail + TextData.GetText(400140));
                        }
                    }
                }
                // i advances even when the item lookup failed, leaving that cell with its previous
                // content.
                i++;
            }
        );

        combinedItemList.ForeachItem((int id, RateDropItem rdi) =>
            {
                if (i >= newCurrencyCount + newItemCount)
                {
                    return;
                }
                Transform itemTrans = m_itemTransList[i];
                Transform iconTrans = GetTrans(itemTrans, "icon");
                Transform labelTrans = GetTrans(itemTrans, "txt");
                Transform nameTrans = GetTrans(itemTrans, "name");
                Transform frameTrans = GetTrans(itemTrans, "frame");

                // i advances before the lookups, so each early return below still moves to the
                // next cell.
                i++;
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
                int itemNum = rdi.num;
                if (!NullUtil.IsNull(item))
                {
                    m_resItemList.Add(item);
                    SetSprite(iconTrans, item.icon);
                    SetItemQulity(frameTrans, item);
                    SetLabel(nameTrans, item.name);
                    if (itemNum <= 0)
                    {
                        SetActive(labelTrans, false);
                    }
                    else
                    {
                        SetActive(labelTrans, true);
                        SetLabel(labelTrans, numbersColor + itemNum);
                    }
                    return;
                }
                // Ids with no ResItem are tried as a card state and then as an avatar; both of
                // those paths also post a chat system line with the name and "x" count.
                CardState cardState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(id) as CardState;
                if (!NullUtil.IsNull(cardState))
                {
                    SetSprite(iconTrans, cardState.icon);
                    SetQulity(frameTrans, cardState.quality);
                    SetLabel(labelTrans, numbersColor + itemNum);
                    SetLabel(nameTrans, cardState.name);
                    CheckGemIsCanShow(iconTrans, item, true, iconTrans);
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, cardState.name + " x" + itemNum));
                    return;
                }
                // The avatar id is adjusted for the player: +1000 for female and +1 for profession
                // 3 or 4. For example, id 5000 for a female of profession 3 becomes 6001.
                int tempId = id;
                if (CAccMgr.Instance.Sex == (int)EnumSex.Female)
                {
                    tempId += 1000;
                }
                if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                {
                    tempId++;
                }
                ResAvatar avatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(tempId) as ResAvatar;
                if (!NullUtil.IsNull(avatar))
                {
                    SetSprite(iconTrans, avatar.icon);
                    SetQulity(frameTrans, avatar.quality);
                    SetLabel(labelTrans, numbersColor + itemNum);
                    SetLabel(nameTrans, avatar.name);
                    CheckGemIsCanShow(iconTrans, item, true, iconTrans);
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074,avatar.name + " x" + itemNum));
                    return;
                }
            }
        );
    }
    /// <summary>
    /// Same fill rules as UseScrollView, but the slots are parentTrans's direct children in
    /// hierarchy order. Entries with a null RateDropItem are skipped without advancing i, so the
    /// next entry takes that slot.
    /// </summary>
    private void SetupStaticRewardSection(Transform parentTrans, CombinedItemList combinedItemList)
    {
        int i = 0;
        List<Transform> itemTransList = new List<Transform>();
        foreach (Transform item in parentTrans)
        {
            itemTransList.Add(item);
        }
        combinedItemList.ForeachCurrency((int id, RateDropItem rdi) =>
            {
                if (rdi == null)
                    return;
                if (i >= newCurrencyCount)
                {
                    return;
                }
                Transform itemTrans = itemTransList[i];
                Transform iconTrans = GetTrans(itemTrans, "icon");
                Transform labelTrans = GetTrans(itemTrans, "txt");
                Transform nameTrans = GetTrans(itemTrans, "name");
                Transform frameTrans = GetTrans(itemTrans, "frame");
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
                int itemNum = rdi.num;
                if (item != null)
                {
                    SetActive(iconTrans, true);
                    SetSprite(iconTrans, item.icon);
                    SetItemQulity(frameTrans, item);
                    SetLabel(nameTrans, item.name);
                    if (itemNum <= 0)
                    {
                        SetActive(labelTrans, false);
                    }
                    else
                    {
                        SetActive(labelTrans, true);
                        int tail = 0;
                        if (itemNum >= 100000)
                        {
                            tail = itemNum / 10000;
                        }
                        if (tail == 0)
                        {
                            SetLabel(labelTrans, numbersColor + itemNum);
                        }
                        else
                        {
                            SetLabel(labelTrans, numbersColor + tail + TextData.GetText(400140));
                        }
                    }
                }
                i++;
            }
        );

        // Items continue from the slot after the last currency, and the guard stops filling at the
        // combined count chosen by SetupRewardSection.
        combinedItemList.ForeachItem((int id, RateDropItem rdi) =>
            {
                if (rdi == null)
                    return;
                if (i >= newCurrencyCount + newItemCount)
                {
                    return;
                }
                Transform itemTrans = itemTransList[i];
                Transform iconTrans = GetTrans(itemTrans, "icon");
                Transform labelTrans = GetTrans(itemTrans, "txt");
                Transform nameTrans = GetTrans(itemTrans, "name");
                Transform frameTrans = GetTrans(itemTrans, "frame");
                i++;
                int itemNum = rdi.num;
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;

                if (item != null)
                {
                    m_resItemList.Add(item);
                    if (!NullUtil.IsNull(item))
                    {
                        SetSprite(iconTrans, item.icon);
                        SetItemQulity(frameTrans, item);
                        SetLabel(nameTrans, item.name);
                        if (itemNum <= 0)
                        {
                            SetActive(labelTrans, false);
                        }
                        else
                        {
                            SetActive(labelTrans, true);
                            SetLabel(labelTrans, numbersColor + itemNum);
                        }
                    }
                    return;
                }
                CardState cardState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(id) as CardState;
                if (!NullUtil.IsNull(cardState))
                {
                    SetSprite(iconTrans, cardState.icon);

                    SetQulity(frameTrans, cardState.quality);
                    SetLabel(labelTrans, numbersColor + itemNum);
                    SetLabel(nameTrans, cardState.name);
                    CheckGemIsCanShow(iconTrans, item, true, iconTrans);
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, cardState.name +" x" + itemNum));
                    return;
                }
                // Same avatar id adjustment as in UseScrollView; for example, a male player of
                // profession 4 turns 5000 into 5001.
                int tempId = id;
                if (CAccMgr.Instance.Sex == (int)EnumSex.Female)
                {
                    tempId += 1000;
                }
                if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                {
                    tempId++;
                }
                ResAvatar avatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(tempId) as ResAvatar;
                if (!NullUtil.IsNull(avatar))
                {
                    SetSprite(iconTrans, avatar.icon);
                    SetQulity(frameTrans, avatar.quality);
                    SetLabel(labelTrans, numbersColor + itemNum);
                    SetLabel(nameTrans, avatar.name);
                    CheckGemIsCanShow(iconTrans, item, true, iconTrans);
                    CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(1100074, avatar.name + " x" + itemNum));
                    return;
                }
            }
        );
    }

    /// <summary>
    /// Shows the currency root, hides all four slots, then reshows and fills one slot per currency
    /// up to the limit. With a baseStr of slot, the slots are slot0 to slot3, and any fifth
    /// currency is dropped. Each label reads "x" followed by the amount.
    /// </summary>
    public void SetupRewardCurrencySection(string baseStr, CombinedItemList currencyList)
    {
        SetActive(GetTrans(currencyTransName), true);

        int i = 0;
        while (i < currencyCount)
        {
            Transform tmpTrans = GetTrans(baseStr + i);
            SetActive(tmpTrans, false);
            i++;
        }
        i = 0;
        currencyList.ForeachCurrency((int id, RateDropItem rdi) =>
            {
                if (i >= currencyCount)
                {
                    return;
                }
                Transform itemTrans = GetTrans(baseStr + i);
                Transform labelTrans = GetTrans(itemTrans, "label");
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
                int itemNum = rdi.num;
                SetActive(itemTrans, true);
                SetSprite(itemTrans, item.icon);
                labelTrans.GetComponent<UILabel>().text = numbersColor + "x" + itemNum;
                i++;
            }
        );
    }

    /// <summary>
    /// Rebuilds m_resItemList from the drop list, up to four entries, filling slots baseStr0 to
    /// baseStr3. Each slot is activated even when its item lookup fails. Afterwards every collected
    /// slot gets tooltip data and has its UIButton disabled.
    /// </summary>
    public void SetupRewardItemSection(string baseStr, CombinedItemList dropItemList)
    {
        m_resItemList.Clear();
        SetActive(GetTrans(equipStr), true);
        SetActive(GetTrans(rewardEquipStr), true);
        int i = 0;
        while (i < dropItemCount)
        {
            Transform dropItemTrans = GetTrans(baseStr + i);
            SetActive(GetTrans(baseStr + i), false);
            i++;
        }
        i = 0;
        dropItemList.ForeachItem((int id, RateDropItem rdi) =>
            {
                if (i >= dropItemCount)
                {
                    return;
                }
                Transform dropItemTrans = GetTrans(baseStr + i);
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
                int itemNum = rdi.num;
                m_resItemList.Add(item);
                SetActive(dropItemTrans, true);
                if (!NullUtil.IsNull(item))
                {
                    SetSprite(GetTrans(dropItemTrans, "icon"), item.icon);
                    SetItemQulity(GetTrans(dropItemTrans, "frame"), item);
                    GetTrans(dropItemTrans, "txt").GetComponent<UILabel>().text = numbersColor + itemNum;
                }
                i++;
            }
        );
        // Entries in m_resItemList line up with the slot indices because the fill pass adds one
        // entry per slot.
        i = 0;
        while (i < m_resItemList.Count)
        {
            InitToolShowItem(GetTrans(baseStr + i), m_resItemList[i]);
            i++;
        }
        i = 0;
        while (i < m_resItemList.Count)
        {
            GetTrans(baseStr + i).GetComponent<UIButton>().enabled = false;
            i++;
        }
    }
    public void DisableDropItemUI()
    {
        SetActive(GetTrans(equipStr), false);
    }
    public void DisableRewardDropItemUI()
    {
        SetActive(GetTrans(rewardEquipStr), false);
    }

    public void EnableTaskRewardSection()
    {
        SetActive(GetTrans(rewardStr), true);
    }

    /// <summary>
    /// Hides the reward section and the commit button and returns both task ids to -1, so their
    /// write-once setters accept new values. It also clears the countdown, so UpdatePerSecond stops
    /// ticking.
    /// </summary>
    public void DisableAddtionalSection()
    {
        SetActive(GetTrans(rewardStr), false);
        SetActive(GetTrans(commitBtnStr), false);
        m_acceptTaskID = -1;
        m_commitTaskID = -1;
        m_countDownTrans = null;
        m_leftCoundDownTime = 0;
    }

    /// <summary>
    /// Shows only the commit button and uses its txt child as the countdown label. With needCount,
    /// the timer is set to a configured value plus one, because UpdatePerSecond decrements before
    /// displaying. For example, 5 stores 6, the first tick shows (5), and the tick that shows (0)
    /// commits. Without needCount, the label gets the plain text once.
    /// </summary>
    public void SetupCommitTalkInfo(string taskName, string taskChat, int appearLvl , bool needCount)
    {
        SetLabel(GetTrans(taskNameStr), taskNameColor + taskName);
        SetLabel(GetTrans(taskInfoStr), taskInfoColor + taskChat);
        Transform btnTrans = GetTrans(commitBtnStr);
        SetActive(btnTrans, true);
        SetActive(GetTrans(mainBtnStr), false);
        SetActive(GetTrans(leaveBtnStr), false);
        m_countDownTrans = GetTrans(btnTrans, "txt");
        m_countDownStr = TortaDorString.LinkString("[f9f8ec]" , TextData.GetText(2000271));
        if (needCount)
        {
            m_leftCoundDownTime = (int)ConstantsData.GetValue(501220) + 1;
        }
        else
        {
            SetLabel(m_countDownTrans, m_countDownStr);
        }
    }

    //任务NPC对话
    public void SetupTalkInfo(string taskName, string taskChat, int appearLvl, bool needCount)
    {
        // Main-button variant of SetupCommitTalkInfo: the same countdown rules apply, but the
        // countdown label is the main button's txt child, so a timeout clicks btn_main.
        SetLabel(GetTrans(taskNameStr), taskNameColor + taskName);
        SetLabel(GetTrans(taskInfoStr), taskInfoColor + taskChat);
        TurnOnMainBtn();
        m_countDownTrans = GetTrans(GetTrans(mainBtnStr), "txt"); 
        m_countDownStr = TortaDorString.LinkString("[f9f8ec]", TextData.GetText(2000270));
        if (needCount)
        {
            m_leftCoundDownTime = (int)ConstantsData.GetValue(501220) + 1;
        }
        else
        {
            SetLabel(m_countDownTrans, m_countDownStr);
        }
    }

    /// <summary>
    /// A plain NPC conversation: it shows the preview side with the model, hides the reward section
    /// and offers only the leave button.
    /// </summary>
    public void DefaultTaskInfo(string npcName, string npcChat)
    {
        ShowTaskWindow();
        SetLabel(GetTrans(taskNameStr), taskNameColor + npcName);
        SetLabel(GetTrans(taskInfoStr), taskInfoColor + npcChat);
        SetActive(GetTrans(rewardStr), false);
        TurnOnLeaveBtn();
    }

    private void TurnOnMainBtn()
    {
        SetActive(GetTrans(mainBtnStr), true);
        SetActive(GetTrans(leaveBtnStr), false);
    }

    private void TurnOnLeaveBtn()
    {
        SetActive(GetTrans(mainBtnStr), false);
        SetActive(GetTrans(leaveBtnStr), true);
    }

    /// <summary>
    /// Swaps the preview parent for the completion parent; ShowTaskWindow does the reverse.
    /// </summary>
    public void ShowRewardWindow()
    {
        PlayerDelayUISound(EnumUISounds.UI_Receive_Reward_1);
        SetActive(taskPreviewParentTrans, false);
        SetActive(GetTrans(taskCompleteParentNewStr), true);
    }

    /// <summary>
    /// The model is rebuilt only when TaskNPCSys has a target NPC; otherwise the previous model
    /// stays under the model root.
    /// </summary>
    public void ShowTaskWindow()
    {
        SetActive(taskPreviewParentTrans, true);
        SetActive(GetTrans(taskCompleteParentNewStr), false);
        if (TaskNPCSys.Instance.targetNPC != null)
        {
            SetModel();
        }
    }

    public bool IsShowTaskWindow()
    {
        return NGUITools.GetActive(taskPreviewParentTrans.gameObject);
    }

    #region 模型展示
    Transform m_modelTrans;
    Camera m_modelCamera;
    /// <summary>
    /// -1 means no layer has been reserved. SetModel reserves one and OnDisable returns it.
    /// </summary>
    int m_modelLayer = -1;
    string m_countDownStr = "";
    Transform m_countDownTrans;
    /// <summary>
    /// Seconds left on the auto-click countdown; 0 means it is stopped.
    /// </summary>
    int m_leftCoundDownTime;
    TweenPosition m_modelTweenPos;
    /// <summary>
    /// Reserves a spare layer once and renders it with the model camera alone, at a depth one above
    /// the window camera so the model draws over the UI. For example, layer 20 gives a culling mask
    /// of 1 &lt;&lt; 20 = 1048576. The position tween restarts from the beginning on every show.
    /// </summary>
    private void SetModel()
    {
        if (m_modelLayer == -1)
        {
            m_modelLayer = TortaDorWindowMgr.Instance.getUnusedLayer((int)TortaDorWindowCameraRenderSort.E_HIGHEST_SP, m_currentTrans);
        }
        m_modelCamera.cullingMask = 1 << m_modelLayer;
        TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth + 1);

        SetLayer(m_modelTrans.gameObject, m_modelLayer);
        InitNPCMonster();
        m_modelTweenPos.ResetToBeginning();
        m_modelTweenPos.PlayForward();
    }

    /// <summary>
    /// Builds the target NPC's model. A monster id of zero or less returns without touching the
    /// current model. The monster's model path is tried first and the NPC's own model second.
    /// Existing children of the model root are destroyed before the new model is attached.
    /// </summary>
    private void InitNPCMonster()
    {
        int monsterID = TaskNPCSys.Instance.targetNPC.GetMonsterID();//根据NPC ID获取怪物模型信息

        if (monsterID <= 0)
        {
            return;
        }
        ResMonster rm = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(monsterID) as ResMonster;
        GameObject model = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, rm.modelPath, RessStorgeType.RST_Never, true, this) as GameObject;
        if (model == null)                                                                   
        {
            ResNPC rn = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResNPCList>(TaskNPCSys.Instance.targetNPC.GetID().rid) as ResNPC;
            model = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, rn.model, RessStorgeType.RST_Never, true, this) as GameObject;
        }
        if (TortaDorUITools.IsNeedChangeAnimator(rm.modelPath))
        {
            model.InitMonsterAnimator(model.name, PlayerAnimatorType.UI);
        }
        SetLayer(model, m_modelLayer);
        for (int i = 0; i < m_modelTrans.childCount; i++)
        {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, m_modelTrans.GetChild(i).gameObject, this);
        }
        model.transform.parent = m_modelTrans;
        // talk0 of 0 means unit scale; otherwise it is multiplied by VALUE_RATIO. talk1 and talk2
        // are in thousandths, so a talk1 of 1500 places the model 1.5 units up.
        model.transform.localScale = Vector3.one * (rm.talk0 == 0 ? 1.0f : rm.talk0 * Constants.VALUE_RATIO);
        model.transform.localEulerAngles = new Vector3(0, (float)rm.talk2 / 1000, 0);
        model.transform.localPosition = new Vector3(0, (float)rm.talk1 / 1000, 0);
        if((int)EMonsterIDType.ED_WOLF == monsterID)
        {
            model.transform.localScale *= 0.6f;
            model.transform.localPosition += new Vector3(0,0.85f,0);
        }
        if ((int)EMonsterIDType.ED_LANYAO_BIANYAO == monsterID || (int)EMonsterIDType.ED_LANYAO_ZHENGSHUI == monsterID || (int)EMonsterIDType.ED_LANYAO_JINXIU == monsterID || (int) EMonsterIDType.ED_LANYAO_WEIDA == monsterID)
        {
            // These four monsters get a fixed rotation that replaces the yaw taken from talk2.
            model.transform.localRotation = Quaternion.Euler(new Vector3(-90, -160, 0));
        }
        model.HidePlayerPartilce();
        model.GetOrAddComponent<AnimMgr>().PlayAnimation(Creature.CreatureGameState.CGS_Stand);
    }
    #endregion
    /// <summary>
    /// Counts down once per second and updates the button label. At zero it clicks the label's
    /// parent, which is the button set by the talk setup methods, through HandleWidgetClick.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if(m_leftCoundDownTime > 0)
        {
            --m_leftCoundDownTime;
            SetLabel(m_countDownTrans, m_countDownStr + "(" + m_leftCoundDownTime + ")");
            if(m_leftCoundDownTime <=0)
            {
                HandleWidgetClick(m_countDownTrans.parent.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Returns the reserved model layer's camera when the window is disabled, so the next SetModel
    /// reserves a fresh layer.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        if (m_modelLayer > 0)
        {
            TortaDorWindowMgr.Instance.RemoveCamera(m_modelLayer);
            m_modelLayer = -1;
        }
    }
    
}
