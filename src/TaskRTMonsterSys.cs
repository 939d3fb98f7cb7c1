/*
 * Drives collecting from a world object once navigation reaches it. HandleRTMonsterNavSuccess
 * stores the target, turns the camera to it and stops path searching; for mineral,
 * guild-collection and fishing-ground types it stages display data and raises a prepare event.
 * When UI_Msg_CountryPrepare comes back with CPT_RTMonster, OnCountryPrepareSuccess registers
 * OnCollectEnd as the collection window's success callback, opens the window and starts a
 * stoppable sound. OnCollectEnd clears those, and on success either reports a gift box or ends the
 * target, then after 0.3 s re-issues a move-to event if the related task is still accepted. Init
 * must run first so Instance is set and the listener is registered.
 */
using tortador;
using UnityEngine;

public class TaskRTMonsterSys : ISystem
{
	public static TaskRTMonsterSys Instance;

	private const string m_focusStr = "focus";

	private RTObject m_targetMonster;

	/// <summary>
	/// Cached on first access through TaskCollectWinodw; a null lookup result is retried on the
	/// next access.
	/// </summary>
	private TaskCollectionWindow _taskCollectionWinodw;

	public RTObject Target => m_targetMonster;

	private TaskCollectionWindow TaskCollectWinodw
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
		// Instance stays null until Init has run.
		Instance = this;
		SetEventListener();
	}

	private void SetEventListener()
	{
		EventSys.Instance.AddHander(EEventType.UI_Msg_CountryPrepare, OnCountryPrepareSuccess);
	}

	public void HandleRTMonsterNavSuccess(RTObject targetMonster)
	{
		m_targetMonster = targetMonster;
		EventSys.Instance.AddEvent(EEventType.CGG_LOOK_AT_NPC, m_targetMonster.transform, null);
		EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1, null);
		// The case is chosen from the type in the resource ID, not m_rtType; other types get only
		// the look-at and path stop.
		switch ((RTObjectMainMgr.RTObjectType)m_targetMonster.m_rtObjectData.m_ID.m_resID.type)
		{
		case RTObjectMainMgr.RTObjectType.Mineral:
		case RTObjectMainMgr.RTObjectType.GuildCollection:
		case RTObjectMainMgr.RTObjectType.FishGround:
			StartRTMonsterCollect();
			break;
		}
	}

	private void StartRTMonsterCollect()
	{
		if (!CheckCanRTMonsterCollect())
		{
			return;
		}
		TaskCollectionWindow.CollectShowData collectShowData = new TaskCollectionWindow.CollectShowData();
		collectShowData.collectStr = m_targetMonster.m_rtObjectData.m_tableData.actText;
		// The table's collectTime is passed through ConstantsData.GetValue rather than used
		// directly as the duration.
		collectShowData.collectTime = ConstantsData.GetValue(m_targetMonster.m_rtObjectData.m_tableData.collectTime);
		// Parked in the temp pool for the collection window to read when it opens.
		UITempDataPool.InsetData(EnumUITempData.ETD_CollectionData, collectShowData);
		// Collection does not start here; it continues in OnCountryPrepareSuccess when the prepare
		// event returns with CPT_RTMonster.
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare, CountryPrepareType.CPT_RTMonster);
		if (m_targetMonster.m_rtType == RTObjectMainMgr.RTObjectType.GuildCollection)
		{
			DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_GuildCollect);
		}
	}

	private void OnCollectEnd(SCPackage msg, bool isSuc)
	{
		// Cleared first so the same callback is not kept for a later collection.
		TaskCollectionWindow.m_collectSuccessCb = null;
		SoundManager.instance.StopPlaySounds(EnumUISounds.ES_Collect_During);
		// On failure or a missing target, only the sound stop and SelfNavData reset happen.
		if (isSuc && !(m_targetMonster == null))
		{
			if (m_targetMonster.m_rtType == RTObjectMainMgr.RTObjectType.GiftBox)
			{
				EventSys.Instance.AddEventNow(EEventType.CollectGiftBoxSuc, m_targetMonster, null);
			}
			else if (m_targetMonster.m_rtType == RTObjectMainMgr.RTObjectType.GuildCollection)
			{
				// An already dead target gets the delayed follow-up at once; otherwise the
				// callback is attached to m_afterDeathCB before KilledBySelf is called, so it runs
				// after the death.
				if (m_targetMonster.CreatureState == Creature.CreatureGameState.CGS_Death)
				{
					TimerSys.Instance.AddTimerEventByLeftTime(delegate
					{
						if (TaskSys.Instance.GetGuildCollectLine().m_state == TaskStateType.TST_Accepted)
						{
							EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, RTObjectMainMgr.RTObjectType.GuildCollection, RTObjectMainMgr.RTObjectType.GuildCollection);
						}
					}, 0.3f);
				}
				else
				{
					((RTGuildCollection)m_targetMonster).m_afterDeathCB = delegate
					{
						TimerSys.Instance.AddTimerEventByLeftTime(delegate
						{
							if (TaskSys.Instance.GetGuildCollectLine().m_state == TaskStateType.TST_Accepted)
							{
								EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, RTObjectMainMgr.RTObjectType.GuildCollection, RTObjectMainMgr.RTObjectType.GuildCollection);
							}
						}, 0.3f);
					};
					m_targetMonster.KilledBySelf();
				}
			}
			else if (m_targetMonster.CreatureState == Creature.CreatureGameState.CGS_Death)
			{
				// Copied into a local so the delayed check does not read m_targetMonster, which
				// may point elsewhere 0.3 s later.
				int taskId = m_targetMonster.m_rtObjectData.m_tableData.taskID;
				TimerSys.Instance.AddTimerEventByLeftTime(delegate
				{
					if (TaskSys.Instance.HasTask(taskId) == TaskStateType.TST_Accepted)
					{
						EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, RTObjectMainMgr.RTObjectType.Mineral, RTObjectMainMgr.RTObjectType.Mineral);
					}
				}, 0.3f);
			}
			else
			{
				// The follow-up is attached to m_afterDeathCB before KilledBySelf is called, so it
				// runs once the target has died.
				int taskId = m_targetMonster.m_rtObjectData.m_tableData.taskID;
				((RTMineral)m_targetMonster).m_afterDeathCB = delegate
				{
					TimerSys.Instance.AddTimerEventByLeftTime(delegate
					{
						if (TaskSys.Instance.HasTask(taskId) == TaskStateType.TST_Accepted)
						{
							EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, RTObjectMainMgr.RTObjectType.Mineral, RTObjectMainMgr.RTObjectType.Mineral);
						}
					}, 0.3f);
				};
				m_targetMonster.KilledBySelf();
			}
		}
		// Runs on both success and failure.
		SceneManager.Instance.SelfNavData = null;
	}

	private bool CheckCanRTMonsterCollect()
	{
		return true;
	}

	private void OnCountryPrepareSuccess(EEventType eventId, object p1, object p2)
	{
		// p1 is unboxed to CountryPrepareType; prepare results of any other type are ignored here.
		CountryPrepareType countryPrepareType = (CountryPrepareType)p1;
		if (countryPrepareType == CountryPrepareType.CPT_RTMonster)
		{
			TaskCollectionWindow.m_collectSuccessCb = OnCollectEnd;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, true, 4, "");
			SoundManager.instance.PlayCanStopSounds(EnumUISounds.ES_Collect_During, true);
		}
	}
}
