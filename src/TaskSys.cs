/*
 * Keeps the client's copy of the player's tasks in step with the server and turns it into UI
 * state, scene changes and reward previews. InitTask loads a full snapshot into m_data and,
 * through SetTasksData, into m_tasksMap plus side maps for tasks that can be accepted, finished
 * tasks awaiting an NPC hand-in, and tasks unlocked by items. TaskChange and TaskComplete then
 * apply incremental pushes, and ReceiveAward or OneKeyFinishTask drop committed tasks. Each change
 * runs the OnGetTask, OnFinishedTask, OnCommitTask or OnDeleteTask hooks and parks tasks above the
 * player's level in m_highLevelTasks until a level-up; it ends in SortTask or UpdateMainWinTask,
 * which rebuild the per-line snapshot slots and raise UI events. SysUpdate polls time-limited
 * tasks every five seconds, and the remaining methods answer queries from windows and Lua and
 * compute task rewards from resource tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using zenrelin;
using tortador;
using ProtoBuf;
using LitJson;

/// <summary>
/// Init sets the static Instance, through which the request callbacks below reach InitTask and
/// GetTask.
/// </summary>
public class TaskSys : ISystem
{
    /// <summary>
    /// Factor applied to an experience reward once the player is at LevelMax, where the reward is
    /// turned into item 100000: 2000 becomes (int)(2000 * 0.05) = 100.
    /// </summary>
    public float m_ratioEXPToGold = 0.05f;
    public static TaskSys Instance = null;
    /// <summary>
    /// Filled by SendTaskFinishTimesReq and null until that request returns. A reply without data
    /// only creates an empty instance if none exists yet.
    /// </summary>
    public tortador.SCTodayTaskFinishedTimes FinishTimes { get; private set; }
    //当前界面正在闯关的关卡id
    public int m_taskNavFubenId = -1;
    /// <summary>
    /// Set in Init. It is set again by SortTask's comparers whenever they compare a type 2 task,
    /// and by UpdateData when a time-limited task becomes finished; nothing in this class sets it
    /// to false.
    /// </summary>
    public bool m_isDailyTaskUnlocked { get; private set; }
    /// <summary>
    /// ID of the task that should show a guide arrow, or -1. UpdateMainWinTask recomputes it as the
    /// Finger task with the lowest priority value whose map level the player has reached.
    /// </summary>
    public int m_arrowTask { get; private set; }
    /// <summary>
    /// Filled once by GetActTaskIDs with every table task of type 2, dtype 1. GetHasActivityEnough
    /// adds the full activity value of those not currently held.
    /// </summary>
    public List<int> m_actTaskIDs = new List<int>();   //种类下标对应的任务id
    /// <summary>
    /// Activity thresholds for reward tiers 1 to 5, read from the active reward table by
    /// SetActValueList. GetHasActivityEnough reads tier i at index i - 1.
    /// </summary>
    public List<int> m_actValueList = new List<int>();   //种类下标对应的活跃度
    /// <summary>
    /// Time-limited tasks whose hour window is open. When the window closes, UpdateData removes
    /// them from m_tasksMap and the finished list.
    /// </summary>
    private List<TaskStatus> m_finishedTimeLimitTasks = new List<TaskStatus>();    //已经完成可领取的限时任务
    /// <summary>
    /// Time-limited tasks outside their window. When the window opens, UpdateData marks them
    /// finished and moves them to m_finishedTimeLimitTasks.
    /// </summary>
    private List<TaskStatus> m_acceptedTimeLimitTasks = new List<TaskStatus>();    //已经接取但不可领取的限时任务
    /// <summary>
    /// Keyed by task ID. The NPC lookups read it to offer tasks, and it follows the m_tasksMap
    /// entries that are in the unaccepted state.
    /// </summary>
    private Dictionary<int, Task> m_canAcceptMaps = new Dictionary<int, Task>();   //可以可领取的任务
    /// <summary>
    /// Finished tasks that have a commit NPC. GetNeedCommitTaskInfoByNPC searches it; entries leave
    /// on commit, on put-down, or when a finished task gets new progress.
    /// </summary>
    private Dictionary<int, Task> m_needCommitTasks = new Dictionary<int, Task>();// 需要提交的
    /// <summary>
    /// Maps a task item type to the current item quality, with 0 meaning none. Keys are the
    /// SET_TASK_TYPE values from the snapshot or param_1 of completeType 80 tasks.
    /// </summary>
    private Dictionary<int, int> m_taskItemMaps = new Dictionary<int, int>(); //任务使用物品的表
    /// <summary>
    /// Maps an acceptItem to the task that item unlocks. When several tasks share an item, the one
    /// registered last wins.
    /// </summary>
    private Dictionary<int, Task> m_acceptItemMaps = new Dictionary<int, Task>(); //任务使用物品的表
    /// <summary>
    /// Rebuilt by UpdateMainWinTask from param_2 of completeType 80 tasks and split by accepted or
    /// finished state. IsCollectionCanActive reads both sets.
    /// </summary>
    private HashSet<int> m_acceptCollectionSet = new HashSet<int>();
    private HashSet<int> m_finishCollectionSet = new HashSet<int>();

    //服务器发送下来的完成、已经接取（包含限时任务）的
    private TortaDorDictionary<int, TaskStatus> m_tasksMap = new TortaDorDictionary<int, TaskStatus>();
    /// <summary>
    /// IDs of tasks held back from scene and NPC label updates because the player's level is below
    /// their maplevel. OnPlayerLevelUp replays the matching hook and drops the entry.
    /// </summary>
    private List<int> m_highLevelTasks = new List<int>();
    /// <summary>
    /// Snapshot slots, one per task line, refreshed by UpdateMainWinTask through clone, so UI
    /// callers read a copy rather than the map entry. TST_Unknow marks an empty slot.
    /// </summary>
    private TaskStatus mainLine = new TaskStatus();
    private TaskStatus dailyLine = new TaskStatus();
    private TaskStatus loopLine = new TaskStatus();
    private TaskStatus loopMain = new TaskStatus();
    private TaskStatus guildCollectLine = new TaskStatus();
    private TaskStatus weekLoopTotal = new TaskStatus();
    private TaskStatus weekLoopMain = new TaskStatus();
    private TaskStatus weekLoopLine = new TaskStatus();
    /// <summary>
    /// Lowest VIP task ID held, starting from the VIP level plus 11006. It is int.MaxValue until
    /// the first UpdateMainWinTask.
    /// </summary>
    private int curVipTask = int.MaxValue;
    /// <summary>
    /// Reused by GetDailyActTask, so CheckUpdateDailyTaskProgress updates the same TaskStatus
    /// objects that the shown list holds.
    /// </summary>
    List<TaskStatus> _cachedDailyTask = new List<TaskStatus>();
    public int m_yuekaTaskID = 0;
    /// <summary>
    /// -1 when no week-loop main task is chosen. It is set from the snapshot's type 92 hoop entry
    /// or from the generate-hoop reply, and cleared when a type 11 task is committed or deleted.
    /// </summary>
    public int m_weekLoopMainTaksId = -1;
    /// <summary>
    /// Compared with param_1 of completeType 82 tasks in OnFinishedTask; this class never assigns
    /// it.
    /// </summary>
    public int m_curKillRTMonsterId = 0;
    /// <summary>
    /// Latest full snapshot from InitTask. The push handlers edit its finished list in place and
    /// ignore every message while it is null.
    /// </summary>
    private SCTaskInfoRsp m_data;
    private TaskStatus countryTask;
    /// <summary>
    /// Upper bound on the synthetic daily-activity entries added by GetDailyActTask, read from
    /// constants in Init.
    /// </summary>
    private int m_maxDailyActTask;
    /// <summary>
    /// Allows at most one UI_Msg_ClickTaskItem event per batch. The batch handlers clear it before
    /// and after their loops.
    /// </summary>
    private bool m_hasSendClickEvt = false;
    /// <summary>
    /// Deferred request to raise UpdateWeekLoopTask; UpdateMainWinTask fires it and clears it.
    /// </summary>
    private bool m_needUpdateWeekLoopTask = false;
    /// <summary>
    /// Target of the delayed WaitGoToNPC move. A later StartWaitGoToNPC overwrites it before an
    /// earlier wait ends, so both waits move to the newer task.
    /// </summary>
    private zenrelin.Task waitTask;
    /// <summary>
    /// Set by GoToSys when it sends the player to the task's building; nothing in this class clears
    /// it.
    /// </summary>
    public bool openFightLevelWindow;

    /// <summary>
    /// Registers the task-change and task-finish push handlers before base.Init, then hooks three
    /// events. VIP level-up refreshes the main-window slots, the 5 AM reset flags activity data for
    /// a new request unless the activity window is open, and player level-up releases level-gated
    /// tasks. CountryTaskId and the daily activity cap come from the constants table.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        m_isDailyTaskUnlocked = true;
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, TaskChange);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TASK_FINISH, TaskComplete);

        base.Init();

        EventSys.Instance.AddHander(EEventType.UI_Msg_VipLvUp, delegate (EEventType eventid, System.Object p1, System.Object p2)
        {
            UpdateMainWinTask();
        });
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate (EEventType eventid, System.Object p1, System.Object p2)
        {
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_base_ui_window"))
                SetActivityNeedRequest();
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp, delegate (EEventType eventid, System.Object p1, System.Object p2)
        {
            OnPlayerLevelUp();
        });
        CountryTaskId = (int)ConstantsData.GetValue(501330);
        m_maxDailyActTask = (int)ConstantsData.GetValue(501338);
    }

    /// <summary>
    /// Drops the task maps, lists and snapshot for a new session and flags activity data to be
    /// requested again. The next InitTask rebuilds the maps.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_actTaskIDs.Clear();
        m_yuekaTaskID = 0;
        m_weekLoopMainTaksId = -1;
        m_data = null;
        m_finishedTimeLimitTasks.Clear();
        m_acceptedTimeLimitTasks.Clear();
        m_actValueList.Clear();
        m_canAcceptMaps.Clear();
        m_needCommitTasks.Clear();
        m_taskItemMaps.Clear();
        m_tasksMap.Clear();
        m_highLevelTasks.Clear();
        m_acceptItemMaps.Clear();
        m_acceptCollectionSet.Clear();
        m_finishCollectionSet.Clear();
        SetActivityNeedRequest();
    }

    /// <summary>
    /// Rewrites m_data.finished in place so each ID appears once, in first-seen order, and only if
    /// m_tasksMap holds it. Example: finished [5, 3, 5, 9] with 9 not in the map becomes [5, 3].
    /// TaskComplete and InitTask call it after adding IDs.
    /// </summary>
    private void UniqueTask()
    {
        List<int> taskIds = new List<int>();
        for (int i = 0; i < m_data.finished.Count; i++)
        {
            int id = m_data.finished[i];

            if (!taskIds.Contains(id) && m_tasksMap.ContainsKey(id))
            {
                taskIds.Add(id);
            }
        }

        // The list is cleared and refilled rather than replaced, so m_data keeps the same list
        // object.
        m_data.finished.Clear();
        for (int i = 0; i < taskIds.Count; i++)
        {
            m_data.finished.Add(taskIds[i]);
        }

    }

    /// <summary>
    /// Applies a server push of progress changes. Each entry either updates a known task, where
    /// progress -2 puts it down, or creates a new TaskStatus, where negative progress means
    /// can-accept and anything else means accepted. Structural changes set isSort and end in a full
    /// SortTask; otherwise only progress events are sent for the collected tasks.
    /// </summary>
    private void TaskChange(SCPackage msg)
    {
        if (m_data == null || msg.body == null || msg.body.taskChange == null)
            return;

        // Cleared so one auto-click event may fire for this batch.
        m_hasSendClickEvt = false;

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        bool isSort = false;
        bool canShowTip = false;
        TaskStat change;
        TaskStatus taskStatus;
        List<TaskStatus> updateList = new List<TaskStatus>();
        List<int> removeList = new List<int>();
        for (int i = 0, imax = msg.body.taskChange.tasks.Count; i < imax; i++)
        {
            change = msg.body.taskChange.tasks[i];

            if (m_tasksMap.TryGetValue(change.id, out taskStatus))
            {
                // Progress -2 removes the task. The map removal waits until after the loop, so
                // later entries in the same message still find the task.
                if (change.progress == -2)
                {//put down task
                    removeList.Add(change.id);
                    isSort = true;
                    // Undoes the bookkeeping that matches the state being dropped, before
                    // OnDeleteTask clears the scene and NPC effects.
                    if (taskStatus.m_state == TaskStateType.TST_Unaccept)
                    {
                        m_canAcceptMaps.Remove(change.id);

                    }
                    else if (taskStatus.m_state == TaskStateType.TST_Finished)
                    {
                        m_data.finished.Remove(change.id);
                        m_needCommitTasks.Remove(change.id);
                    }

                    OnDeleteTask(taskStatus);
                    continue;
                }
                else
                {
                    // An unaccepted task that receives non-negative progress has just been
                    // accepted, so it leaves the can-accept map and the accept hooks run.
                    if (taskStatus.m_state == TaskStateType.TST_Unaccept && change.progress >= 0)
                    {
                        m_canAcceptMaps.Remove(change.id);
                        OnGetTask(taskStatus);
                        isSort = true;
                    }
                    // A finished task that gets a new progress value is treated as committed. It
                    // then takes the new progress, and its star level goes back to 1.
                    if (taskStatus.m_state == TaskStateType.TST_Finished)
                    {
                        m_data.finished.Remove(change.id);
                        m_needCommitTasks.Remove(change.id);
                        OnCommitTask(taskStatus);

                        taskStatus.SetProgress(change.progress);
                        taskStatus.m_star = 1;
                        isSort = true;
                    }
                    else
                    {
                        taskStatus.SetProgress(change.progress);
                    }
                    // Checked after SetProgress, so a task the call leaves in the unaccepted state
                    // is registered as acceptable again if it is not already.
                    if (taskStatus.m_state == TaskStateType.TST_Unaccept && !m_canAcceptMaps.ContainsKey(change.id))
                    {
                        m_canAcceptMaps.Add(change.id, taskStatus.m_task);
                        OnGetCanAcceptTask(taskStatus);
                        isSort = true;
                    }
                }
            }
            else
            {
                //服务器推送一定是限时未完成任务或者已接任务或日常活跃任务，所以这里不用InitTask
                taskStatus = new TaskStatus(change.id, false, change.progress, -1);
                // An ID with no table entry leaves m_task null and is skipped entirely.
                if (taskStatus.m_task == null)
                    continue;
                // For a task not yet in the map, negative progress means it can be accepted.
                if (change.progress < 0)
                {
                    if (!m_canAcceptMaps.ContainsKey(change.id))
                    {
                        m_canAcceptMaps.Add(change.id, taskStatus.m_task);
                        OnGetCanAcceptTask(taskStatus);
                    }
                }
                else
                {
                    OnGetTask(taskStatus);
                }
                //跨服语音房主有不能强行挤掉用户的做法，所以仅开放任务不在跨服服务器中提交
                if (taskStatus.m_task.completeType == 90 && (!RTVoiceChatSys.Instance.CanUseVoiceChat() || RTVoiceChatSys.ScreenHost))
                    continue;
                // A completeType 90 task reaches this line only when voice chat is usable and this
                // client is not the screen host; otherwise it is not stored.
                m_tasksMap.Add(change.id, taskStatus);
                isSort = true;
            }

            // Once any entry has set isSort, later entries are not collected, because the sort
            // path refreshes every task.
            if (!isSort)
            {
                updateList.Add(taskStatus);
            }
            // At most one progress tip per message: the first entry that can show a tip does.
            if (!canShowTip)
            {
                canShowTip = ShowTaskProgressTips(taskStatus);
            }
        }

        for (int i = 0, imax = removeList.Count; i < imax; i++)
        {
            m_tasksMap.Remove(removeList[i]);
        }

        // SortTask ends in UpdateMainWinTask with the refresh event. The else branch only
        // refreshes the slots silently and sends the changed tasks for row updates.
        if (isSort)
        {
            SortTask();
        }
        else
        {
            UpdateMainWinTask(false);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateTaskProgress, updateList);
        }

        // Either way, the task window is told to refresh if it is open.
        CheckRefreshTaskWindow();
        m_hasSendClickEvt = false;
    }

    /// <summary>
    /// Runs when a task becomes acceptable. It sets the giver NPC's label once the player's level
    /// reaches maplevel, or else parks the task in m_highLevelTasks. It also registers the task's
    /// unlock item and marks week-loop types 11 and 12 for an update.
    /// </summary>
    private void OnGetCanAcceptTask(TaskStatus task)
    {
        Task taskInfo = task.m_task;

        if (CAccMgr.Instance.Level >= taskInfo.maplevel)
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, taskInfo.npcID, TaskStateType.TST_Unaccept);
        else
            m_highLevelTasks.Add(taskInfo.ID);

        if (taskInfo.acceptItem > 0)
        {
            if (!m_acceptItemMaps.ContainsKey(taskInfo.acceptItem))
            {
                m_acceptItemMaps.Add(taskInfo.acceptItem, taskInfo);
            }
            else
            {
                m_acceptItemMaps[taskInfo.acceptItem] = taskInfo;
            }
        }

        if (taskInfo.type == 11 || taskInfo.type == 12)
        {
            m_needUpdateWeekLoopTask = true;
        }
    }

    /// <summary>
    /// Runs when a task becomes accepted, including replays from OnPlayerLevelUp. It starts the
    /// scene side of the task by completeType: 80 activates collection objects, 83 with the
    /// Huangjin quality activates a real-time mineral, 18 files a time-limited task, and 90 sets
    /// the host channel time. It then updates the giver NPC's label and may send one auto-click
    /// event.
    /// </summary>
    private void OnGetTask(TaskStatus task)
    {
        Task taskInfo = task.m_task;

        if (taskInfo.completeType == 80)
        {
            if (CAccMgr.Instance.Level >= taskInfo.maplevel)
                SceneManager.Instance.ActiveCollectionByTask(taskInfo.ID);
            else
                m_highLevelTasks.Add(taskInfo.ID);
        }
        else if (taskInfo.completeType == 83)
        {
            if (taskInfo.param_1 == (int)TargetSelectSys.TaskMineralQuality.Huangjin)
            {
                if (CAccMgr.Instance.Level >= taskInfo.maplevel)
                    RealTimeMonsterSys.Instance.ActiveRTMineralByTask(taskInfo.ID);
                else
                    m_highLevelTasks.Add(taskInfo.ID);
            }
        }
        else if (taskInfo.completeType == 18)
        {
            DealTimeLimitTasks(task);
        }
        else if (taskInfo.completeType == 90)
        {
            // Progress times 30: progress 4 gives 120.
            RTVoiceChatSys.HostChannelTime = task.m_progress * 30;
        }
        else if (taskInfo.completeType == 88)
        {
            DataEyeSys.Instance.onDayOnceEventClick(DataEyeEvent_click.DataEye_CountryYaBiao);
        }

        if (taskInfo.npcID > 0)
        {
            // A completeType 62 task keeps its giver NPC on the unaccepted label even after
            // acceptance.
            TaskStateType taskState = taskInfo.completeType == 62 ? TaskStateType.TST_Unaccept : TaskStateType.TST_Accepted;
            if (CAccMgr.Instance.Level >= taskInfo.maplevel)
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, taskInfo.npcID, taskState);
            else
                m_highLevelTasks.Add(taskInfo.ID);
        }

        // Only the first auto-click task of a batch triggers a click; the batch handlers clear the
        // flag.
        if (!m_hasSendClickEvt && taskInfo.AutoClick == 1)
        {
            m_hasSendClickEvt = true;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ClickTaskItem, taskInfo.ID);
        }

        if (taskInfo.type == 11 || taskInfo.type == 12)
        {
            m_needUpdateWeekLoopTask = true;
        }
    }

    /// <summary>
    /// Applies a server push of finished task IDs. Each ID is marked finished (and created if
    /// unknown), queued for NPC hand-in when it has a commit NPC, reported, and passed to
    /// OnFinishedTask. Afterwards the IDs that have table entries are appended to m_data.finished,
    /// and UniqueTask removes duplicates and IDs not in the map. The task window, main slots and
    /// sort order are then refreshed.
    /// </summary>
    private void TaskComplete(SCPackage msg)
    {
        if (m_data == null || msg.body == null || msg.body.taskFinish == null)
            return;

        m_hasSendClickEvt = false;
        bool canShowTip = false;

        int id;
        TaskStatus taskStatus;
        for (int i = 0, imax = msg.body.taskFinish.ids.Count; i < imax; i++)
        {
            id = msg.body.taskFinish.ids[i];
            if (m_canAcceptMaps.ContainsKey(id))
            {
                m_canAcceptMaps.Remove(id);
            }
            Task taskInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(id) as Task;
            if (m_tasksMap.TryGetValue(id, out taskStatus))
            {
                taskStatus.SetFinished();
            }
            else
            {
                // An unknown ID arrives already finished, with progress 0.
                taskStatus = new TaskStatus(id, true, 0, -1);
                if (taskStatus.m_task == null)
                    continue;
                m_tasksMap.Add(id, taskStatus);
            }
            if (taskStatus.m_task.commitNpc > 0 && !m_needCommitTasks.ContainsKey(id))
            {
                m_needCommitTasks.Add(id, taskStatus.m_task);
            }
            EventSys.Instance.AddEventNow(EEventType.DataEyeTaskComplete, taskStatus.m_task);

            OnFinishedTask(taskStatus);

            if (!canShowTip)
            {
                canShowTip = ShowTaskProgressTips(taskStatus);
            }

        }

        // The append has to run before UniqueTask, which then drops repeats and IDs whose
        // TaskStatus was skipped above.
        for (int i = 0; i < msg.body.taskFinish.ids.Count; i++)
        {
            int id1 = msg.body.taskFinish.ids[i];
            Task taskInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(id1) as Task;
            //TMD 不存在的任务ID
            if (taskInfo != null)
            {
                m_data.finished.Add(id1);
            }
        }
        UniqueTask();

        CheckRefreshTaskWindow();

        UpdateMainWinTask(false);
        SortTask();
        EventSys.Instance.AddEvent(EEventType.CGG_UPDATE_LAST_MAINLINE);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);

        m_hasSendClickEvt = false;
    }

    /// <summary>
    /// Reacts to a task reaching the finished state, from TaskComplete or from OnPlayerLevelUp. By
    /// completeType: collection tasks release scene objects, kill and mineral tasks stop border
    /// auto-fight and walk to the commit NPC, and escort tasks show an outcome tip. Any task with a
    /// commit NPC marks that NPC's label as finished, level permitting.
    /// </summary>
    private void OnFinishedTask(TaskStatus task)
    {
        Task taskInfo = task.m_task;

        if (taskInfo.completeType == 80)
        {
            // Quality of the task item this collection task carries. A quality of 0 or less, or of
            // SET_TASK_QUALITY.H or more, clears SceneManager.SelfNavData.
            int quality = GetCurTaskItemQuality(taskInfo.param_1);
            if (quality <= 0 || quality >= (int)SET_TASK_QUALITY.H)
                SceneManager.Instance.SelfNavData = null;

            SceneManager.Instance.UnactiveCollectionByTaskFinish(taskInfo.ID);
            if (taskInfo.type == 4 && taskInfo.commitNpc > 0)
            {
                EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, taskInfo.commitNpc);
            }
        }
        else if (taskInfo.completeType == 82)
        {
            // Only the monster currently being hunted triggers the stop-and-return, and only while
            // border auto-fight is enabled.
            if (taskInfo.param_1 == m_curKillRTMonsterId && taskInfo.commitNpc > 0 && TargetSelectSys.EnableAutoFightInCountryBorder)
            {
                EventSys.Instance.AddEvent(EEventType.CountryBoardAutoFight, false);
                // After the auto-fight stop event, the move waits in DelayGotoNPC until the player
                // is idle.
                StartCoroutine(DelayGotoNPC(taskInfo.commitNpc));
            }
        }
        else if (taskInfo.completeType == 83)
        {
            if (task.m_task.param_1 == (int)TargetSelectSys.TaskMineralQuality.Huangjin)
            {
                RealTimeMonsterSys.Instance.UnactiveRTMineralByTaskFinish(taskInfo.ID);
            }
            else if (taskInfo.commitNpc > 0 && TargetSelectSys.EnableAutoFightInCountryBorder)
            {
                EventSys.Instance.AddEvent(EEventType.CountryBoardAutoFight, false);
                StartCoroutine(DelayGotoNPC(taskInfo.commitNpc));
            }
        }
        else if (taskInfo.completeType == 62)
        {
            TaskNPCSys.Instance.m_sendedReq = -1;
            if (CAccMgr.Instance.Level >= taskInfo.maplevel)
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, taskInfo.npcID, TaskStateType.TST_Accepted);
            else
                m_highLevelTasks.Add(taskInfo.ID);
        }
        else if (taskInfo.completeType == 85)
        {
            if (taskInfo.npcID > 0)
            {
                if (CAccMgr.Instance.Level >= taskInfo.maplevel)
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, taskInfo.npcID, TaskStateType.TST_Accepted);
                else
                    m_highLevelTasks.Add(taskInfo.ID);
            }

            if (!m_hasSendClickEvt && taskInfo.AutoClick == 1)
            {
                m_hasSendClickEvt = true;
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ClickTaskItem, taskInfo.ID);
            }
        }
        else if (taskInfo.completeType == 88)
        {
            tortador.SCEscortUserInfo escortInfo = CountryYaBiaoSys.Instance.m_data;
            string tips;
            // Escort hp at or below zero selects text 2000005. Anything else, including having no
            // escort data, selects 2000004.
            if (escortInfo != null && escortInfo.hp <= 0)
                tips = TextData.GetText(2000005);
            else
                tips = TextData.GetText(2000004);
            WindowRoot.ShowTips(tips);
            CChatSys.Instance.AddChatSystemChannelInfo(tips);
            if (CountryYaBiaoSys.Instance.LastCardId > 0)
            {
                EventSys.Instance.AddEventNow(EEventType.RemoveRTBusinessCar, CountryYaBiaoSys.Instance.LastCardId);
            }
        }

        if (taskInfo.commitNpc > 0)
        {
            if (CAccMgr.Instance.Level >= taskInfo.maplevel)
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, taskInfo.commitNpc, TaskStateType.TST_Finished);
            else
                m_highLevelTasks.Add(taskInfo.ID);
        }

        if (taskInfo.type == 11 || taskInfo.type == 12)
        {
            m_needUpdateWeekLoopTask = true;
        }
    }

    /// <summary>
    /// Polls the local player's state every half second until it is idle, giving up after 19 waits
    /// (9.5 seconds), then sends the move event regardless. With no player object it moves at once.
    /// Trace: n starts at 1 and each pass checks n &gt;= 20 before incrementing, so the passes with
    /// n = 1 to 19 wait and the 20th breaks.
    /// </summary>
    IEnumerator DelayGotoNPC(int npicId)
    {
        if (SceneManager.Instance.player != null)
        {
            CPlayer _self = SceneManager.Instance.player.m_player;
            if (_self != null)
            {
                int n = 1;
                while (_self.CreatureState != Creature.CreatureGameState.CGS_Idle)
                {
                    if (n++ >= 20)
                        break;
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }
        EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, npicId);
    }

    /// <summary>
    /// Drops a committed task locally. It removes the ID from the finished list and the hand-in
    /// map, and removes it from m_tasksMap with the OnCommitTask cleanup when the task is finished
    /// or forceDel is set (== binds before |). It then raises the task window and red-point
    /// refreshes and rebuilds the main slots.
    /// </summary>
    public void ReceiveAward(int id, bool forceDel = false)
    {
        m_data.finished.Remove(id);
        m_needCommitTasks.Remove(id);
        TaskStatus task;
        if (m_tasksMap.TryGetValue(id, out task) && task.m_state == TaskStateType.TST_Finished | forceDel)
        {
            m_tasksMap.Remove(id);
            OnCommitTask(task);
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshTaskWindow);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
        UpdateMainWinTask();
    }

    /// <summary>
    /// Undoes a task's side effects after commit: the time-limited lists, collection objects and
    /// task item quality, escort data, and the commit NPC label. A committed type 11 task clears
    /// m_weekLoopMainTaksId. If the week-loop total task is accepted, the next hoop task is
    /// requested at once; otherwise the week-loop update waits for the next UpdateMainWinTask.
    /// </summary>
    private void OnCommitTask(TaskStatus task)
    {
        Task taskInfo = task.m_task;
        int m_item = -1;
        int m_quality = -1;

        // Both outputs start at -1; a quality still at -1 afterwards means there is no quality to
        // report.
        TaskNPCSys.Instance.GetTaskItemAndQuality(taskInfo, out m_item, out m_quality);
        if (m_quality != -1)
        {
            DataEyeSys.Instance.onEventTaskQuality(taskInfo.taskName, m_quality);
        }


        switch (taskInfo.completeType)
        {
            case 18:
                m_finishedTimeLimitTasks.Remove(task);
                m_acceptedTimeLimitTasks.Remove(task);
                break;
            case 80:
                SceneManager.Instance.ActiveCollectionByTask(taskInfo.ID, false);
                // The collection's task item quality drops to 0, and SaveTaskItem also notifies
                // the scene.
                SaveTaskItem(taskInfo.param_1, 0);
                break;
            case 88:
                CountryYaBiaoSys.Instance.ResetSelfData();
                break;
        }

        if (taskInfo.commitNpc > 0)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, task.m_task.commitNpc, TaskStateType.TST_Unknow);
        }
        if (taskInfo.type == 11)
        {
            m_weekLoopMainTaksId = -1;
            if (weekLoopTotal.m_state == TaskStateType.TST_Accepted)
            {
                SendGenWeekLoopTaskReq(() =>
                {
                    EventSys.Instance.AddEvent(EEventType.UpdateWeekLoopTask);
                });
            }
            else
            {
                m_needUpdateWeekLoopTask = true;
            }
        }
        else if (taskInfo.type == 12)
        {
            m_needUpdateWeekLoopTask = true;
        }

        YYBTLogSys.Report2(taskInfo.ID.ToString(), taskInfo.taskName);
    }

    /// <summary>
    /// The same cleanup as OnCommitTask for a task that was put down, without the quality analytics
    /// and the log report.
    /// </summary>
    private void OnDeleteTask(TaskStatus task)
    {
        Task taskInfo = task.m_task;

        switch (taskInfo.completeType)
        {
            case 18:
                m_finishedTimeLimitTasks.Remove(task);
                m_acceptedTimeLimitTasks.Remove(task);
                break;
            case 80:
                SceneManager.Instance.ActiveCollectionByTask(taskInfo.ID, false);
                SaveTaskItem(taskInfo.param_1, 0);
                break;
            case 88:
                CountryYaBiaoSys.Instance.ResetSelfData();
                break;
        }

        if (taskInfo.commitNpc > 0)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeNPCTaskLabel, task.m_task.commitNpc, TaskStateType.TST_Unknow);
        }

        if (taskInfo.type == 11)
        {
            m_weekLoopMainTaksId = -1;
            if (weekLoopTotal.m_state == TaskStateType.TST_Accepted)
            {
                SendGenWeekLoopTaskReq(() =>
                {
                    EventSys.Instance.AddEvent(EEventType.UpdateWeekLoopTask);
                });
            }
            else
            {
                m_needUpdateWeekLoopTask = true;
            }
        }
        else if (taskInfo.type == 12)
        {
            m_needUpdateWeekLoopTask = true;
        }
    }

    /// <summary>
    /// Replays the hook that matches the current state for each parked task whose maplevel the
    /// player now meets, then drops the entry; IDs no longer in m_tasksMap are dropped too.
    /// RemoveAt(i--) steps back so the element that shifts into slot i is still visited. Tasks
    /// still above the player's level stay parked.
    /// </summary>
    private void OnPlayerLevelUp()
    {
        m_hasSendClickEvt = false;
        TaskStatus task;
        for (int i = 0; i < m_highLevelTasks.Count; i++)
        {
            if (m_tasksMap.TryGetValue(m_highLevelTasks[i], out task))
            {
                if (CAccMgr.Instance.Level >= task.m_task.maplevel)
                {
                    switch (task.m_state)
                    {
                        case TaskStateType.TST_Unaccept:
                            OnGetCanAcceptTask(task);
                            break;
                        case TaskStateType.TST_Accepted:
                            OnGetTask(task);
                            break;
                        case TaskStateType.TST_Finished:
                            OnFinishedTask(task);
                            break;
                    }
                    m_highLevelTasks.RemoveAt(i--);
                }
            }
            else
            {
                m_highLevelTasks.RemoveAt(i--);
            }
        }

        m_hasSendClickEvt = false;
    }

    /// <summary>
    /// 验证是否为限时活动任务
    /// </summary>
    public int CheckTimeLimitTask(Task taskInfo)
    {
        // Returns 1 for ordinary tasks and 4 for completeType 19. For completeType 18 it returns 3
        // inside the window [param_1, param_2) and 2 outside it, with the clock written as
        // hour*100+minute. Example: 14:35 gives 1435, so with param_1 1400 and param_2 1500 the
        // result is 3; at 15:00 it is 2.
        if (taskInfo.completeType == 18)
        {
            System.DateTime date = TimerSys.Instance.GetCurrentDate();
            int t = date.Hour * 100 + date.Minute;
            if (t >= taskInfo.param_1 && t < taskInfo.param_2)
            {
                return 3;
            }
            else
            {
                return 2;
            }
        }
        else if (taskInfo.completeType == 19)
        {
            return 4;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Files a completeType 18 task by its window. Outside the window the task joins
    /// m_acceptedTimeLimitTasks; inside it the task is marked finished, added to m_data.finished if
    /// absent, and joins m_finishedTimeLimitTasks. completeType 90 tasks set the host channel time
    /// instead, and other types do nothing. The Contains checks keep repeated calls from adding
    /// duplicates.
    /// </summary>
    private void DealTimeLimitTasks(TaskStatus task)
    {
        Task taskInfo = task.m_task;
        if (taskInfo.completeType == 18)
        {
            int type = CheckTimeLimitTask(taskInfo);
            if (type == 2)
            {
                if (!m_acceptedTimeLimitTasks.Contains(task))
                {
                    m_acceptedTimeLimitTasks.Add(task);
                }
            }
            else if (type == 3)
            {
                task.SetFinished();
                if (m_data != null && (m_data.finished != null) && (!m_data.finished.Contains(taskInfo.ID)))
                {
                    m_data.finished.Add(taskInfo.ID);
                }
                if (!m_finishedTimeLimitTasks.Contains(task))
                {
                    m_finishedTimeLimitTasks.Add(task);
                }
            }
        }
        else if (taskInfo.completeType == 90)
        {
            RTVoiceChatSys.HostChannelTime = task.m_progress * 30;
        }
    }

    /// <summary>
    /// Moves id to the front of the finished list. Every other pair compares equal, so only id's
    /// position is decided.
    /// </summary>
    public void SetTaskFirst(int id)
    {
        m_data.finished.Sort((x, y) =>
        {
            if (x == id)
                return -1;
            else if (y == id)
                return 1;
            else
                return 0;
        });
        CheckRefreshTaskWindow();
    }

    /// <summary>
    /// Orders m_tasksMap finished-first, then by ascending priority (3 before 7, since 3 - 7 &lt;
    /// 0). It orders m_data.finished by priority, with IDs that lack a table entry last. Both
    /// comparers set m_isDailyTaskUnlocked when they meet a type 2 task. Ends in UpdateMainWinTask,
    /// which relies on this order to pick the first task of each line.
    /// </summary>
    private void SortTask()
    {
        m_tasksMap.SortByValue((ltask, rtask) =>
        {
            if (ltask.m_state == TaskStateType.TST_Finished && rtask.m_state != TaskStateType.TST_Finished)
            {
                return -1;
            }
            else if (ltask.m_state != TaskStateType.TST_Finished && rtask.m_state == TaskStateType.TST_Finished)
            {
                return 1;
            }
            else
            {
                if (ltask.m_task.type == 2 || rtask.m_task.type == 2)
                {
                    m_isDailyTaskUnlocked = true;
                }
                return ltask.m_task.priority - rtask.m_task.priority;
            }
        });

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        m_data.finished.Sort((x, y) =>
        {
            Task x1 = resSys.GetEntry<ResTaskList>(x) as Task;
            Task y1 = resSys.GetEntry<ResTaskList>(y) as Task;
            if (x1 == null)
            {
                return 1;
            }
            else if (y1 == null)
            {
                return -1;
            }
            else
            {
                if (x1.type == 2 || y1.type == 2)
                {
                    m_isDailyTaskUnlocked = true;
                }
                return x1.priority - y1.priority;
            }
        });

        UpdateMainWinTask();
    }

    public TaskStatus GetMainLine()
    {
        return mainLine;
    }

    public TaskStatus GetLoopLine()
    {
        return loopLine;
    }

    public TaskStatus GetLoopMain()
    {
        return loopMain;
    }

    public TaskStatus GetGuildCollectLine()
    {
        return guildCollectLine;
    }

    public TaskStatus GetWeekLoopTotal()
    {
        return weekLoopTotal;
    }

    public TaskStatus GetWeekLoopMain()
    {
        return weekLoopMain;
    }

    public TaskStatus GetWeekLoopLine()
    {
        return weekLoopLine;
    }

    public int GetCurVipTask()
    {
        return curVipTask;
    }

    /// <summary>
    /// NPC IDs above 100 are offset by the player's country: npcID 200 in country 3 moves to 203.
    /// </summary>
    public void GoToNPC(Task task)
    {
        if (task.npcID > 100)
        {
            EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, task.npcID + CCountrySys.Instance.m_countryInfo.m_country);
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, task.npcID);
        }
    }

    /// <summary>
    /// The task is kept in waitTask, and WaitGoToNPC reads it 0.8 seconds later.
    /// </summary>
    public void StartWaitGoToNPC(Task _waitTask)
    {
        waitTask = _waitTask;
        StartCoroutine(WaitGoToNPC());
    }

    IEnumerator WaitGoToNPC()
    {
        yield return new WaitForSeconds(0.8f);
        GoToNPC(waitTask);
    }

    /// <summary>
    /// A finished task opens the task window. Any other state sets openFightLevelWindow and
    /// simulates a click on the task's building ID.
    /// </summary>
    public void GoToSys(Task task)
    {
        if (CheckIDComplete(task.ID))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_ui_window);
        }
        else
        {
            openFightLevelWindow = true;
            EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, SceneObjectType.Building, System.Convert.ToInt64(task.buID));
        }
    }

    public void TalkToNPC(Task task)
    {
        CPlotSys.Instance.InitNPCTalkPlot(task.param_1);
    }

    public TaskStatus GetDailyLine()
    {
        return dailyLine;
    }

    /// <summary>
    /// Returns the live map entry rather than a copy, or null.
    /// </summary>
    public TaskStatus GetTask(int id)
    {
        if (m_tasksMap.ContainsKey(id))
        {
            return m_tasksMap[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Rebuilds the snapshot slots, VIP task, arrow task and collection sets from m_tasksMap in its
    /// sorted order. Each slot takes the first task of its type; type 9 takes the lowest ID
    /// instead. Type 11 takes every task in the accepted state or later, or with the chosen
    /// week-loop ID, so the last match wins. The chain is exclusive, so a task that fills a line
    /// slot is never considered as a VIP task. needRefresh controls the main window event, and any
    /// pending week-loop update fires here.
    /// </summary>
    private void UpdateMainWinTask(bool needRefresh = true)
    {
        mainLine.Clear();
        loopLine.Clear();
        loopMain.Clear();
        guildCollectLine.Clear();
        weekLoopLine.Clear();
        weekLoopMain.Clear();
        weekLoopTotal.Clear();
        m_acceptCollectionSet.Clear();
        m_finishCollectionSet.Clear();
        // VIP level 3 gives 11009. Any held task with an ID in [11007, 11009) lowers it, so
        // holding 11007 leaves curVipTask at 11007.
        curVipTask = (VipSys.Instance == null ? 0 : VipSys.Instance.GetVipLv()) + 11006;
        m_arrowTask = -1;
        int minArrowTaskPriority = int.MaxValue;
        int playerLevel = CAccMgr.Instance.Level;
        for (int i = 0; i < m_tasksMap.Count; i++)
        {
            TaskStatus tmpTask = m_tasksMap.GetValue(i);
            if (tmpTask.m_task.type == 4 && mainLine.m_state == TaskStateType.TST_Unknow)
            {
                mainLine.clone(tmpTask);
            }
            else if (tmpTask.m_task.type == 6 && loopMain.m_state == TaskStateType.TST_Unknow)
            {
                loopMain.clone(tmpTask);
            }
            else if (tmpTask.m_task.type == 7 && loopLine.m_state == TaskStateType.TST_Unknow)
            {
                loopLine.clone(tmpTask);
            }
            else if (tmpTask.m_task.type == 10 && weekLoopTotal.m_state == TaskStateType.TST_Unknow)
            {
                weekLoopTotal.clone(tmpTask);
            }
            else if (tmpTask.m_task.type == 11 && (tmpTask.m_state >= TaskStateType.TST_Accepted || m_weekLoopMainTaksId == tmpTask.m_task.ID))
            {
                weekLoopMain.clone(tmpTask);
            }
            else if (tmpTask.m_task.type == 12 && weekLoopLine.m_state == TaskStateType.TST_Unknow)
            {
                weekLoopLine.clone(tmpTask);
            }
            else if (tmpTask.m_task.ID < curVipTask && tmpTask.m_task.ID >= 11007)
            {
                curVipTask = tmpTask.m_task.ID;
            }
            else if (tmpTask.m_task.type == 9)
            {
                if (guildCollectLine.m_state == TaskStateType.TST_Unknow || guildCollectLine.m_task.ID > tmpTask.m_task.ID)
                {
                    guildCollectLine.clone(tmpTask);
                }
            }
            // An arrow candidate needs Finger set, its map level reached, and a lower priority
            // value than the best so far. fingerOnce 1 limits it to the level at which the task
            // appears.
            if (tmpTask.m_task.Finger == 1 && playerLevel >= tmpTask.m_task.maplevel && minArrowTaskPriority > tmpTask.m_task.priority)
            {
                if (tmpTask.m_task.fingerOnce != 1 || tmpTask.m_task.appearLevel == playerLevel)
                {
                    minArrowTaskPriority = tmpTask.m_task.priority;
                    m_arrowTask = tmpTask.m_task.ID;
                }
            }

            if (tmpTask.m_task.completeType == 80)
            {
                if (tmpTask.m_state == TaskStateType.TST_Accepted)
                {
                    m_acceptCollectionSet.Add(tmpTask.m_task.param_2);
                }
                else if (tmpTask.m_state == TaskStateType.TST_Finished)
                {
                    m_finishCollectionSet.Add(tmpTask.m_task.param_2);
                }
            }
        }
        if (needRefresh)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask);
        }
        if (m_needUpdateWeekLoopTask)
        {
            m_needUpdateWeekLoopTask = false;
            EventSys.Instance.AddEvent(EEventType.UpdateWeekLoopTask);
        }
    }

    /// <summary>
    /// True unless the build is pre-publish and GetTaskState puts the task in category 3.
    /// </summary>
    private bool CheckIsInvalid(Task item)
    {
        return !Version.Instance.CheckIsPrePublish() || GetTaskState(item.ID) != 3;
    }

    /// <summary>
    /// Signals only while the task window is open.
    /// </summary>
    private void CheckRefreshTaskWindow()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.task_ui_window))
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshTaskWindow);
        }
    }

    /// <summary>
    /// Game time of the last UpdateData poll from SysUpdate.
    /// </summary>
    float m_lastUpdateTime = 0;
    /// <summary>
    /// Polls time-limited tasks at most once every 5 seconds of game time, and only while the task
    /// window is closed.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        if (GameRoot.m_gameTime - m_lastUpdateTime >= 5.0f)
        {
            m_lastUpdateTime = GameRoot.m_gameTime;
            if (TortaDorWindowMgr.Instance != null &&
                !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.task_ui_window))
            {
                UpdateData();
            }
        }

    }

    /// <summary>
    /// Moves time-limited tasks between lists as their windows open or close, and returns true when
    /// anything moved. Finished tasks whose window has closed leave m_tasksMap and the finished
    /// list entirely. Accepted tasks are examined only on passes with no finished time-limited task
    /// pending, and are marked finished when their window opens. Each removal steps the index back
    /// with i-- so the next element is not skipped.
    /// </summary>
    public bool UpdateData()
    {
        bool arrangeFlag = false;
        TaskStatus task;
        if (m_finishedTimeLimitTasks.Count > 0)
        {
            for (int i = 0; i < m_finishedTimeLimitTasks.Count; i++)
            {
                task = m_finishedTimeLimitTasks[i];
                if (CheckTimeLimitTask(task.m_task) != 3)
                {
                    m_tasksMap.Remove(task.m_task.ID);
                    m_data.finished.Remove(task.m_task.ID);
                    m_finishedTimeLimitTasks.RemoveAt(i);
                    i--;
                    arrangeFlag = true;
                }
            }
        }
        else if (m_acceptedTimeLimitTasks.Count > 0)
        {
            for (int i = 0; i < m_acceptedTimeLimitTasks.Count; i++)
            {
                task = m_acceptedTimeLimitTasks[i];
                if (CheckTimeLimitTask(task.m_task) == 3)
                {
                    task.SetFinished();
                    if (!m_data.finished.Contains(task.m_task.ID))
                    {
                        m_data.finished.Add(task.m_task.ID);
                    }
                    if (!m_finishedTimeLimitTasks.Contains(task))
                    {
                        m_finishedTimeLimitTasks.Add(task);
                    }
                    m_acceptedTimeLimitTasks.RemoveAt(i);
                    i--;
                    arrangeFlag = true;
                    m_isDailyTaskUnlocked = true;
                }
            }
        }
        if (arrangeFlag)
        {
            // Only the red-point refresh is sent; the slots and sort order are not rebuilt here.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshMainUIRedPoint);
        }
        return arrangeFlag;
    }

    public SCTaskInfoRsp GetData()
    {
        return m_data;
    }

    public TortaDorDictionary<int, TaskStatus> GetTasks()
    {
        return m_tasksMap;
    }

    /// <summary>
    /// True when any finished task has completeType 62, 17 or 64; IDs without a table entry are
    /// ignored.
    /// </summary>
    public bool HasPopTaskWindow()
    {
        if (m_data == null || m_data.finished == null)
            return false;

        for (int i = 0; i < m_data.finished.Count; ++i)
        {
            Task resData = ResourceSys.Instance.GetEntry<ResTaskList>(m_data.finished[i]) as Task;
            if (resData != null)
            {
                if (resData.completeType == 62 || resData.completeType == 17 || resData.completeType == 64)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True only when HasTask reports Finished, so a task above the player's level or outside its
    /// time window counts as not complete.
    /// </summary>
    public bool CheckIDComplete(int id)
    {
        if (HasTask(id) == TaskStateType.TST_Finished)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when HasTask reports Accepted, under the same level and time-window rules.
    /// </summary>
    public bool CheckIDFinished(int id)
    {
        if (HasTask(id) == TaskStateType.TST_Accepted)
        {
            return true;
        }
        return false;
    }
    //兼容Lua
    public bool AcceptTaskContainsID(int id)
    {
        return CheckIDFinished(id);
    }

    /// <summary>
    /// Loads a full task snapshot from the server and rebuilds every map from it; the push handlers
    /// do nothing until this has stored m_data. The order is: the week-loop main ID from the type
    /// 92 hoop entry, the activity thresholds, SetTasksData, and the task item qualities, then
    /// UniqueTask and SortTask on the rebuilt map. Act task IDs are scanned from the table only
    /// while m_actTaskIDs is empty.
    /// </summary>
    public void InitTask(SCPackage msg)
    {
        if (msg.body == null || msg.body.taskInfo == null)
            return;
        m_data = msg.body.taskInfo;
        for (int i = 0, imax = m_data.currhoopTaskInfo.Count; i < imax; ++i)
        {
            if (m_data.currhoopTaskInfo[i].type == 92)
            {
                m_weekLoopMainTaksId = m_data.currhoopTaskInfo[i].id;
            }
        }
        // SetActValueList appends to m_actValueList; only Reset empties it.
        SetActValueList();
        SetTasksData(msg.body.taskInfo);
        // The snapshot's qualities replace any earlier item state.
        m_taskItemMaps.Clear();
        m_taskItemMaps[(int)SET_TASK_TYPE.INTELLIGENCE] = m_data.intelligence_qua;
        m_taskItemMaps[(int)SET_TASK_TYPE.LETTER] = m_data.letter_qua;
        m_taskItemMaps[(int)SET_TASK_TYPE.STEAL_BOOK] = m_data.steal_book_qua;
        UniqueTask();
        SortTask();

        if (m_actTaskIDs.Count <= 0)
            GetActTaskIDs();
    }

    /// <summary>
    /// Builds m_tasksMap from the finished, accepted and can-accept lists, in that order. An ID
    /// already added is skipped, so finished beats accepted, which beats can-accept. Every entry
    /// passes the same gates: a table entry must exist, and completeType 90 needs usable voice chat
    /// without screen host. Tasks above the player's level are parked and acceptItem is registered.
    /// Star levels are applied last.
    /// </summary>
    private void SetTasksData(SCTaskInfoRsp data)
    {
        m_tasksMap.Clear();
        m_needCommitTasks.Clear();
        m_canAcceptMaps.Clear();
        m_acceptItemMaps.Clear();
        int id;
        TaskStatus taskStatus;
        for (int i = 0; i < data.finished.Count; i++)
        {
            id = data.finished[i];
            if (!m_tasksMap.ContainsKey(id))
            {
                taskStatus = new TaskStatus(id, true, 0, -1);
                if (taskStatus.m_task != null)
                {
                    if (taskStatus.m_task.completeType != 90 || (RTVoiceChatSys.Instance.CanUseVoiceChat() && !RTVoiceChatSys.ScreenHost))
                    {
                        m_tasksMap.Add(id, taskStatus);
                        if (taskStatus.m_task.commitNpc > 0 && !m_needCommitTasks.ContainsKey(id))
                        {
                            m_needCommitTasks.Add(id, taskStatus.m_task);
                        }
                        // A completed time-limited task is filed by its current window, which puts
                        // it in the accepted list when the window is closed.
                        DealTimeLimitTasks(taskStatus);
                        if (CAccMgr.Instance.Level < taskStatus.m_task.maplevel)
                            m_highLevelTasks.Add(id);
                        if (taskStatus.m_task.acceptItem > 0)
                        {
                            if (!m_acceptItemMaps.ContainsKey(taskStatus.m_task.acceptItem))
                            {
                                m_acceptItemMaps.Add(taskStatus.m_task.acceptItem, taskStatus.m_task);
                            }
                            else
                            {
                                m_acceptItemMaps[taskStatus.m_task.acceptItem] = taskStatus.m_task;
                            }
                        }
                    }
                }
            }
        }

        TaskStat change;
        for (int i = 0; i < data.accepted.Count; i++)
        {
            change = data.accepted[i];
            if (!m_tasksMap.ContainsKey(change.id))
            {
                // Accepted tasks carry their server progress and are not put in m_canAcceptMaps.
                taskStatus = new TaskStatus(change.id, false, change.progress, -1);
                if (taskStatus.m_task != null)
                {
                    if (taskStatus.m_task.completeType != 90 || (RTVoiceChatSys.Instance.CanUseVoiceChat() && !RTVoiceChatSys.ScreenHost))
                    {
                        m_tasksMap.Add(change.id, taskStatus);
                        DealTimeLimitTasks(taskStatus);
                        if (CAccMgr.Instance.Level < taskStatus.m_task.maplevel)
                            m_highLevelTasks.Add(change.id);
                        if (taskStatus.m_task.acceptItem > 0)
                        {
                            if (!m_acceptItemMaps.ContainsKey(taskStatus.m_task.acceptItem))
                            {
                                m_acceptItemMaps.Add(taskStatus.m_task.acceptItem, taskStatus.m_task);
                            }
                            else
                            {
                                m_acceptItemMaps[taskStatus.m_task.acceptItem] = taskStatus.m_task;
                            }
                        }
                    }
                }
            }
        }

        for (int i = 0; i < data.canAccept.Count; i++)
        {
            id = data.canAccept[i];
            if (!m_tasksMap.ContainsKey(id))
            {
                // Progress -1 marks the can-accept state, matching the negative progress that
                // TaskChange treats as can-accept.
                taskStatus = new TaskStatus(id, false, -1, -1);
                if (taskStatus.m_task != null)
                {
                    if (taskStatus.m_task.completeType != 90 || (RTVoiceChatSys.Instance.CanUseVoiceChat() && !RTVoiceChatSys.ScreenHost))
                    {
                        m_tasksMap.Add(id, taskStatus);
                        if (!m_canAcceptMaps.ContainsKey(id))
                        {
                            m_canAcceptMaps.Add(id, taskStatus.m_task);
                        }
                        if (CAccMgr.Instance.Level < taskStatus.m_task.maplevel)
                            m_highLevelTasks.Add(id);
                        if (taskStatus.m_task.acceptItem > 0)
                        {
                            if (!m_acceptItemMaps.ContainsKey(taskStatus.m_task.acceptItem))
                            {
                                m_acceptItemMaps.Add(taskStatus.m_task.acceptItem, taskStatus.m_task);
                            }
                            else
                            {
                                m_acceptItemMaps[taskStatus.m_task.acceptItem] = taskStatus.m_task;
                            }
                        }
                    }
                }
            }
        }

        // Stars apply only to tasks that made it into the map.
        for (int i = 0, imax = data.taskStar.Count; i < imax; i++)
        {
            if (m_tasksMap.TryGetValue(data.taskStar[i].id, out taskStatus))
            {
                taskStatus.m_star = data.taskStar[i].task_star;
            }
        }

        EventSys.Instance.AddEvent(EEventType.Dradera_Msg_UpdateAllTaskLabel);
    }

    /// <summary>
    /// Double-typed entry point; the ID is truncated to int.
    /// </summary>
    public void SendTaskAcceptReq2(double id, Action cb)
    {
        SendTaskAcceptReq((int)id, cb);
    }
    /// <summary>
    /// Asks the server to accept a task. On success it runs cb first. It then reloads the full
    /// snapshot through InitTask if the local task is missing, or is not accepted and not
    /// completeType 85. The NPC window closes whatever the result.
    /// </summary>
    public void SendTaskAcceptReq(int id, Action cb = null)
    {
        CSPackageBody request = new CSPackageBody();
        request.taskAccept = new CSTaskAcceptReq();
        request.taskAccept.id = id;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_ACCEPT, request, msg =>
        {
            if (msg.head.errno == CS_ERRNO.COMMON_SUCCESS)
            {
                if (cb != null)
                    cb();
                TaskStatus taskStatus = GetTask(id);
                if (taskStatus == null || (taskStatus.m_state != TaskStateType.TST_Accepted && taskStatus.m_task.completeType != 85))//85NDAY711
                {
                    CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_INFO, null, _msg =>
                    {
                        Instance.InitTask(_msg);
                    });
                }
                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteTask))
                {
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteTask, new string[] { id.ToString() });
                }
                EventSys.Instance.AddEvent(EEventType.Dradera_Msg_ShowTaskFx, true);
            }
            TaskNPCSys.Instance.CloseTaskNPCWindow();
        });
    }

    /// <summary>
    /// A reply without data keeps the previous FinishTimes and creates an empty one only if none
    /// exists.
    /// </summary>
    public void SendTaskFinishTimesReq(Action cb)
    {
        CSPackageBody request = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_TODAY_FIN_TIMES, request, msg =>
        {
            if (msg.body.todayTaskFinishedTimes == null)
                ResetTaskFinishTimes();
            else
                FinishTimes = msg.body.todayTaskFinishedTimes;
            if (cb != null)
                cb();
        });
    }

    /// <summary>
    /// Commits a task. The TaskStatus is read before ReceiveAward removes it, so ac receives the
    /// entry as it was. Errors go to HandleError, and m_hasWaitCall is cleared before sending.
    /// </summary>
    public void SendReceiveReward(int id, Action<TaskStatus> ac = null)
    {
        CSPackageBody request = new CSPackageBody();
        request.taskCommit = new CSTaskCommitReq();
        request.taskCommit.id = id;

        WindowRoot.m_hasWaitCall = false;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, request, msg =>
        {
            TaskStatus tempTask = Instance.GetTask(id);
            ReceiveAward(id);
            if (ac != null)
            {
                ac(tempTask);
            }
        }, true, HandleError);
    }

    /// <summary>
    /// On the not-finished error the full snapshot is requested and reloaded through InitTask;
    /// other errors are ignored here.
    /// </summary>
    public void HandleError(SCPackage msg)
    {
        switch (msg.head.errno)
        {
            case CS_ERRNO.ERRNO_TASK_NO_FINISH:
                CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_INFO, null, _msg =>
                {
                    Instance.InitTask(_msg);
                });
                break;
        }
    }

    public void SendHostTaskUpdateReq()
    {
        CSPackageBody request = new CSPackageBody();

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_UPLOAD, request, msg =>
        {

        });
    }

    /// <summary>
    /// Opens the one-key finish window for a table task and sets the callback that runs afterwards.
    /// For type 6 the callback commits every held type 6 and 7 task locally. For type 11 it drops
    /// type 11 tasks in the accepted state or later and all type 12 tasks, sends a commit for
    /// taskId, and refreshes again on reply. For other types it force-removes taskId.
    /// </summary>
    public void OneKeyFinishTask(int taskId)
    {
        Task curtask = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(taskId) as Task;
        if (curtask == null)
        {
            return;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.onekey_ui_window);
        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.onekey_ui_window);
        if (NullUtil.IsNull(window))
        {
            return;
        }
        HandleOneKeyFinishWindow _window = window as HandleOneKeyFinishWindow;

        _window.SetupWindow(curtask);

        switch (curtask.type)
        {
            case 6:
                _window.m_afterCallback = () =>
                {
                    TaskStatus task;
                    // After each removal the loop steps i and imax back, so the next pass reads
                    // the index the removed entry held.
                    for (int i = 0, imax = m_tasksMap.Count; i < imax; i++)
                    {
                        task = m_tasksMap.GetValue(i);
                        if (task.m_task.type == 6 || task.m_task.type == 7)
                        {
                            m_data.finished.Remove(task.m_task.ID);
                            m_needCommitTasks.Remove(task.m_task.ID);
                            m_tasksMap.Remove(task.m_task.ID);
                            OnCommitTask(task);
                            i--;
                            imax--;
                        }
                    }
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshTaskWindow);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
                    UpdateMainWinTask();
                };
                break;
            case 11:
                _window.m_afterCallback = () =>
                {
                    TaskStatus task;
                    for (int i = 0, imax = m_tasksMap.Count; i < imax; i++)
                    {
                        task = m_tasksMap.GetValue(i);
                        if ((task.m_task.type == 11 && task.m_state >= TaskStateType.TST_Accepted) || task.m_task.type == 12)
                        {
                            m_data.finished.Remove(task.m_task.ID);
                            m_needCommitTasks.Remove(task.m_task.ID);
                            m_tasksMap.Remove(task.m_task.ID);
                            OnCommitTask(task);
                            i--;
                            imax--;
                        }
                    }
                    CSPackageBody request = new CSPackageBody();
                    request.taskCommit = new CSTaskCommitReq();
                    request.taskCommit.id = taskId;

                    WindowRoot.m_hasWaitCall = false;
                    CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, request,
                        msg =>
                        {
                            ReceiveAward(taskId);
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshTaskWindow);
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
                            UpdateMainWinTask();
                        }, null, false);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshTaskWindow);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
                    UpdateMainWinTask();
                };
                break;
            default:
                _window.m_afterCallback = () =>
                {
                    ReceiveAward(taskId, true);
                };
                break;
        }
    }

    /// <summary>
    /// Creates an empty record only when none exists; an existing one is kept.
    /// </summary>
    private void ResetTaskFinishTimes()
    {
        if (FinishTimes == null)
            FinishTimes = new tortador.SCTodayTaskFinishedTimes();
    }

    /// <summary>
    /// Scans the whole task table. Type 2, dtype 1 tasks become the activity tasks, and the last
    /// completeType 19 task seen becomes m_yuekaTaskID.
    /// </summary>
    void GetActTaskIDs()
    {
        Dictionary<object, IExtensible> tasks = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResTaskList>();
        Task taskInfo = null;
        foreach (KeyValuePair<object, IExtensible> pair in tasks)
        {
            taskInfo = pair.Value as Task;
            if (taskInfo.type == 2 && taskInfo.dtype == 1)
            {
                m_actTaskIDs.Add(taskInfo.ID);
            }

            if (taskInfo.completeType == 19)
            {
                m_yuekaTaskID = taskInfo.ID;
            }
        }
    }

    /// <summary>
    /// Claimed tier IDs, from 1 to 5, are listed in m_data.activeAward.
    /// </summary>
    public bool CheckActReceived(int id)
    {
        return m_data.activeAward.Contains(id);
    }

    /// <summary>
    /// Records the claim locally and re-sorts, which also refreshes the main slots.
    /// </summary>
    public void ReceiveActAward(int id)
    {
        m_data.activeAward.Add(id);
        id = 0;
        SortTask();
    }

    /// <summary>
    /// Reads tiers 1 to 5 in order. A missing row is skipped, which shifts later thresholds to
    /// lower indexes.
    /// </summary>
    void SetActValueList()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ActiveReward activeReward;
        for (int i = 1; i <= 5; i++)
        {
            activeReward = resSys.GetEntry<ResActiveRewardList>(i) as ActiveReward;
            if (activeReward != null)
                m_actValueList.Add(activeReward.num);
        }
    }

    /// <summary>
    /// Totals activity from held type 2, dtype 1 tasks as active times progress. For listed
    /// activity tasks not in the map whose appearLevel is reached, it adds active times
    /// completeTimes. It then walks tiers 1 to 5: the first reached tier not yet claimed returns
    /// true, and the first unreached tier returns false. Example: a total of 60, thresholds 20, 40,
    /// 60, 80 and 100, and tiers 1 and 2 claimed: tier 3 is reached and unclaimed, so the result is
    /// true.
    /// </summary>
    bool GetHasActivityEnough()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        int value = 0;
        for (int i = 0; i < m_tasksMap.Count; i++)
        {
            TaskStatus tempTask = m_tasksMap.GetValue(i);
            if (tempTask.m_task.type == 2 && tempTask.m_task.dtype == 1 && tempTask.m_task.active > 0)
            {
                value += tempTask.m_task.active * tempTask.m_progress;
            }
        }
        for (int i = 0; i < m_actTaskIDs.Count; i++)
        {
            if (!m_tasksMap.ContainsKey(m_actTaskIDs[i]))
            {
                Task taskInfo = resSys.GetEntry<ResTaskList>(m_actTaskIDs[i]) as Task;
                if (taskInfo != null && taskInfo.dtype == 1 && CAccMgr.Instance.Level >= taskInfo.appearLevel)
                {
                    value += taskInfo.active * taskInfo.completeTimes;
                }
            }
        }
        for (int i = 1; i <= 5; i++)
        {
            if (value >= m_actValueList[i - 1])
            {
                if (!CheckActReceived(i))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    //活动任务特殊计算
    public int GetTaskState(int type, int dtype)
    {
        // Maps a table type/dtype pair to a window category: 1 for 1/0, 2 for 2/1, and 3 for 2/2,
        // 1/3 or 3/2. Any other pair returns type itself. && binds before ||, so each pair is
        // tested as a unit.
        if (type == 1 && dtype == 0)
        {
            return 1;
        }
        else if (type == 2 && dtype == 1)
        {
            return 2;
        }
        else if (type == 2 && dtype == 2 || (type == 1 && dtype == 3 || type == 3 && dtype == 2))
        {
            return 3;
        }
        else
        {
            return type;
        }
    }

    /// <summary>
    /// The same category for a table ID, or -1 when the table has no entry.
    /// </summary>
    public int GetTaskState(int id)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Task taskInfo = null;
        taskInfo = resSys.GetEntry<ResTaskList>(id) as Task;
        if (taskInfo == null)
        {
            return -1;
        }
        return GetTaskState(taskInfo.type, taskInfo.dtype);
    }

    /// <summary>
    /// True when any finished task matches type and dtype, ignoring completeType 85. For type 2,
    /// dtype 1, an unclaimed activity tier that has been reached also counts. The scan stops with
    /// false at the first finished ID without a table entry.
    /// </summary>
    public bool GetHasTaskCompleteByType(int type, int sub_type)
    {
        if (m_data == null || m_data.finished == null)
        {
            return false;
        }
        if (type == 2 && sub_type == 1 && GetHasActivityEnough())
        {
            return true;
        }
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Task taskInfo = null;
        for (int i = 0; i < m_data.finished.Count; i++)
        {
            taskInfo = resSys.GetEntry<ResTaskList>(m_data.finished[i]) as Task;
            if (taskInfo == null)
            {
                return false;
            }
            //服务器数据似乎存在脏数据， 这里暂时屏蔽
            if (taskInfo.type == type && taskInfo.dtype == sub_type && taskInfo.completeType != 85)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 首充签到领奖
    /// </summary>
    public void ShowSignInResultWindow(int id, int num, int index, int rewardNum)
    {
        // Builds rewardNum identical entries of item id with count num, hands them to the reward
        // window through UITempDataPool, and opens the window.
        List<RewardItem> rewardItemList = new List<RewardItem>();
        string rewardTitle = TextData.GetText(EnumText.ET_SignIn_TodayReward);
        for(int i = 0; i<rewardNum; i++)
        {
            rewardItemList.Add(new RewardItem(id,num,0));
        }
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardTitle, rewardItemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window);
    }
    /// <summary>
    /// 打开礼包窗口
    /// </summary>
    /// <param name="id">活动id</param>
    /// <param name="index">活动档位</param>
    /// <param name="package_id">礼包id</param>
    /// <param name="state">状态，用来判断是否购买过</param>
    public void ShowPackageWindow(int id, int index, int package_id, int state,  double multiple)
    {
        ShowPackageWindow(id, index, package_id, state, multiple, null);
    }

    /// <summary>
    /// Only an item of item type 11 opens the price-bag window. The static fields are set before
    /// InitData, and the window opens with state as its argument.
    /// </summary>
    public void ShowPackageWindow(int id, int index, int package_id, int state, double multiple, System.Action cb)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        ResItem itemParam = resSys.GetEntry<ResItemsList>(package_id) as ResItem;
        if (itemParam != null && itemParam.type == 11)
        {
            HandlePriceBagWindow.m_actID = id;
            HandlePriceBagWindow.m_actIndex = index;
            HandlePriceBagWindow.m_multiple = multiple;
            HandlePriceBagWindow.m_openCB = cb;
            HandlePriceBagWindow.InitData(itemParam, null, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, state);
        }
    }

    /// <summary>
    /// Like the six-argument overload without the multiplier or callback, and the window opens
    /// without the state argument.
    /// </summary>
    public void ShowPackageWindow(int id, int index, int package_id)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        ResItem itemParam = resSys.GetEntry<ResItemsList>(package_id) as ResItem;
        if (itemParam != null && itemParam.type == 11)
        {
            HandlePriceBagWindow.m_actID = id;
            HandlePriceBagWindow.m_actIndex = index;
            HandlePriceBagWindow.InitData(itemParam, null, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window);
        }
    }

    /// <summary>
    /// Looks up the reward row keyed by type and index. If any item has item type 11, the price-bag
    /// window opens for it and the method returns, so items collected before it are not shown.
    /// Otherwise every item goes to the reward window.
    /// </summary>
    public void ShowActiveResultWindow(int id, int type, int index)
    {
        ResOnlineRewardID activeRewardId = new ResOnlineRewardID();
        activeRewardId.id = type;
        activeRewardId.index = index;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResOnlineReward activeReward = resSys.GetEntry<ResOnlineRewardList>(activeRewardId) as ResOnlineReward;
        List<RewardItem> rewardItemList = new List<RewardItem>();
        ResItem itemParam = null;
        for (int i = 0; i < activeReward.item.Count; i++)
        {
            itemParam = resSys.GetEntry<ResItemsList>(activeReward.item[i].id) as ResItem;
            if (itemParam != null && itemParam.type == 11)
            {
                HandlePriceBagWindow.m_actID = id;
                HandlePriceBagWindow.m_actIndex = index;
                HandlePriceBagWindow.InitData(itemParam, null, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window);
                return;
            }
            else
            {
                rewardItemList.Add(new RewardItem(activeReward.item[i].id, activeReward.item[i].num, 0));
            }
        }
        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardItemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window);
    }

    /// <summary>
    /// Expects JSON shaped like {"item":[{"id":1,"num":2}]}; each entry becomes one reward row.
    /// </summary>
    public void ShowResultWindowForLua(string json_str)
    {
        JsonData jd = JsonMapper.ToObject(json_str);
        if (jd == null || jd["item"] == null)
        {
            return;
        }
        List<RewardItem> rewardItemList = new List<RewardItem>();
        jd = jd["item"];
        JsonData item;
        for (int i = 0; i < jd.Count; i++)
        {
            item = jd[i];
            rewardItemList.Add(new RewardItem((int)item["id"], (int)item["num"], 0));
        }
        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardItemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window);
    }

    /// <summary>
    /// Counts are scaled by multiple and truncated: 3 with multiple 1.5 gives 4.
    /// </summary>
    public void ShowResultWindowForLua(int award_item_id, double multiple)
    {
        AwardItem awardItem = ResourceSys.Instance.GetEntry<ResAwarditemList>(award_item_id) as AwardItem;
        if (awardItem == null)
        {
            Debug.LogError("AwardItem.xls don't have data with ID " + award_item_id);
            return;
        }

        List<RewardItem> rewardItemList = new List<RewardItem>();

        for (int i = 0; i < awardItem.item.Count; ++i)
        {
            rewardItemList.Add(new RewardItem(awardItem.item[i].id, (int)(awardItem.item[i].num * multiple), 0));
        }

        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardItemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window);
    }

    public bool GetIfActivityNeedRequest()
    {
        return m_activityNeedRequestForData;
    }

    public void SetActivityNeedRequest(bool flag = true)
    {
        m_activityNeedRequestForData = flag;
    }

    public bool GetIfActivityNeedRefreshWindow()
    {
        return m_activityNeedRefreshWindow;
    }

    public void SetActivityNeedRefreshWindow(bool flag = true)
    {
        m_activityNeedRefreshWindow = flag;
    }

    /// <summary>
    /// Set by Reset, by the 5 AM handler and through SetActivityNeedRequest; read through
    /// GetIfActivityNeedRequest.
    /// </summary>
    private bool m_activityNeedRequestForData = false;
    private bool m_activityNeedRefreshWindow = false;

    /// <summary>
    /// Counts the finished IDs and subtracts those without a table entry, those with completeType
    /// 85, and those whose category is not 1, 3 or 4. True when any remain.
    /// </summary>
    public bool CheckHasNewTask()
    {
        if (m_data != null)
        {
            int count = m_data.finished.Count;
            if (count <= 0)
                return false;
            else
            {
                for (int i = 0; i < m_data.finished.Count; i++)
                {
                    Task taskInfo = ResourceSys.Instance.GetEntry<ResTaskList>(m_data.finished[i]) as Task;
                    if (taskInfo == null || (taskInfo.completeType == 85) || !CheckIsShowInTaskWindow(m_data.finished[i]))
                    {
                        count--;
                    }
                }
                return count > 0;
            }
        }
        return false;
    }

    private bool CheckIsShowInTaskWindow(int id)
    {
        int taskType = GetTaskState(id);
        switch (taskType)
        {
            case 1:
            case 3:
            case 4:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first match in dictionary order whose giver is npcID, whose map level is reached
    /// and whose time window is open.
    /// </summary>
    public Task GetCanAcceptTaskInfoByNPC(int npcID)
    {
        foreach (Task task in m_canAcceptMaps.Values)
        {
            if (task.npcID == npcID && CAccMgr.Instance.Level >= task.maplevel && IsTaskInTime(task))
            {
                return task;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first hand-in task for npcID once its map level is reached; time windows are not
    /// checked.
    /// </summary>
    public Task GetNeedCommitTaskInfoByNPC(int npcID)
    {
        foreach (Task task in m_needCommitTasks.Values)
        {
            if (task.commitNpc == npcID && CAccMgr.Instance.Level >= task.maplevel)
            {
                return task;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the first acceptable task whose pretask is taskId. If the player is below that task's
    /// level, the search stops with null instead of checking the others.
    /// </summary>
    public Task GetNextCanAcceptTaskInfo(int taskId)
    {
        foreach (Task task in m_canAcceptMaps.Values)
        {
            if (task.pretask == taskId )
            {
                if (CAccMgr.Instance.Level >= task.maplevel)
                {
                    return task;
                }
                else
                {
                    return null;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns 0, with task set, when the item unlocks an acceptable task. Returns -1, with task
    /// set to the conflicting one, when any item-unlocked task of the same type and non-zero dtype
    /// has HasTask at 1 or above. Returns -2 with task null when the item maps to nothing, or when
    /// a type 5 task's daily activity for that dtype is not in the accepted state. showTips adds
    /// the matching tip text.
    /// </summary>
    public int GetCanAcceptTaskByItem(int itemId, bool showTips, out Task task)
    {
        if (m_acceptItemMaps.TryGetValue(itemId, out task))
        {
            foreach (Task t in m_acceptItemMaps.Values)
            {
                if (t.type == task.type && task.dtype != 0 && t.dtype == task.dtype && (int)HasTask(t.ID) >= 1)
                {
                    if (showTips)
                        WindowRoot.ShowTips(TextData.GetText(2000085));
                    task = t;
                    return -1;//任务已接取或已经完成，不可使用道具
                }
            }
            if (task.type == 5 && task.dtype > 0 && DailySys.Instance.GetState(task.dtype) != DailyState.DAILY_ACCEPTED)
            {
                if (showTips)
                    WindowRoot.ShowTips(TextData.GetText(2000086));
                task = null;
                return -2;//未到活动时间或非可完成状态
            }
            return 0;
        }
        task = null;
        return -2;//物品包中没有此任务道具
    }

    public Task GetTaskByItem(int itemId)
    {
        Task task;
        if (m_acceptItemMaps.TryGetValue(itemId, out task))
        {
            return task;
        }
        return null;
    }

    /// <summary>
    /// Reports the stored state only when the player meets maplevel and the task's time window is
    /// open; otherwise, and for unknown IDs, it returns TST_Unknow.
    /// </summary>
    public TaskStateType HasTask(int taskId)
    {
        TaskStatus taskStatus;
        if (m_tasksMap.TryGetValue(taskId, out taskStatus))
        {
            if (CAccMgr.Instance.Level < taskStatus.m_task.maplevel || !IsTaskInTime(taskStatus.m_task))
            {
                return TaskStateType.TST_Unknow;
            }
            return taskStatus.m_state;
        }
        return TaskStateType.TST_Unknow;
    }

    /// <summary>
    /// Returns the map entry when it is a type 4 task or no longer unaccepted, the VIP week check
    /// passes and guideType is positive; otherwise null.
    /// </summary>
    public TaskStatus GetNeedShowTask(int id)
    {
        if (m_tasksMap.ContainsKey(id))
        {
            TaskStatus tempTask = m_tasksMap[id];
            if (tempTask.m_task.type == 4 || tempTask.m_state != TaskStateType.TST_Unaccept)
            {
                if (CheckNeedShowTask(id, tempTask.m_task.guideType, tempTask.m_state == TaskStateType.TST_Finished))
                {
                    return tempTask;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// True when the VIP week check passes and guideType is positive.
    /// </summary>
    public bool CheckNeedShowTask(int id, int guideType, bool isFinish)
    {
        if (!HandleTaskWindow.CheckVipWeekTask(id))
        {
            return false;
        }
        if (guideType <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Filters the task window list. It hides unaccepted tasks other than type 4, and unfinished
    /// type 9 tasks while the guild collection is closed or cannot be joined. It also hides tasks
    /// that fail the VIP week check, guideType 0 or less, guideType 2 before finishing,
    /// completeType 87, and completeType 90 without usable voice chat or when this client is the
    /// screen host.
    /// </summary>
    public bool CheckNeedShowTask(Task taskInfo, TaskStateType state)
    {
        if (taskInfo.type != 4 && state == TaskStateType.TST_Unaccept)
        {
            return false;
        }
        if (taskInfo.type == 9 && state != TaskStateType.TST_Finished)
        {
            if (!GuildSys.Instance.IsGuildCollectOpen() || !GuildSys.Instance.CanJoinGuildCollect())
            {
                return false;
            }
        }
        if (!HandleTaskWindow.CheckVipWeekTask(taskInfo.ID))
        {
            return false;
        }
        if (taskInfo.guideType <= 0 || (taskInfo.guideType == 2 && state != TaskStateType.TST_Finished))
        {
            return false;
        }

        //屏蔽进城镇运送货物的任务 跟 onsceneloadfinsh crush 的bug
        if (taskInfo.completeType == 87)
        {
            return false;
        }
        if (taskInfo.completeType == 90 && (!RTVoiceChatSys.Instance.CanUseVoiceChat() || RTVoiceChatSys.ScreenHost))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reused between calls. GetNeedShowTasks clears and refills it, and CanAddNeedShowTask reads
    /// it.
    /// </summary>
    private List<TaskStatus> m_needShowTasks;
    /// <summary>
    /// Builds the task window list from the visible map tasks, plus a synthetic country-war task
    /// and, from the level constant on, synthetic daily activity tasks. Finished tasks sort first,
    /// with completeType 85 treated as accepted. Then tasks sort by remapped guideType (6 to -2, 9
    /// to -1, 10 to 3), and an equal raw guideType falls back to priority. Example: guideType 6
    /// against 5 gives -2 - 5 = -7, so the country-war entry comes first. Returns null before the
    /// first snapshot.
    /// </summary>
    public List<TaskStatus> GetNeedShowTasks()
    {
        if (m_data == null)
        {
            return null;
        }
        if (m_needShowTasks == null)
        {
            m_needShowTasks = new List<TaskStatus>();
        }
        m_needShowTasks.Clear();
        for (int i = 0; i < m_tasksMap.Count; i++)
        {
            TaskStatus tempTask = m_tasksMap.GetValue(i);
            if (CheckNeedShowTask(tempTask.m_task, tempTask.m_state))
            {
                m_needShowTasks.Add(tempTask);
            }
        }

        countryTask = GetCountryWarTask();
        if (countryTask != null)
        {
            m_needShowTasks.Add(countryTask);
        }

        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(501337))
        {
            m_needShowTasks.AddRange(GetDailyActTask());
        }
        m_needShowTasks.Sort((t1, t2) =>
        {
            TaskStateType state1 = t1.m_task.completeType == 85 ? TaskStateType.TST_Accepted : t1.m_state;
            TaskStateType state2 = t2.m_task.completeType == 85 ? TaskStateType.TST_Accepted : t2.m_state;
            if (state1 != state2)
            {
                if (state1 == TaskStateType.TST_Finished)
                {
                    return -1;
                }
                else if (state2 == TaskStateType.TST_Finished)
                {
                    return 1;
                }
            }
            int guideType1 = t1.m_task.guideType == 6 ? -2 : t1.m_task.guideType;
            int guideType2 = t2.m_task.guideType == 6 ? -2 : t2.m_task.guideType;
            if (t1.m_task.guideType == 9)
            {
                guideType1 = -1;
            }
            else if (t1.m_task.guideType == 10)
            {
                guideType1 = 3;
            }
            if (t2.m_task.guideType == 9)
            {
                guideType2 = -1;
            }
            else if (t2.m_task.guideType == 10)
            {
                guideType2 = 3;
            }
            if (t1.m_task.guideType == t2.m_task.guideType)
            {
                return t1.m_task.priority - t2.m_task.priority;
            }
            else
            {
                return guideType1 - guideType2;
            }
        });
        return m_needShowTasks;
    }

    /// <summary>
    /// Default ID for the synthetic country-war task; Init replaces it from constants.
    /// </summary>
    public static int CountryTaskId = 20000000;
    /// <summary>
    /// While the war is running and the player's level reaches the constant, builds a fresh
    /// TaskStatus on each call from the current war award row. Its progress is the kill and death
    /// count, and its state is left at the constructor's default.
    /// </summary>
    public TaskStatus GetCountryWarTask()
    {
        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(501301) && CountryWarSys.Instance.CountryWarStart)
        {
            ResCWarAward resCWarAward = CountryWarSys.Instance.GetCurTaskItem();
            if (resCWarAward != null)
            {
                TaskStatus taskStatus = new TaskStatus();
                Task taskInfo = new Task();
                taskInfo.ID = CountryTaskId;
                taskInfo.taskName = resCWarAward.taskName;
                taskInfo.tasktitle = resCWarAward.taskInformation;
                taskInfo.completeTimes = resCWarAward.param[0];
                taskInfo.Finger = 1;
                taskInfo.guideType = 6;
                taskInfo.type = 5;
                taskInfo.finishTims = 1;
                taskInfo.isAuto = 1;
                taskInfo.completeType = 87;
                taskStatus.m_task = taskInfo;
                taskStatus.m_progress = CountryWarSys.Instance.GetKillAndDeadCount();
                return taskStatus;
            }
        }
        return null;
    }

    /// <summary>
    /// Turns accepted daily activities flagged for the task list into synthetic accepted tasks,
    /// skipping an activity while any of its disappear tasks is held. Stops after m_maxDailyActTask
    /// entries. The task ID is the activity ID, which CheckUpdateDailyTaskProgress uses to match
    /// progress.
    /// </summary>
    private List<TaskStatus> GetDailyActTask()
    {
        _cachedDailyTask.Clear();
        List<DailyStatus> daily = DailySys.Instance.m_pushDatas;
        int shownCount = 0;
        for (int i = 0, imax = daily.Count; i < imax; i++)
        {
            DailyStatus ds = daily[i];
            if (ds.m_state == DailyState.DAILY_ACCEPTED && ds.m_res.taskShow == 1)
            {
                bool isShow = true;
                for (int j = 0; j < ds.m_disappearTasks.Count; j++)
                {
                    if ((int)HasTask(ds.m_disappearTasks[j]) >= 1)
                    {
                        isShow = false;
                        break;
                    }
                }
                if (isShow)
                {
                    TaskStatus taskStatus = new TaskStatus();
                    Task taskInfo = new Task();
                    taskInfo.ID = ds.m_res.ID;//活动ID
                    taskInfo.taskName = ds.m_res.name;
                    taskInfo.tasktitle = ds.m_res.taskTitleStr;
                    taskInfo.completeTimes = ds.m_res.attentNum;
                    taskInfo.Finger = ds.m_res.taskArrow;
                    taskInfo.guideType = 5;
                    taskInfo.type = 8;
                    taskInfo.finishTims = 1;//:活动类任务没有可接取次数概念
                    taskInfo.isAuto = 1;//1为不需要点击 0位需要点击，具体见任务模块
                    
                    taskStatus.m_task = taskInfo;
                    taskStatus.m_progress = ds.m_progress;
                    taskStatus.m_state = TaskStateType.TST_Accepted;
                    taskInfo.priority = ds.m_res.priority;
                    _cachedDailyTask.Add(taskStatus);
                    if (++shownCount >= m_maxDailyActTask)
                    {
                        break;
                    }
                }
            }
        }
        return _cachedDailyTask;
    }

    /// <summary>
    /// Copies the current daily progress into the cached synthetic tasks and sends one progress
    /// event for those that changed.
    /// </summary>
    public void CheckUpdateDailyTaskProgress()
    {
        TortaDorDictionary<int, DailyStatus> alldata = DailySys.Instance.GetAllData();
        if (alldata == null)
        {
            return;
        }
        DailyStatus dailyStatus = null;
        List<TaskStatus> updateList = new List<TaskStatus>();
        for (int i = 0, imax = _cachedDailyTask.Count; i < imax; i++)
        {
            if (alldata.TryGetValue(_cachedDailyTask[i].m_task.ID, out dailyStatus))
            {
                if (dailyStatus.m_progress != _cachedDailyTask[i].m_progress)
                {
                    updateList.Add(_cachedDailyTask[i]);
                }
                _cachedDailyTask[i].m_progress = dailyStatus.m_progress;
            }
        }
        if (updateList.Count > 0)
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateTaskProgress, updateList);
    }

    /// <summary>
    /// Needs m_needShowTasks to have been built by GetNeedShowTasks.
    /// </summary>
    private bool CanAddNeedShowTask(int id)
    {
        for (int i = 0; i < m_needShowTasks.Count; ++i)
        {
            if (id == m_needShowTasks[i].m_task.ID)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Stores the quality for the item type and raises a task-item event for the local player's
    /// scene object, even when the value is unchanged.
    /// </summary>
    public void SaveTaskItem(int type, int quality)
    {
        if (m_taskItemMaps.ContainsKey(type))
        {
            m_taskItemMaps[type] = quality;
        }
        else
        {
            m_taskItemMaps.Add(type, quality);
        }
        SceneObjectID objId = new SceneObjectID();
        objId.rid = CAccMgr.Instance.RID;
        objId.type = SceneObjectIDType.Self;
        TaskItemData taskItemData = new TaskItemData(type, quality);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_TaskItemSet, objId, taskItemData);
    }

    public int GetCurTaskItemQuality(int type)
    {
        if (m_taskItemMaps.ContainsKey(type))
            return m_taskItemMaps[type];
        return 0;
    }

    /// <summary>
    /// Lists only the types with a positive quality.
    /// </summary>
    public List<TaskItemData> GetTaskItemData()
    {
        List<TaskItemData> taskItemDatas = new List<TaskItemData>();
        foreach (KeyValuePair<int, int> pair in m_taskItemMaps)
        {
            if (pair.Value > 0)
            {
                taskItemDatas.Add(new TaskItemData(pair.Key, pair.Value));
            }
        }
        return taskItemDatas;
    }

    public bool IsTaskInTime(int id)
    {
        Task task = ResourceSys.Instance.GetEntry<ResTaskList>(id) as Task;
        return task == null ? false : IsTaskInTime(task);
    }
    /// <summary>
    /// activeTime holds seconds since midnight as [start, end), and fewer than two entries means
    /// always open. Example: 08:30:00 is 30600, which is inside [28800, 36000).
    /// </summary>
    public bool IsTaskInTime(Task taskInfo)
    {
        if (taskInfo.activeTime.Count < 2)
        {
            return true;
        }
        System.DateTime date = TimerSys.Instance.GetCurrentDate();
        int time = date.Hour * 3600 + date.Minute * 60 + date.Second;

        return taskInfo.activeTime[0] <= time && taskInfo.activeTime[1] > time;
    }

    /// <summary>
    /// Shows completeTimes/completeTimes for finished tasks and progress/completeTimes otherwise.
    /// Returns false when there is no tip text, no progress or no target.
    /// </summary>
    bool ShowTaskProgressTips(TaskStatus task)
    {
        Task item = task.m_task;
        if (item == null || task.m_progress <= 0 || item.progressTips == "" || item.completeTimes <= 0)//任务没有
        {
            return false;
        }
        string tip;
        if (task.m_state == TaskStateType.TST_Finished)
        {
            tip = TortaDorString.LinkString(item.progressTips, item.completeTimes, "/", item.completeTimes);
        }
        else
        {
            tip = TortaDorString.LinkString(item.progressTips, task.m_progress, "/", item.completeTimes);
        }
        WindowRoot.ShowTips(tip);
        return true;
    }

    /// <summary>
    /// Acts only when the week-loop total task is accepted. If no main task has been chosen yet,
    /// one is generated before the window opens.
    /// </summary>
    public void ShowWeekLoopTaskWindow()
    {
        if (weekLoopTotal.m_state == TaskStateType.TST_Accepted)
        {
            if (weekLoopMain.m_state == TaskStateType.TST_Unknow)
            {
                SendGenWeekLoopTaskReq(() =>
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0,
                            "threereward_access_ui_window");
                    });
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0,
                    "threereward_access_ui_window");
            }
        }
    }

    /// <summary>
    /// Keeps SendGenWeekLoopTaskReq to one generate request in flight; both the reply and error
    /// callbacks clear it.
    /// </summary>
    bool isPullingWeekMainTask = false;
    /// <summary>
    /// Asks the server to generate a type 92 hoop task, stores its ID, and copies the map entry
    /// into weekLoopMain if present. While a request is in flight, further calls return without
    /// running their cb.
    /// </summary>
    private void SendGenWeekLoopTaskReq(System.Action cb)
    {
        if (isPullingWeekMainTask)
        {
            return;//连续大量请求时暂时限制发送
        }

        isPullingWeekMainTask = true;
        CSPackageBody request = new CSPackageBody();
        request.taskGenerateHoopTaskReq = new CSTaskGenerateHoopTaskReq();
        request.taskGenerateHoopTaskReq.hoopTaskType = 92;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_GENERATE_HOOP_TASK, request,
            msg =>
            {
                m_weekLoopMainTaksId = msg.body.taskGenerateHoopTaskRsp.hoopTaskID;
                TaskStatus tempTask;
                if (m_tasksMap.TryGetValue(m_weekLoopMainTaksId, out tempTask))
                {
                    weekLoopMain.clone(tempTask);
                }
                isPullingWeekMainTask = false;
                if (cb != null)
                {
                    cb();
                }
            }, () =>
            {
                isPullingWeekMainTask = false;
            });
    }

    public void SendUpgradeTaskStarReq2(double taskID, Action<bool> cb)
    {
        SendUpgradeTaskStarReq((int)taskID, cb);
    }
    /// <summary>
    /// Raises a held task's star level by one. On reply the local star is incremented and mirrored
    /// to weekLoopMain when it is that task; cb reports success or failure.
    /// </summary>
    public void SendUpgradeTaskStarReq(int taskID, Action<bool> cb)
    {
        if (!m_tasksMap.ContainsKey(taskID))
            return;

        CSPackageBody request = new CSPackageBody();
        request.taskPromoteStar = new CSTaskPromoteStar();
        request.taskPromoteStar.id = taskID;
        request.taskPromoteStar.increase_times = 1;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_PROMOTE_STAR, request,
            msg =>
            {
                TaskStatus tempTask;
                if (m_tasksMap.TryGetValue(taskID, out tempTask))
                {
                    tempTask.m_star += 1;
                    if (weekLoopMain.m_task != null && weekLoopMain.m_task.ID == taskID)
                    {
                        weekLoopMain.m_star = tempTask.m_star;
                    }
                }
                if (cb != null)
                    cb(true);
            }, () =>
            {
                if (cb != null)
                    cb(false);
            });
    }

    #region 任务奖励计算

    /// <summary>
    /// Computes rewards for a task item type and quality. When the task item row and its level row
    /// exist, each level item count is scaled by the matching ratio in itemParam.reward, pairs
    /// beyond the shorter list are dropped, and the country contribution is added. Otherwise the
    /// task's own reward list is used, and contribution entries are added with count 0. Example: a
    /// level num of 200 with ratio 1.5 gives 300.
    /// </summary>
    public List<RateDropItem> GetFixTaskReward(Task taskInfo, int type, int quality, int level = -1, List<RateDropItem> result = null)
    {
        if (result == null)
        {
            result = new List<RateDropItem>();
        }
        if (level < 0)
        {
            level = CAccMgr.Instance.Level;
        }
        RateDropItem rateDropItem;
        ResTaskItem itemParam = ResourceSys.Instance.GetEntry<ResTaskItemsList>(new TaskItemID(type, quality)) as ResTaskItem;
        if (itemParam != null)
        {
            int id, count;
            ResLevelReward levelParam = ResourceSys.Instance.GetEntry<ResLevelRewardList>(new ResLevelRewardID(itemParam.rewardBase, level)) as ResLevelReward;
            if (levelParam != null)
            {
                for (int i = 0, imax = levelParam.item.Count; i < imax; i++)
                {
                    if (i >= itemParam.reward.Count)
                        break;
                    id = levelParam.item[i].id;
                    count = (int)(levelParam.item[i].num * itemParam.reward[i]);
                    // At max level the item becomes 100000, scaled by m_ratioEXPToGold: 300
                    // becomes 15. It is merged into an existing 100000 entry when result already
                    // has one.
                    if (id == 100040 && level >= CAccMgr.Instance.LevelMax)
                    {
                        //单独提出经验如果满级转换成银币
                        id = 100000;
                        count = (int)(count * m_ratioEXPToGold);
                        rateDropItem = result.Find(x => x.id == id);
                        if (rateDropItem != null)
                        {
                            rateDropItem.num += count;
                            continue;
                        }
                    }
                    rateDropItem = new RateDropItem();
                    rateDropItem.id = id;
                    rateDropItem.num = count;
                    result.Add(rateDropItem);
                }
                //国家任务奖励
                if (taskInfo != null)
                    result.AddRange(GetCountryDropItem(taskInfo, level, quality, true));
                return result;
            }
        }

        if (taskInfo != null)
        {
            for (int i = 0; i < taskInfo.reward.Count; ++i)
            {
                int id = taskInfo.reward[i].id;
                int count = taskInfo.reward[i].num;
                if (id == 100040 && level >= CAccMgr.Instance.LevelMax)
                {
                    //单独提出经验如果满级转换成银币
                    id = 100000;
                    count = (int)(count * m_ratioEXPToGold);
                    rateDropItem = result.Find(x => x.id == id);
                    if (rateDropItem != null)
                    {
                        rateDropItem.num += count;
                        continue;
                    }
                }
                rateDropItem = new RateDropItem();
                rateDropItem.id = id;
                rateDropItem.num = count;
                result.Add(rateDropItem);
                //国家任务奖励
                result.AddRange(GetCountryDropItem(taskInfo, level, quality, false));
            }
        }
        return result;
    }

    /// <summary>
    /// For each reward entry, numFix chooses the path. A -1 from GetTaskRewardFixType keeps the
    /// fixed id and num. Any other value scales the level reward table for that item type and
    /// quality, as GetFixTaskReward does. The country contribution for quality is appended once at
    /// the end. result may already hold entries, and the max-level merge adds into them.
    /// </summary>
    public List<RateDropItem> GetTaskReward(Task taskInfo, int quality = 1, int level = -1, List<RateDropItem> result = null)
    {
        if (result == null)
        {
            result = new List<RateDropItem>();
        }
        if (taskInfo == null)
        {
            return result;
        }
        if (level < 0)
        {
            level = CAccMgr.Instance.Level;
        }
        RateDropItem tmpItem;
        RateDropItem item;
        for (int k = 0, imax = taskInfo.reward.Count; k < imax; k++)
        {
            tmpItem = taskInfo.reward[k];
            int type = GetTaskRewardFixType(tmpItem.numFix);
            if (type < 0)
            {
                int id = tmpItem.id;
                int count = tmpItem.num;
                if (id == 100040 && level >= CAccMgr.Instance.LevelMax)
                {//单独提出经验如果满级转换成银币
                    id = 100000;
                    count = (int)(count * m_ratioEXPToGold);
                    item = result.Find(x => x.id == id);
                    if (item != null)
                    {
                        item.num += count;
                        continue;
                    }
                }
                item = new RateDropItem();
                item.id = id;
                item.num = count;
                result.Add(item);
            }
            else
            {
                ResTaskItem itemParam = ResourceSys.Instance.GetEntry<ResTaskItemsList>(new TaskItemID(type, quality)) as ResTaskItem;
                if (itemParam != null)
                {
                    int id, count;
                    ResLevelReward levelParam = ResourceSys.Instance.GetEntry<ResLevelRewardList>(new ResLevelRewardID(itemParam.rewardBase, level)) as ResLevelReward;
                    if (levelParam != null)
                    {
                        for (int i = 0, imax2 = levelParam.item.Count; i < imax2; i++)
                        {
                            if (i >= itemParam.reward.Count)
                                break;
                            id = levelParam.item[i].id;
                            count = (int)(levelParam.item[i].num * itemParam.reward[i]);
                            if (id == 100040 && level >= CAccMgr.Instance.LevelMax)
                            {
                                //单独提出经验如果满级转换成银币
                                id = 100000;
                                count = (int)(count * m_ratioEXPToGold);
                                item = result.Find(x => x.id == id);
                                if (item != null)
                                {
                                    item.num += count;
                                    continue;
                                }
                            }
                            item = new RateDropItem();
                            item.id = id;
                            item.num = count;
                            result.Add(item);
                        }
                    }
                }
            }
        }

        result.AddRange(GetCountryDropItem(taskInfo, level, quality, true));
        return result;
    }

    /// <summary>
    /// Looks up the contribution row for the task's Idtype and level and returns at most one
    /// national contribution entry. Quality is clamped: 1 or below becomes 1, and a value past the
    /// end of the list also becomes 1. Example: with three rewards, quality 5 gives reward[0] and
    /// quality 2 gives reward[1]. With addNum false the entry is kept with count 0.
    /// </summary>
    private List<RateDropItem> GetCountryDropItem(Task taskInfo, int level, int quality, bool addNum = true)
    {
        List<RateDropItem> result = new List<RateDropItem>();
        ResLevelContribution param = ResourceSys.Instance.GetEntry<ResLevelContributionList>(new ResLevelContributionID(taskInfo.Idtype, level)) as ResLevelContribution;
        RateDropItem item = null;
        if (param != null)
        {
            if (quality <= 1)
            {
                quality = 1;
            }
            if (param.reward.Count > 0)
            {
                if (quality - 1 >= param.reward.Count)
                {
                    quality = 1;
                }
                item = new RateDropItem();
                item.id = (int)TASK_REWARD.NATIONAL_CONTRIBUTION;
                item.num = addNum ? param.reward[quality - 1] : 0;
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// Maps reward numFix codes to task item types; any other code returns -1, which GetTaskReward
    /// treats as a fixed reward.
    /// </summary>
    private int GetTaskRewardFixType(int numFix)
    {
        switch (numFix)
        {
            case 5://item.5.碎片合成:1
                return (int)SET_TASK_TYPE.FRAGMENTS_COMPOSE;
            case 6://item.6.晶石合成:4
                return (int)SET_TASK_TYPE.JINGSHI_COMPOSE;
            case 7://item.7.缩印密文:2
                return (int)SET_TASK_TYPE.PRINT_COMPRESSED;
            case 8://item.8.秘术玄机:3
                return (int)SET_TASK_TYPE.MYSTSXUAN;
            case 10://item.10.运镖机密:6
                return (int)SET_TASK_TYPE.YUN_BIAO;
            case 11://item.11.铸造机密:5
                return (int)SET_TASK_TYPE.ZHU_ZAO;
            case 12://item.12.占卜机密:7
                return (int)SET_TASK_TYPE.INQUIRE;
            case 13://item.13.夜观星象:15
                return (int)EnumTaskItem.ETI_YeGuanXingXiang;
            case 14://item.14.神秘黑匣:27
                return (int)EnumTaskItem.ETI_ShenMiHeiXiaBaoXiang;
            case 15://item.15.神秘药剂:16
                return (int)EnumTaskItem.ETI_ShenMiYaoJi;
            case 16://item.16.巫祝密语:17
                return (int)EnumTaskItem.ETI_WuZhuMiYu;
        }
        return -1;
    }
    #endregion

    #region test
    /// <summary>
    /// Feeds a hand-built change message through TaskChange, so it goes down the same path as a
    /// server push.
    /// </summary>
    public void AddTestTask(int id, int progress)
    {
        TaskStat taskStat = new TaskStat();
        taskStat.id = id;
        taskStat.progress = progress;
        SCPackage msg = new SCPackage();
        msg.body = new SCPackageBody();
        msg.body.taskChange = new SCTaskChangeRsp();
        msg.body.taskChange.tasks.Add(taskStat);
        TaskChange(msg);
    }
    #endregion

    /// <summary>
    /// Collection IDs of 100 and up are rounded down to their hundred before the lookup: 12345
    /// becomes 12300. isUnlimit also accepts collections of finished tasks.
    /// </summary>
    public bool IsCollectionCanActive(int id, bool isUnlimit)
    {
        if (id >= 100)
        {
            id = id - (id % 100);
        }
        if (isUnlimit)
        {
            return m_acceptCollectionSet.Contains(id) || m_finishCollectionSet.Contains(id);
        }
        else
        {
            return m_acceptCollectionSet.Contains(id);
        }
    }
}
