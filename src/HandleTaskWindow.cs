/*
 * Drives the task screen. A tab bar switches between task lists, and each refresh rebuilds pooled
 * task cards from TaskSys data, with the rewards on each card; the daily tab also gets an
 * activeness total, five reward chests and a progress bar. Opening the window selects a tab (from
 * the open state, the remembered tab, or mainline); that sets m_state, creates the matching scroll
 * view on first use and calls RefreshData. Closing sets m_state back to 0, so later refreshes do
 * nothing. Each refresh maps card transforms to task IDs in m_transDic so that buttons inside a
 * card can find their task. Refreshes also come from a debounced event handler, from a poll on
 * every sixth UpdatePerSecond call and from server replies to reward commits.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleTaskWindow : TopBarRoot {
	/// <summary>
	/// Current tab as an ETaskType value; 0 means no tab is shown. RefreshData treats 1, 3 and 4 as
	/// task-list tabs and 2 as the daily activeness tab.
	/// </summary>
	private int m_state						= 0;
	private TortaDorScollView m_taskScrollView	= null;
	private GameObject m_taskGB				= null;
	private TortaDorScollView m_actScrollView	= null;
	private GameObject m_actGB				= null;
	private TortaDorButtonGroup m_btnGroup		= null;
	/// <summary>
	/// Level cap read in CreateWindow; at this level EXP rewards are shown as gold worth num times
	/// ratioEXPToGold.
	/// </summary>
	private int playerLevelLimit			= 0;
	private float ratioEXPToGold			= 0;
	/// <summary>
	/// Counts UpdatePerSecond calls so TaskSys is polled once every six calls.
	/// </summary>
	private int m_updateCount				= 0;
	/// <summary>
	/// Set when CallRefresh schedules a refresh and cleared inside RefreshData, so a burst of
	/// refresh events within 0.5 s collapses into one rebuild.
	/// </summary>
	private bool is_already_refresh			= false;

	/// <summary>
	/// Pooled card rows from the scroll views; a pool is replaced only when a refresh needs more
	/// rows, and surplus rows are hidden.
	/// </summary>
	private List<Transform> m_taskTransList = null;
	private List<Transform> m_actTransList	= null;

    /// <summary>
    /// Maps each filled card row to its task ID; rebuilt on every RefreshData so click handlers can
    /// resolve the card they sit in.
    /// </summary>
    private Dictionary<Transform, int> m_transDic = new Dictionary<Transform, int>();
	/// <summary>
	/// Static, so the last selected tab survives closing and reopening the window; DelayShowWindow
	/// reselects it.
	/// </summary>
	private static string m_lastClickName = "";
	
	/// <summary>
	/// Activeness points summed over the daily cards during RefreshData, as active times progress
	/// for each card.
	/// </summary>
	private int m_activeValue				= 0;

	private string m_taskPrefabName			= "task_card";		//预装载的资源key
	private Vector2 m_taskScale				= new Vector2(0, 120);	//预装载的物体大小
	private string m_actPrefabName			= "task_card";		//预装载的资源key
	private Vector2 m_actScale				= new Vector2(0, 120);	//预装载的物体大小	
	
	/// <summary>
	/// Makes SelfAdaptScreen scale the roots only once per window instance.
	/// </summary>
	private bool m_isAdaptWindow			= false;

    /// <summary>
    /// Width source for card rows; replaced by the adapted activeness scroll size the first time
    /// the screen is adapted.
    /// </summary>
    private Vector3 m_taskScrollSize = new Vector3(892, 478, 0);

    /// <summary>
    /// Open state 1, 2 or 3 preselects the task, daily or award tab; other values keep the
    /// remembered tab. In pre-publish builds CreateWindow hides the award button, so a request for
    /// it falls back to daily. Closing asks the main window to refresh and clears m_state.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, true);
        base.InitWindow(open,state);

        if(open)
        {
            switch(state)
            {
                case 1:
                    m_lastClickName = "task";
                    break;
                case 2:
                    m_lastClickName = "daily";
                    break;
                case 3:
                    m_lastClickName = "award";
                    break;
            }
            if (Version.Instance.CheckIsPrePublish())
            {
                if (m_lastClickName == "award")
                {
                    m_lastClickName = "daily";
                }
            }
            InitWindowDetail();
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
            ClearWindowDetail();
        }
    }
	
	/// <summary>
	/// Destroys both scroll views and releases the preloaded card prefab instances; the call is
	/// made once per key field, and both fields hold the same prefab name.
	/// </summary>
	protected override void ClearMemory() {
		base.ClearMemory();
		if(m_taskScrollView != null) {
			m_taskScrollView.ClearAndDestoryFromMemory();
		}
		if(m_actScrollView != null) {
			m_actScrollView.ClearAndDestoryFromMemory();
		}
		m_taskGB = null;
		ResourceMgr.RemoveObjectInstance( RessType.RT_UIItem , m_taskPrefabName );
		m_actGB = null;
		ResourceMgr.RemoveObjectInstance( RessType.RT_UIItem , m_actPrefabName );
	}
    
    /// <summary>
    /// Hides the window roots and every pooled card under the nested root of each list;
    /// DelayShowWindow turns the roots back on and RefreshData reactivates the cards it needs.
    /// </summary>
    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("normal_root"), false);
        SetActive(GetTrans("menu"), false);
        SetActive(GetTrans("activeness_scroll_root"), false);

        Transform trans = GetTrans(GetTrans("activeness_scroll_root"), "activeness_scroll_root");
        if (trans != null)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform child = trans.GetChild(i);
                SetActive(child, false);
            }
        }

        trans = GetTrans(GetTrans("task_scroll_root"), "task_scroll_root");
        if (trans != null)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform child = trans.GetChild(i);
                SetActive(child, false);
            }
        }
    }

    /// <summary>
    /// With m_state at 0, RefreshData returns at once until a tab is chosen again.
    /// </summary>
    private void ClearWindowDetail() {
        m_state = 0;
	}

	/// <summary>
	/// The select and unSelect states of each tab button get the same title, so the label does not
	/// change with selection.
	/// </summary>
	private void SetStaticText() {
		Transform trans		= GetTrans("menu");
		Transform trans_1	= GetTrans(trans, "task");

		SetLabel(GetTrans(GetTrans(trans_1, "select"), "title"), TextData.GetText(EnumText.ET_MainTask));
		SetLabel(GetTrans(GetTrans(trans_1, "unSelect"), "title"), TextData.GetText(EnumText.ET_MainTask));

		trans_1				= GetTrans(trans, "daily");
		SetLabel(GetTrans(GetTrans(trans_1, "select"), "title"), TextData.GetText(EnumText.ET_DailyTask));
		SetLabel(GetTrans(GetTrans(trans_1, "unSelect"), "title"), TextData.GetText(EnumText.ET_DailyTask));

		trans_1				= GetTrans(trans, "award");
		SetLabel(GetTrans(GetTrans(trans_1, "select"), "title"), TextData.GetText(2204));
		SetLabel(GetTrans(GetTrans(trans_1, "unSelect"), "title"), TextData.GetText(2204));
	}
	
	/// <summary>
	/// Reads the config values and loads the card prefab before any tab is shown; InitTaskView
	/// later hands m_taskGB and m_actGB to the scroll views, so this must run first.
	/// </summary>
	protected override void CreateWindow() {
		base.CreateWindow();
		playerLevelLimit		= (int)ConstantsData.GetValue(70005);
		ratioEXPToGold			= ConstantsData.GetValue(800765);
		m_taskGB				= (GameObject)ResourceMgr.InitAsset( RessType.RT_UIItem , m_taskPrefabName );
		m_actGB					= (GameObject)ResourceMgr.InitAsset( RessType.RT_UIItem , m_actPrefabName );
		m_btnGroup				= new TortaDorButtonGroup( GetTrans("menu") , true , false );
		
		if (Version.Instance.CheckIsPrePublish()) {
			SetActive( GetTrans ("award"), false );
		}
		
		// 更新文字
		SetStaticText();

		// 监听刷新任务界面的事件
		EventSys.Instance.AddHander( EEventType.UI_Msg_RefreshTaskWindow,
									(EEventType eventId,object p1, object p2)=>{
									    // Event-driven refreshes go through the debounce instead
									    // of rebuilding the list at once.
									    CallRefresh();
									});
	}
	
	protected override void HandleWidgetClick(GameObject gb) {
		if( !CheckBtnCanClick( gb ) ) {			// 此方法已包含其它事件的判断
			return;
		}

		base.HandleWidgetClick( gb );		// 基类事件在这里处理
		
		if( null == gb ) {
			return;
		}

		// Cases match widget names from the card prefab and from the tab menu.
		switch( gb.name ) {
		case "btn_close":
			{
				InitWindow (false);
				EventSys.Instance.AddEventNow( EEventType.UI_Msg_InMainCityWindow);
			}
			break;
			
		case "btn_goahead":								// 前往
			{
				// The go-ahead button sits four levels below the card row and the receive button
				// three; if the depth does not match the prefab, the dictionary lookup throws
				// KeyNotFoundException.
				int task_id = m_transDic[gb.transform.parent.parent.parent.parent];	// 此物体是TaskStatus类型
				TaskStatus task = TaskSys.Instance.GetTask(task_id);
				WindowRoot.GoAhead( task.m_task.completeType, task.m_task.param_1, task.m_task.param_2, false, task.m_task.ID);
			}
			break;
		case "btn_receive":{		// 点击手动完成任务
			int task_id = m_transDic[gb.transform.parent.parent.parent];	// 此物体是TaskStatus类型
			TaskStatus task = TaskSys.Instance.GetTask(task_id);
			// Tasks with a commit NPC are handed in elsewhere: the window closes and
			// OnManualTaskClick runs 0.8 s later.
			if(task.m_task.commitNpc > 0)
			{
				TimerSys.Instance.AddTimerEventByLeftTime(()=>{
					OnManualTaskClick(task);
				},0.8f);
				InitWindow(false);
				break;
			}
			int taskId = task.m_task.ID;
			// Other tasks are committed directly. The second argument is false only on state 3,
			// and the callback rebuilds the list and advances the new-player guide.
			SendCommitTaskAndShowResultWindow(taskId,m_state != 3,()=>{
				RefreshData ();
				SetNewPlayerGuide(taskId);
			});
			break;
		}

		case "task":
		case "daily":
		case "award":
		case "mainline":
			// Tab buttons change m_state only if the button group accepts the click.
			HandleCilckBtnGroup( gb.transform , false);
			break;

		case "reward":// 点击领取活跃任务
		{
			HandleActReceive (gb);
			break;
		}
		default:
			break;
		}
	}

	/// <summary>
	/// Handles a chest click. The chest index is read from the parent's name after the underscore,
	/// in the same form as the grade_N nodes SetActiveInfo fills. Current activeness is compared
	/// with the threshold at index id-1 of m_actValueList.
	/// </summary>
	private void HandleActReceive(GameObject gb)
	{
		// 必须是数字
		int id = int.Parse (gb.transform.parent.name.Split ('_') [1]);
		// Threshold reached: a chest already claimed shows error text 61907, otherwise the claim
		// result window opens. Below the threshold, only a reward preview is shown.
		if (m_activeValue >= TaskSys.Instance.m_actValueList [id - 1]) {
			if(TaskSys.Instance.CheckActReceived(id))
			{
				HandleErrTipsWindow.m_contentStr = TextData.GetText (61907);
				TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true , 0, "", null);
				return;
			}
			ShowActiveResultWindow( id );
		} else {
			ShowActiveResultTip( gb.transform ,id );
		}
	}

	/// <summary>
	/// Shows a preview of a chest's rewards anchored at the clicked transform, titled with text
	/// 2207 filled with the chest's activeness requirement.
	/// </summary>
	private void ShowActiveResultTip( Transform trans , int id ) {
		ActiveReward activeInfo	= (ActiveReward)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActiveRewardList>(id);
		List<RewardItem> itemList 	= new List<RewardItem>();
		
		string receTitle 			= TextData.GetText(2207, new string[]{activeInfo.num.ToString()});
		
		for (int i = 0; i < activeInfo.reward.Count; i++) {
			zenrelin.Item it				= activeInfo.reward[i];
			itemList.Add( new RewardItem(it.id, it.num,0) );
		}
		HandleRewardTipsWindow.CurRewardTipsEnum		= RewardTipsEnum.none;
		UITempDataPool.InsetData( EnumUITempData.ETD_FubenReward , new CFubenRewardData(trans , itemList , receTitle) );
		TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.tips_fuben_ui_window , true );
	}
	
	/// <summary>
	/// Calls 1 to 5 only raise the counter to 5; the sixth call resets it and polls TaskSys. The
	/// list is rebuilt only when UpdateData returns true.
	/// </summary>
	protected override void UpdatePerSecond() {
		if( m_updateCount < 5 ) {
			m_updateCount ++;
			return;
		}
		m_updateCount	= 0;
		if( TaskSys.Instance.UpdateData() ) {
			RefreshData ();
		}
	}

	/// <summary>
	/// Schedules at most one RefreshData per 0.5 s window; later calls are dropped until
	/// RefreshData clears the flag.
	/// </summary>
	private void CallRefresh() {
		if( !is_already_refresh ) {
			is_already_refresh = true;
			Invoke( "RefreshData" , 0.5f );
		}
	}
	
	/// <summary>
	/// A task belongs to the current tab when TaskSys maps its type and dtype, or its ID in the
	/// overload below, to the same value as m_state.
	/// </summary>
	private bool IsTaskStateRight( int type , int dtype ) {
		return TaskSys.Instance.GetTaskState( type , dtype ) == m_state;
	}
	
	private bool IsTaskStateRight( int id ) {
		return TaskSys.Instance.GetTaskState( id ) == m_state;
	}
	
	/// <summary>
	/// Each tab's red dot is on when TaskSys reports a completable task of the given type and
	/// subtype; the award dot combines three such checks.
	/// </summary>
	private void RefreshRedPoint() {
		Transform mainline_trans = GetTrans( GetTrans("mainline") , "redpoint" );
		Transform manual_trans = GetTrans( GetTrans("task") , "redpoint" );
		Transform daily_trans = GetTrans( GetTrans("daily") , "redpoint" );
		Transform award_trans = GetTrans( GetTrans("award") , "redpoint" );

        SetActive(mainline_trans, TaskSys.Instance.GetHasTaskCompleteByType(ETaskType.ET_Mainline, 0));
		SetActive( manual_trans , TaskSys.Instance.GetHasTaskCompleteByType( ETaskType.ET_Manual , 0 ) );
		SetActive( daily_trans , TaskSys.Instance.GetHasTaskCompleteByType( ETaskType.ET_Active , 1 ) );
		SetActive( award_trans , TaskSys.Instance.GetHasTaskCompleteByType( ETaskType.ET_Active , 2 ) ||
							      TaskSys.Instance.GetHasTaskCompleteByType( ETaskType.ET_Manual , 3 ) ||
							      TaskSys.Instance.GetHasTaskCompleteByType( ETaskType.ET_VIP , 2 )  );
		// 主界面的炬贤会"任务书"图标上的红点也要刷新
        EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint, null, null);
	}

	//目前所有周卡任务在显示列表中，这里只取符合VIP等级的周卡任务 11007-11026
	public static bool CheckVipWeekTask(int id)
	{
		// IDs 11007 to 11026 are rejected unless they equal GetCurVipTask. Example: with current
		// task 11012, 11010 gives false, 11012 gives true, and any ID outside the range gives
		// true.
		if(id >= 11007 && id <= 11026 && id != TaskSys.Instance.GetCurVipTask())
			return	false;
		return true;
	}

	/// <summary>
	/// Rebuilds the current tab. It splits matching tasks into claimable and in-progress groups,
	/// sizes or reuses the card pool, then fills cards in the order claimable, in progress, already
	/// claimed, with pos as the running row index.
	/// </summary>
	private void RefreshData() {
        if (m_state == 0)
        {
            return;
        }

		RefreshRedPoint ();
		// Cleared only after the m_state check has passed, so the next CallRefresh can schedule
		// again.
		is_already_refresh = false;
		// 构造数据
		TortaDorDictionary<int , TaskStatus> tasks		    = TaskSys.Instance.GetTasks();
		// The mapping and the activeness total are reset before the null check, so stale entries
		// never survive a refresh.
		m_transDic.Clear();
		m_activeValue									= 0;
		if( null == tasks ) {
			return;
		}
		ResourceSys resSys								= GameRoot.GetGameSystem<ResourceSys>();

		List<int> pickIdList							= new List<int>();
		zenrelin.Task task						= null;

		// 需要排序的部分
		int finishedNum	= 0;
		int completeNum	= 0;
		int pickNum		= 0;
		List<int> finishedIdList = new List<int>();
        List<TaskStatus> completeTaskList = new List<TaskStatus>();
		// 分离并排序数据,拆出已完成和未完成两列，已完成的排在已领取的前边
		for(int i = 0; i < tasks.Count; i ++) {
			int key										= tasks.GetKey(i);
			TaskStatus data								= tasks[key];
			// Only tasks on the current tab pass, and of the week-card tasks only the one for the
			// player's VIP tier.
			if(CheckVipWeekTask(key) && IsTaskStateRight(key))
			{
	            // Finished tasks, except cash-exchange ones, become claimable cards. Every other
	            // task, including a finished cash-exchange one, is listed as in progress unless
	            // its completeType is 18.
	            if (data.m_state == TaskStateType.TST_Finished && data.m_task.completeType != (int)TaskCompleteType.TCT_ExchangeCash)
	            {
					finishedNum ++;
					finishedIdList.Add (key);
				//加个判定：领取任务奖励后，如果是兑换现金卡片，不显示该技能卡片
	            }
	            else if (data.m_task.completeType != 18)
	            {
					completeNum ++;
                    completeTaskList.Add(data);
				}
			}
		} // end

		// Rows needed before extra claimed cards are added; for example, 2 claimable plus 3 in
		// progress gives 5.
		int count										= finishedNum + completeNum;

		// 设置滚动条
        int scrollViewWidth = (int)m_taskScrollSize.x;

		if (m_state == 1 || m_state == 3) {
			SetActive (GetTrans ("task_scroll_root"), true);
			SetActive (GetTrans ("activeness_scroll_root"), false);
			SetActive (GetTrans ("Activeness_Root"), false);
			SetActive( GetTrans("checkin") , false );
			SetActive (GetTrans ("helpBtn"), false);
			// The monthly-card task is shown as an already-claimed card when the player does not
			// have it. It is counted before the pool is sized, so it always has a slot.
			if(m_state == 3 && (int)TaskSys.Instance.HasTask(TaskSys.Instance.m_yuekaTaskID) <= 0) {
				pickIdList.Add( TaskSys.Instance.m_yuekaTaskID );
				pickNum ++;
			}
			count										+= pickNum;
			// The pool is rebuilt only when it is smaller than needed; otherwise it is reset and
			// the loop below hides surplus rows. Example: a pool of 8 with count 5 keeps the pool
			// and hides rows 5 to 7.
			if (m_taskTransList == null || m_taskTransList.Count < count) {
				m_taskTransList = m_taskScrollView.GetScrollView (count, true, 5);
			} else {
				m_taskScrollView.ResetScrollView (true);
			}
			
			for (int i = 0; i < m_taskTransList.Count; i ++) {
				SelfAdaptItem (m_taskTransList [i],scrollViewWidth );
				SetActive (m_taskTransList [i], i < count);
				// Each receive button is tied to the list's drag camera, so a drag that starts on
				// a button still scrolls the list.
				GetTrans (m_taskTransList [i], "btn_receive").GetComponent<UIDragCamera> ().draggableCamera = m_taskScrollView.getDraggableCamera ();
			}

		} else if (m_state == 4) {
			SetActive (GetTrans ("task_scroll_root"), true);
			SetActive (GetTrans ("activeness_scroll_root"), false);
			SetActive (GetTrans ("Activeness_Root"), false);
			SetActive( GetTrans("checkin") , false );
			SetActive (GetTrans ("helpBtn"), false);
			if (m_taskTransList == null || m_taskTransList.Count < count) {
				m_taskTransList = m_taskScrollView.GetScrollView (count, true, 5);
			} else {
				m_taskScrollView.ResetScrollView (true);
			}
			
			for (int i = 0; i < m_taskTransList.Count; i ++) {
				SelfAdaptItem (m_taskTransList [i], scrollViewWidth );
				SetActive (m_taskTransList [i], i < count);
				GetTrans (m_taskTransList [i], "btn_receive").GetComponent<UIDragCamera> ().draggableCamera = m_taskScrollView.getDraggableCamera ();
			}
		} else if (m_state == 2) {
			SetActive (GetTrans ("task_scroll_root"), false);
			SetActive (GetTrans ("activeness_scroll_root"), true);
			SetActive (GetTrans ("Activeness_Root"), true);
			SetActive( GetTrans("checkin") , false );
			SetActive (GetTrans ("helpBtn"), false);
			// 添加客户端保存的可以领取的日常卡片数据
			for (int i = 0; i < TaskSys.Instance.m_actTaskIDs.Count; i ++) {
				
				int id								= TaskSys.Instance.m_actTaskIDs[i];
				if( (int)TaskSys.Instance.HasTask( id ) <= 0 ) {
					
					task							= (Task)resSys.GetEntry<ResTaskList>( id );
					// 最后还要判断玩家的等级是否满足
					if( null != task && task.dtype == 1 && CAccMgr.Instance.Level >= task.appearLevel ) {
						pickIdList.Add( id );
						pickNum ++;
					}
				} // end if
			} // end for
			count											+= pickNum;

			if(m_actTransList == null || m_actTransList.Count < count) {
				m_actTransList = m_actScrollView.GetScrollView(count, true, 0);
			} else {
				m_actScrollView.ResetScrollView(true);
			}
			for (int i = 0; i < m_actTransList.Count; i ++) {
				SelfAdaptItem( m_actTransList[i] ,scrollViewWidth );
				// finishedNum + completeNum + pickNum is the same value as count at this point.
				SetActive(m_actTransList[i] , i < finishedNum + completeNum + pickNum);
				GetTrans(m_actTransList[i], "btn_receive").GetComponent<UIDragCamera>().draggableCamera = m_actScrollView.getDraggableCamera();
			}
		}

        // Starts at -1 because SetTaskInfo increments before it indexes the pool; a SetTaskInfo
        // call that returns early leaves it unchanged.
        int pos											= -1;
		// 创建数据
		for (int i = 0; i < finishedIdList.Count; i ++) {
			SetTaskInfo(finishedIdList[i], 0, 2, ref pos );
		}
		for (int i = 0; i < completeTaskList.Count; i ++) {
            SetTaskInfo(completeTaskList[i].m_task.ID, completeTaskList[i].m_progress, 1, ref pos );
		}
		// Picked IDs are checked again with CheckVipWeekTask; the state-3 monthly card ID was
		// added without that check.
		for (int i = 0; i < pickIdList.Count; i ++) {
			if(CheckVipWeekTask(pickIdList[i]))
			{
				SetTaskInfo ( pickIdList[i] , 0 , 3, ref pos );
			}
		}
		// SetActiveInfo reads m_activeValue, which the SetTaskInfo calls above have just summed,
		// so it must come last.
		if ( m_state == 2 )
		{
			SetActiveInfo();
		}
	}

	/// <summary>
	/// Fills the five chests: the requirement number, and the icon of the first reward item. Then
	/// each chest gets one of three looks: claimed (gray icon and picked mark), reachable (glow
	/// when m_activeValue meets the requirement) or locked. A chest whose config or item entry is
	/// missing is left untouched.
	/// </summary>
	private void SetActiveInfo() {
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		Transform actTrans			= GetTrans("Activeness_Root");
		
		SetLabel( GetTrans( actTrans , "total_value") , m_activeValue );
		
		Transform actReceiveTran;
		for (int i = 1; i <= 5; i ++) {				// 五个活跃度宝箱
			
			actReceiveTran			= GetTrans(actTrans , "grade_" + i);
			ActiveReward activeInfo	= (ActiveReward)resSys.GetEntry<ResActiveRewardList>(i);
			if (activeInfo != null) {
				ResItem itemInfo	= (ResItem)resSys.GetEntry<ResItemsList>(activeInfo.reward[0].id);
				if (itemInfo != null) {
					SetLabel(GetTrans(actReceiveTran, "num"), activeInfo.num);
					SetSprite(GetTrans(actReceiveTran, "ico"), itemInfo.icon1);
					if( TaskSys.Instance.CheckActReceived( i ) ) {
						SetGray( GetTrans( actReceiveTran , "ico") , true );
						SetActive(GetTrans(actReceiveTran, "picked"), true);
						SetActive(GetTrans(actReceiveTran, "fx_huoyue_tishi"), false);
					}else {
						SetGray( GetTrans( actReceiveTran , "ico") , false );
						SetActive(GetTrans(actReceiveTran, "picked"), false);
						if (m_activeValue >= activeInfo.num) {
							SetActive(GetTrans(actReceiveTran, "fx_huoyue_tishi"), true);
						}else {
							SetActive(GetTrans(actReceiveTran, "fx_huoyue_tishi"), false);
						}
					}
				}
			}
			
		}
		
		SetSlider( GetTrans( actTrans , "progressbar") , GetFillValue(m_activeValue) );
	}

	/// <summary>
	/// Each fully passed tier adds 0.2, and the tier holding the value adds a proportional share.
	/// Example with tiers 20, 40, 60 and value 50: 0.2 + 0.2 + 0.2*(50-40)/(60-40) = 0.5.
	/// </summary>
	private float GetFillValue(float value) {
		ResourceSys resSys		= GameRoot.GetGameSystem<ResourceSys>();
		ActiveReward _activeInfo;
		float fillValue			= 0f;
		int _prevValue			= 0;
		
		for (int i = 1; i <= 6; i ++) {
			_activeInfo			= (ActiveReward)resSys.GetEntry<ResActiveRewardList>(i);
			// A missing tier sets the bar to full instead of adding to it, so a value past the
			// last configured chest reads 1.
			if( null == _activeInfo ) {
				fillValue = 1f;
				break;
			}
			// A value equal to a tier's num takes the else branch, which adds exactly 0.2 and
			// stops.
			if ( value > _activeInfo.num ) {
				fillValue		+= 0.2f;
			} else {
				fillValue		+= 0.2f * (value-_prevValue)/(_activeInfo.num-_prevValue);
				break;
			}
			_prevValue			= _activeInfo.num;
		}
		return fillValue;
	}
	
	/// <summary>
	/// type 1 is in progress (go-ahead button), 2 is claimable (receive button and effect) and 3 is
	/// already claimed (finished background). A card is skipped when its config row is missing or
	/// the task is not on this tab; no pool row is used in that case.
	/// </summary>
	private void SetTaskInfo( int id , int progress , int type, ref int j ) {//progress为进度值 ， type为任务已取得奖励
		
		ResourceSys resSys			= GameRoot.GetGameSystem<ResourceSys>();
		Task task					= null;
		task						= (Task)resSys.GetEntry<ResTaskList>(id);
		
		if( null == task ) {
			return;
		}
		if( !IsTaskStateRight(task.type , task.dtype) ) { // 判断要展示该卡片
			return;
		}
        // j is shared across all calls of one refresh; after the increment it indexes the next
        // free row in the list for the current tab.
        j = j + 1;

        Transform trans;
		if (m_state == 2) {
			trans = m_actTransList [j];
		} else {
			trans = m_taskTransList [j];
		}
		// Renames the row and records it so clicks inside the card resolve back to id.
		trans.name					= "task_card_" + id;
        m_transDic.Add(trans, id);
		
		//兑换现金卡如果用户VIP0级也显示反前去充值的按钮
		if( task.completeType == (int)TaskCompleteType.TCT_VipLevel && VipSys.Instance.GetVipLv() <= (int)VipSys.VipLevel.VL_0 ) {
			type					= 1;
		}
		
		UISprite highlight			= GetTrans( trans , "highlight" ).gameObject.GetComponent<UISprite>();
		UISprite bg					= highlight.transform.parent.gameObject.GetComponent<UISprite>();
		UISprite unaccomplish		= GetTrans( trans , "unaccomplished" ).GetComponent<UISprite>();
		
		// The background takes the width of the unaccomplished sprite and highlight is then set
		// equal to it, so the check below always passes and highlight ends 6 wider; for example,
		// 800 gives 806.
		bg.width					= unaccomplish.width;
		highlight.width				= bg.width;
		
		if( highlight.width == bg.width ) {
			highlight.width			+= 6;
		}
		
		if( type == 1 ) {
			SetActive( GetTrans(trans , "accomplished") , false );
			SetActive( GetTrans(trans , "btn_receive") , false );
			SetActive( GetTrans(trans , "fx_lingjiangli_ui") , false );
			SetActive( GetTrans(trans , "reward_title") , true );
			SetActive( GetTrans( trans , "btn_goahead") , true );
			SetActive( GetTrans( trans , "bg_finished" ) , false );
		} else if( type == 2 ) {
			// Claimable and claimed cards show the full count, such as 5/5, whatever progress was
			// passed in.
			progress				= task.completeTimes;
			SetActive( GetTrans(trans , "accomplished") , true );
			SetActive( GetTrans(trans , "btn_receive") , true );
			SetActive( GetTrans(trans , "fx_lingjiangli_ui") , true );
			SetActive( GetTrans(trans , "reward_title") , true );
			SetActive( GetTrans(trans , "btn_goahead") , false );
			SetActive( GetTrans( trans , "bg_finished" ) , false );
		} else if( type == 3 ) {
			progress				= task.completeTimes;
			SetActive( GetTrans(trans , "accomplished") , false );
			SetActive( GetTrans(trans , "btn_receive") , false );
			SetActive( GetTrans(trans , "fx_lingjiangli_ui") , false );
			SetActive( GetTrans(trans , "reward_title") , false );
			SetActive( GetTrans(trans , "btn_goahead") , false );
			SetActive( GetTrans(trans , "bg_finished") , true );
		}
		
		string labelName			= "";
		// On the daily tab each card adds active times progress; for example, active 5 on a
		// claimed card with completeTimes 3 adds 15.
		if( m_state == 2 ) {
			labelName				+= "[ffffff]" + task.taskInformation;
			if( task.active > 0 ) {
				m_activeValue		+= task.active * progress;
			}
		} else {
			labelName				+= "[ffffff]" + task.taskName;
		}
		// These completion types show no progress counter.
		if( (task.completeType != 18 &&
			task.completeType != 19 &&
			task.completeType != (int)TaskCompleteType.TCT_VipLevel &&
			task.completeType != (int)TaskCompleteType.TCT_ExchangeCash && 
			task.completeType != 90) ) {
			if( type == 1 ) {
				string tempStr	= "";
				// The in-progress counter is red while below target and green once reached; 2 of 5
				// gives a red 2 followed by a white /5. Claimable and claimed cards show the whole
				// counter in green.
				if( progress < task.completeTimes ) {
					tempStr		= "[f82b2b]";
				} else {
					tempStr		= "[0eef48]";
				}
				labelName			+= "  " + tempStr + progress + "[ffffff]/" + task.completeTimes;
			} else {
				labelName			+= "  [0eef48]" + progress + "/" + task.completeTimes;
			}
		}
		SetLabel( GetTrans( trans , "label_name") , labelName );//任务标题
        // Task tabs describe the task; the daily tab shows the card's activeness points through
        // text 2205.
        if(m_state != 2)
		{
			// completeType 19 fills the text with the monthly card state, and the special VIP task
			// fills it with the VIP level, where VIP 0 shows as 1.
			if(task.completeType == 19) {
				SetLabel( GetTrans( trans , "label_task") , "[cedfe7]" + TextData.GetText(task.taskInformation, new string[] {VipSys.Instance.GetYueKaState().ToString()}));
			} else if( task.completeType == (int)TaskCompleteType.TCT_VipLevel && task.ID == (int)SpecialTaskID.STID_VipLevel) {
				SetLabel( GetTrans( trans , "label_task") , "[cedfe7]" + TextData.GetText(task.taskInformation, new string[] {(VipSys.Instance.GetVipLv() > (int)VipSys.VipLevel.VL_0 ? VipSys.Instance.GetVipLv() : 1).ToString()}));
			} else {
                TaskStatus taskinfo = TaskSys.Instance.GetTask(id);
                // Unfinished tasks tied to an NPC name that NPC instead. NPC IDs above 100 are
                // offset by the player's country value, so 150 becomes 152 when that value is 2.
                if (taskinfo != null && taskinfo.m_state == TaskStateType.TST_UnFinish && task.npcID > 0)
                {
                    int fixnpcid = task.npcID;
                    if (fixnpcid > 100)
                    {
                        fixnpcid += CCountrySys.Instance.m_countryInfo.m_country;
                    }
                    ResNPC npcdata = ResourceSys.Instance.GetEntry<ResNPCList>(fixnpcid) as ResNPC;
                    SetLabel(GetTrans(trans, "label_task"), "[cedfe7]" + TextData.GetText(400753, new string[] { npcdata.name }));
				}else {
                    SetLabel(GetTrans(trans, "label_task"), "[cedfe7]" + task.taskInformation);
				}
			}
		} else {
			SetLabel( GetTrans( trans , "label_task") , "[cedfe7]" + TextData.GetText(2205, new string[]{task.active.ToString()}));
		}
		
		if ( type == 1 ) {
			// The go-ahead button appears only when skip is 1. For completeType 1 or 17 with a
			// nonzero param_1 level, it is grayed when checkLevelCanFightByLevelId returns false.
			SetActive(GetTrans( trans , "btn_goahead") , task.skip == 1 );							// 跳转字段skip为1时表示跳转
            if (task.completeType == 1 || task.completeType == 17)
            {
                if (task.param_1 != 0)
                {
                    SetGray(GetTrans(trans, "btn_goahead"), !CFuBenSys.Instance.checkLevelCanFightByLevelId(task.param_1));
                }
                else
                {
                    SetGray(GetTrans(trans, "btn_goahead"), false);
                }
            }
            else
            {
                SetGray(GetTrans(trans, "btn_goahead"), false);
            }
		}
		
		SetShareItem( trans , task );
	}
	
	/// <summary>
	/// Shows up to three reward icons on a card. VipLevel tasks take their items from a rate-drop
	/// entry. For the special VIP task, that entry is the first reward ID offset by VIP level minus
	/// one, so reward 500 at VIP 3 gives 502, and VIP 0 counts as 1. Other tasks use their reward
	/// list directly.
	/// </summary>
	private void SetShareItem( Transform trans , Task task_info ) {

		ResourceSys resSys					= GameRoot.GetGameSystem<ResourceSys>();
		ResItem resInfo						= null;
		List<RateDropItem> itemList			= new List<RateDropItem>();

		if (task_info.completeType == (int)TaskCompleteType.TCT_VipLevel) {
            if (task_info.ID == (int)SpecialTaskID.STID_VipLevel)
            {
                int currentvip = VipSys.Instance.GetVipLv() > (int)VipSys.VipLevel.VL_0 ? VipSys.Instance.GetVipLv() : 1;
				RateDrop _vip = (RateDrop)resSys.GetEntry<ResRateDropList>( (task_info.reward[0].id + currentvip - 1) );
				if( null != _vip ) {
					itemList = _vip.items;
				}
			} else {
				RateDrop _vip = (RateDrop)resSys.GetEntry<ResRateDropList>(task_info.reward[0].id);
				if( null != _vip ) {
					itemList = _vip.items;
				}
			}
		} else {
			itemList = task_info.reward;
		}
        SetSprite(GetTrans(trans, "ico_mission"), task_info.taskicon);

        Transform temp = null;
        string valueStr = "";

		// An empty list hides the reward title; the loop below then hides all three icons.
		if( itemList.Count == 0 ) {		// 不显示标题
			SetActive(GetTrans(trans, "reward_title"), false);
		}
		int i = 0;
        int j = -1;
        // i walks the first three entries and j is the last filled slot. Each empty or zero-num
        // entry hides slot 3-(i-j), so unused slots are hidden from the end backwards. Example:
        // one reward fills slot 0, then i=1 hides slot 2 and i=2 hides slot 1.
        for (; i < 3; ++i)
        {
            if (itemList.Count > i && itemList[i].num > 0)
            {
                if (itemList[i].id == (int)NetBaseItemID.NBI_Exp && CAccMgr.Instance.Level == playerLevelLimit)		// 等级达到上限时，经验换算为金币
                {
                    resInfo = (ResItem)resSys.GetEntry<ResItemsList>((int)NetBaseItemID.NBI_Gold);
                    valueStr = "×" + GetShowNumber((int)(itemList[i].num * ratioEXPToGold));
                }
                else
                {
                    resInfo = (ResItem)resSys.GetEntry<ResItemsList>(itemList[i].id);
                    valueStr = "×" + GetShowNumber(itemList[i].num);
                }

                bool isCard = false;
                string sprite = "";
                int quality = 0;
                // An item missing from the items table is looked up as a card; an entry found in
                // neither table is skipped without filling or hiding a slot.
                if (null == resInfo)
                {
                    CardState cardInfo = (CardState)resSys.GetEntry<ResCardStateList>(itemList[i].id);
                    if (null == cardInfo)
                    {
                        continue;
                    }
                    sprite = cardInfo.icon;
                    isCard = true;
                    quality = cardInfo.quality;
                }
                else
                {
                    sprite = resInfo.icon;
                }

                j++;
                temp = GetTrans(trans, "reward_ico_" + j);
                SetActive(temp, true);
                SetLabel(GetTrans(trans, "reward_value_" + j), valueStr);
                SetActive(GetTrans(temp, "frame"), true);
                SetSprite(temp, sprite);

                if (isCard)
                {
                    SetQulity(GetTrans(temp, "square_quality"), quality);
                }
                else
                {
                    // Items get their item quality frame and the gem check; cards get only their
                    // quality frame.
                    SetItemQulity(GetTrans(temp, "square_quality"), resInfo, true);
                    CheckGemIsCanShow(temp, resInfo, false, temp);
                }
            }
            else if (j < i)
            {
                SetActive(GetTrans(trans, "reward_ico_" + (3 - (i - j))), false);
            }
        }
	}
	
	/// <summary>
	/// Changes tab only when the button group accepts the click; forceClick is true only when
	/// DelayShowWindow reselects the remembered tab. The name is stored, mapped to m_state, and the
	/// list view is built and filled.
	/// </summary>
	private void HandleCilckBtnGroup( Transform trans , bool forceClick ) {
		if( m_btnGroup.ClickButton( trans , forceClick ) ) {
			m_lastClickName = trans.name;
            switch (trans.name)
            {
                case "task":
                    m_state = ETaskType.ET_Manual;
                    break;
                case "daily":
                    m_state = ETaskType.ET_Active;
                    break;
                case "award":
                    m_state = ETaskType.ET_VIP;
                    break;
                case "mainline":
                    m_state = ETaskType.ET_Mainline;
                    break;
            }
			InitTaskView();
		}
	}
	
	/// <summary>
	/// Order matters: the card width is adapted before DelayShowWindow triggers the first
	/// RefreshData through the tab click.
	/// </summary>
	private void InitWindowDetail() {
        SelfAdaptScreen();
		DelayShowWindow();
        InitTopBar();
	}

    private void SelfAdaptScreen()
    {
        if (m_isAdaptWindow)
        {
            return;
        }
        m_isAdaptWindow = true;
        SelfAdaptScale(GetTrans("task_scroll_root"), AdaptType.normal, AdaptType.normal, AdaptType.normal, AdaptType.normal);
        SelfAdaptScale(GetTrans("checkItemRoot"), AdaptType.rigid, AdaptType.normal, AdaptType.none, AdaptType.normal);
        Vector3 tempScale = SelfAdaptScale(GetTrans("activeness_scroll_root"), AdaptType.normal, AdaptType.normal, AdaptType.normal, AdaptType.normal);
        // A zero result keeps the default width of 892.
        if (tempScale != Vector3.zero && tempScale != m_taskScrollSize)
        {
            m_taskScrollSize = tempScale;
        }
    }
    /// <summary>
    /// Reactivates the roots hidden by CloseWindowDelayProcess, then reselects the remembered tab,
    /// defaulting to mainline on the first open; that sets m_state and fills the list.
    /// </summary>
    private void DelayShowWindow()
    {
        if (!GetTrans("normal_root").gameObject.activeSelf)
        {
            SetActive(GetTrans("normal_root"), true);
        }

        if (!GetTrans("menu").gameObject.activeSelf)
        {
            SetActive(GetTrans("menu"), true);
        }

        if (!GetTrans("activeness_scroll_root").gameObject.activeSelf)
        {
            SetActive(GetTrans("activeness_scroll_root"), true);
        }
        if (string.IsNullOrEmpty(m_lastClickName))
        {
            m_lastClickName = "mainline";
        }
        HandleCilckBtnGroup(GetTrans(m_lastClickName), true);

        TriggerNewPlayerGuideUIWindow();
	}

	/// <summary>
	/// Each scroll view is created on first use and reused afterwards; RefreshData indexes their
	/// pools, so they must exist before it runs.
	/// </summary>
	private void InitTaskView() {
		if(	m_state == ETaskType.ET_Manual ||
			m_state == ETaskType.ET_VIP ||
			m_state == ETaskType.ET_Mainline) {
			if(m_taskScrollView == null) {
				m_taskScrollView			= new TortaDorScollView( GetTrans("task_scroll_root") , m_taskGB, m_taskScale, ScrollViewDirection.SVD_Vertical);
			}
		} else if(m_state == ETaskType.ET_Active) {
			if(m_actScrollView == null) {
				m_actScrollView				= new TortaDorScollView( GetTrans("activeness_scroll_root") , m_actGB, m_actScale, ScrollViewDirection.SVD_Vertical );
			}
		}
		
		RefreshData();
	}
	
	/// <summary>
	/// When the server reports a task as not finished, the task list is fetched again, TaskSys is
	/// reinitialised and the cards are rebuilt to match.
	/// </summary>
	public void HandleError( SCPackage msg ) {
		CS_ERRNO errno				= msg.head.errno;
		switch( errno ) {
		case CS_ERRNO.ERRNO_TASK_NO_FINISH:
			WindowRoot.SendNetRequest( CS_CMD.CS_LOGIC_CMD_TASK_INFO , null, (SCPackage _msg) => {
                TaskSys.Instance.InitTask(_msg);
				RefreshData();
			});
			break;
		}
	}
	
	/// <summary>
	/// Commits task id. On success TaskSys records the claim, and a skill-point message is sent if
	/// any reward has ID 110000. The list and guide are updated, and a price bag chosen by
	/// ShowResultWindow opens its own window. Errors go to HandleError.
	/// </summary>
	private void SendReceiveReward( int id) {
		CSPackageBody _body			= new CSPackageBody();
		_body.taskCommit			= new CSTaskCommitReq();
		_body.taskCommit.id			= id;
		WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, _body, (SCPackage msg) => {
			
            TaskSys.Instance.ReceiveAward(id);
			
			Task _task		= (Task)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(id);
			if (null == _task) {
				return;
			}
            for (int i = 0; i < _task.reward.Count; i++)
            {
                if (_task.reward[i].id == 110000)
                {
                    PSkillSys.Instance.SendGetSkillpointMsg();
                }
            }
			RefreshData();
			SetNewPlayerGuide(id);
			if (null != m_rewardPriceBag) {
				HandlePriceBagWindow.InitData(m_rewardPriceBag, null, false );
				TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.pricebag_ui_window , true );
			}
		} , true, HandleError );
	}
	
	/// <summary>
	/// Set by ShowResultWindow and read in the reply handler of SendReceiveReward.
	/// </summary>
	private ResItem m_rewardPriceBag					= null;
	/// <summary>
	/// Builds the reward list for the completion popup, converting EXP to gold at the level cap and
	/// applying the same VIP rate-drop rules as SetShareItem.
	/// </summary>
	private void ShowResultWindow( TaskStatus taskData ) {
		ResourceSys resSys 								= GameRoot.GetGameSystem<ResourceSys>();
		Task task 										= taskData.m_task;
		List<RewardItem> itemList 						= new List<RewardItem>();
		List<RateDropItem> tempList 					= new List<RateDropItem>();
		string titleStr 								= TextData.GetText( EnumText.ET_CompleteTask , new string[] {task.taskName} );
		
		if(task.completeType == (int)TaskCompleteType.TCT_VipLevel) {
            if (task.ID == (int)SpecialTaskID.STID_VipLevel)
            {
                int currentvip = VipSys.Instance.GetVipLv() > (int)VipSys.VipLevel.VL_0 ? VipSys.Instance.GetVipLv() : 1;
				RateDrop _vip = (RateDrop)resSys.GetEntry<ResRateDropList>( (task.reward[0].id + currentvip - 1) );
				if( null != _vip ) {
					tempList = _vip.items;
				}
			} else {
				RateDrop _vip = (RateDrop)resSys.GetEntry<ResRateDropList>(task.reward[0].id);
				if( null != _vip ) {
					tempList = _vip.items;
				}
			}
		} else {
			tempList = task.reward;
		}
		
		ResItem itemInfo                = null;
		// The scan stops at the first item whose type is EP_Fenmo, leaving itemInfo on that item;
		// otherwise itemInfo holds the last item looked up.
		for( int i = 0 ; i < tempList.Count ; ++ i ) {
			RateDropItem it			    = tempList[i];
			if( it.id == (int)NetBaseItemID.NBI_Exp && CAccMgr.Instance.Level == playerLevelLimit ) {
				itemList.Add( new RewardItem((int)NetBaseItemID.NBI_Gold, (int)(it.num * ratioEXPToGold),0) );
			}else {
				itemList.Add( new RewardItem(it.id, it.num,0) );
			}
            itemInfo                    = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(it.id);
            if(null != itemInfo && itemInfo.type == (int)EquiptPosition.EP_Fenmo)
            {
                break;
            }
        }
		
		m_rewardPriceBag = null;
		// A Fenmo reward skips the completion popup and commits with the bag remembered for the
		// pricebag window. Other tasks store the reward data, open the completion popup and
		// commit.
		if( null != itemInfo && itemInfo.type == (int)EquiptPosition.EP_Fenmo ) {
			m_rewardPriceBag = itemInfo;
			SendReceiveReward( task.ID );
		} else {
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(titleStr, itemList));
            // m_isTaskOpen is set on every tab except the VIP one.
            if (m_state != ETaskType.ET_VIP)
            {
                HandleTaskResultWindow.m_isTaskOpen         = true;
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true , task.ID );
			SendReceiveReward( task.ID );
		}
	}
	
	// 领取活跃度奖励
	private void SendReceiveActiveReward( int id) {
		
		CSPackageBody _body			= new CSPackageBody();
		_body.taskActiveReward		= new CSTaskActiveRewardReq();
		_body.taskActiveReward.id	= id;
		// On success TaskSys marks the chest claimed, the chest is grayed at once and the list is
		// rebuilt; errors go to TaskSys.HandleError.
		WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_ACTIVE_REWARD, _body, (SCPackage msg) => {

            TaskSys.Instance.ReceiveActAward(id);
			
			SetActiveReceived( id );
			RefreshData();
		} , true, TaskSys.Instance.HandleError);
	}

	/// <summary>
	/// Gives a chest the same claimed look that SetActiveInfo uses: gray icon, picked mark, no
	/// glow.
	/// </summary>
	private void SetActiveReceived( int id ) {
		Transform actReceiveTran	= GetTrans(GetTrans("Activeness_Root") , "grade_" + id);
		SetGray( GetTrans( actReceiveTran , "ico") , true );
		SetActive(GetTrans(actReceiveTran, "picked"), true);
		SetActive(GetTrans(actReceiveTran, "fx_huoyue_tishi"), false);
	}
	
	/// <summary>
	/// Opens the completion popup for chest id, titled with the requirement followed by the
	/// daily-task text. SendReceiveActiveReward is stored in HandleTaskResultWindow.m_cbk, so the
	/// claim is sent through that callback.
	/// </summary>
	private void ShowActiveResultWindow( int id ) {
		ActiveReward activeInfo		= (ActiveReward)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActiveRewardList>(id);
		List<RewardItem> itemList	= new List<RewardItem>();
		string titleStr				= activeInfo.num + TextData.GetText(EnumText.ET_DailyTask);
		
		for (int i = 0; i < activeInfo.reward.Count; i++) {
			zenrelin.Item it					= activeInfo.reward[i];
			itemList.Add( new RewardItem(it.id, it.num,0) );
		}

        HandleTaskResultWindow.m_cbk = new HandleTaskResultWindow.OkCallBack(SendReceiveActiveReward);
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(titleStr, itemList));

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, id);
	}

	/// <summary>
	/// Task 10011 cancels guide module 40, and any claimed task may trigger the ReceiveTaskReward
	/// guide with its ID.
	/// </summary>
	private void SetNewPlayerGuide( int id ) {
		if( id == 10011 ) {
			NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module40);
		}
		if( NewPlayerGuideSys.Instance.IsNeedTrigger( NewPlayerGuideConditionType.ReceiveTaskReward ) ) {
			NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ReceiveTaskReward , new string[] {id.ToString()} );
		}
	}

	/// <summary>
	/// Passes drag locking on to whichever list views exist.
	/// </summary>
	public override void SetScrollViewCanDrag( bool canDrag ) {
		base.SetScrollViewCanDrag( canDrag );
		if( null != m_taskScrollView ) {
			m_taskScrollView.SetCanDrag( canDrag );
		}
		if( null != m_actScrollView ) {
			m_actScrollView.SetCanDrag( canDrag );
		}
	}
}
