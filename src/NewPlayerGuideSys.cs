/*
 * Runs the new-player guide and stores its progress on the server as a client-store value of type
 * 2, a string of "module,step," pairs in which step 0 marks a finished module. Each parse of that
 * string, on pull or after a local push, sorts table modules into finished, unfinished and
 * part-done sets. From these it rebuilds m_guides, the per-module step lists sorted by readID, and
 * m_needTriggerType, the condition types the next steps wait for. Game code calls Trigger, which
 * queues a condition. SysUpdate hands queued and held conditions to TriggerImmediate, which either
 * starts the first step of a queued module or advances the running one and pushes progress.
 * Conditions that arrive while triggering is blocked are held and retried every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using ProtoBuf;

/// <summary>
/// Other code reaches the system through the static Instance. All guide state below belongs to the
/// instance and is rebuilt from the stored progress string.
/// </summary>
public class NewPlayerGuideSys : ISystem
{
    /// <summary>Guide kind, the execution's int param 0 (1 has no target).</summary>
    public enum GuiderType
    {
        Click = 0,
    }

	/// <summary>
	/// Assigned in Init and set back to null in Release.
	/// </summary>
	public static NewPlayerGuideSys Instance = null;

	/// <summary>
	/// Module IDs taken from the progress string, with duplicates kept out by AddFinishedGuide. A
	/// module stays here for the rest of the session unless a re-parse clears the list.
	/// </summary>
	List<int> m_finishedGuides;
	/// <summary>
	/// Table modules that have no pair in the progress string. SetCanBeTriggeredGuide queues all of
	/// them, and TriggerImmediateNull may finish them early when they fall out of level, scene or
	/// open time.
	/// </summary>
	List<int> m_unFinishedGuides;

	/// <summary>
	/// module, steps
	/// </summary>
	TortaDorDictionary<int, List<NewPlayerGuideModule>> m_guides;

	/// <summary>
	/// Conditions that CanTriggerImmediate rejected. SysUpdate retries them each frame and drops an
	/// entry once TriggerImmediate returns true. AddHoldCondition uses Equals, so an entry that
	/// fails again stays where it is and is not added twice.
	/// </summary>
	List<NewPlayerGuideStepConditionData> m_holdNpgtds;

	/// <summary>
	/// Delayed trigger slots. m_frame -1 marks a free slot for reuse, and a positive value is the
	/// frame the condition was queued on. A slot is processed once frameCount passes that value, so
	/// a condition queued on frame f is first tried on frame f+1.
	/// </summary>
	List<NewPlayerGuideTriggerData> m_npgtds;

	/// <summary>
	/// Condition types the currently relevant steps listen for. SetCanBeTriggeredType rebuilds the
	/// set from scratch, and IsNeedTrigger exposes it to callers.
	/// </summary>
	HashSet<NewPlayerGuideConditionType> m_needTriggerType;

	/// <summary>
	/// Special condition types, maintained only through NeedTriggerSp and RemoveNeedTriggerSp. None
	/// of the rebuild methods touch this list.
	/// </summary>
	List<NewPlayerGuideConditionSpType> m_needTriggerSpType;

	/// <summary>
	/// Backing field of m_curGuide: the step module being run, or null when no guide is active.
	/// </summary>
	NewPlayerGuideModule _m_curGuide;

	NewPlayerGuideModule m_curGuide
	{
		get{
			return _m_curGuide;
		}
		set{
			_m_curGuide = value;
		}
	}

	/// <summary>
	/// First string parameter of each Special condition that went through TriggerDelay or
	/// YieldTrigger, without duplicates. Callers read it with CheckSpecialParam.
	/// </summary>
	List<string> m_specialParams;

	List<int> m_skipedGuides;

	/// <summary>
	/// Names passed to ClickedSkillBtn, without duplicates.
	/// </summary>
	List<string> m_clickedSkillBtns;

	/// <summary>
	/// Guide table rows grouped by module ID and filled by InitGuideTableData. Rows with a negative
	/// step ID are left out. Finding last steps, looking up rows and building step modules all go
	/// through this map.
	/// </summary>
	Dictionary<int, List<ResGuide>> m_tableDatas;

	/// <summary>
	/// For a module saved part-way through, the step modules built from the saved step's preStep
	/// list. SetCanBeTriggeredGuide puts that same list object into m_guides.
	/// </summary>
	Dictionary<int, List<NewPlayerGuideModule>> m_preSteps;

	/// <summary>
	/// Created empty by InitSpecialExecuteID and read by IsExecuteIDSpecial.
	/// </summary>
	List < int > m_specialExecuteID;

	/// <summary>
	/// Index of m_curGuide within m_guides[its module]. TriggerImmediateNull sets it to 0 when a
	/// module starts, and SetNextStep increments it.
	/// </summary>
	int m_curStepID;

	/// <summary>
	/// Last progress string accepted from the server, for example "3,2,7,0,": module 3 at step 2,
	/// module 7 finished. Both PushGuideData overloads split it, so it must be set before any push.
	/// </summary>
	string m_syncData;

	/// <summary>
	/// Read by CheckLoadAB; Reset sets it back to false.
	/// </summary>
	bool m_hasLoadAb;

	/// <summary>
	/// Set when a module's last step is pushed, and cleared by the push's success or failure
	/// handler. While it is set, CanTriggerImmediate refuses conditions unless the guide window is
	/// open.
	/// </summary>
	bool m_isWaitSrv;

	/// <summary>
	/// Set while a guide reward request is in flight. Triggering is blocked until the reply arrives
	/// or the request fails.
	/// </summary>
	bool m_isWaitAddItem;

	/// <summary>
	/// True only while a step's Execute or End is running. A TriggerImmediate reached from inside
	/// those calls is held and retried later, not processed in the middle of the step change.
	/// </summary>
	bool m_lock;

	/// <summary>
	/// Taps counted by UpdateInput while a step shows its finger or text. It goes back to 0
	/// whenever a step executes and after each prompt at 10 taps.
	/// </summary>
	int m_inputCount;

	/// <summary>
	/// Set to true when the GuideUIShowTimeEnd event arrives.
	/// </summary>
	public static bool m_canClickBtn = true;

	/// <summary>
	/// OnExecute sets this to two frames after the frame a step executed on.
	/// </summary>
	public static int m_canClickBtnFrame = 0;

	bool m_prevNetCBDone;

	/// <summary>
	/// Armed when a step ends and the module has a following step in a state that allows timing.
	/// While armed, UpdateTime counts toward m_cancelGuideTime.
	/// </summary>
	bool m_canUpdateTimeForSkip;

	/// <summary>
	/// Seconds accumulated by UpdateTime. It restarts at 0 whenever a step executes.
	/// </summary>
	float m_updateTimeForSkipInterval;

	/// <summary>
	/// Read once in Init from ConstantsData. When m_updateTimeForSkipInterval reaches it,
	/// UpdateTime force-finishes the running guide.
	/// </summary>
	float m_cancelGuideTime;

	/// <summary>
	/// Public flags set outside this class. UpdateInput counts taps only while at least one of them
	/// is true.
	/// </summary>
	public bool m_isShowFinger = false;	
	public bool m_isShowText = false;

	/// <summary>
	/// Sets m_isControlUpdate before base.Init runs. In a pre-publish build Init returns right
	/// after creating the collections, so no event handler is registered and m_specialExecuteID
	/// stays null. SysUpdate also returns early in that build.
	/// </summary>
	public override void Init ()
	{
		m_isControlUpdate = true;
		base.Init();
		Instance = this;
		m_finishedGuides = new List<int>();
		m_unFinishedGuides = new List<int>();
		m_guides = new TortaDorDictionary<int, List<NewPlayerGuideModule>>(null, null);
		m_holdNpgtds = new List<NewPlayerGuideStepConditionData>();
		m_npgtds = new List<NewPlayerGuideTriggerData>();
		m_needTriggerType = new HashSet<NewPlayerGuideConditionType>();
		m_needTriggerSpType = new List<NewPlayerGuideConditionSpType>();
		m_curGuide = null;
		m_specialParams = new List<string>();
		m_skipedGuides = new List<int>();
		m_clickedSkillBtns = new List<string>();
		m_tableDatas = new Dictionary<int, List<ResGuide>>();
		m_preSteps = new Dictionary<int, List<NewPlayerGuideModule>>();
		m_isWaitSrv = false;
		m_isWaitAddItem = false;
		m_lock = false;
		m_inputCount = 0;
		m_cancelGuideTime = ConstantsData.GetValue(260002);

		if(Version.Instance.CheckIsPrePublish())
		{
			return;
		}

		//特殊ID
		InitSpecialExecuteID();

		EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
		// p1 and p2 are read as bool, and a null counts as false.
		eventSys.AddHander(EEventType.UI_Msg_BoomTimeUI, (eventId, p1, p2) => {
			HandleLevelEnd(p1 != null && (bool)p1, p2 != null && (bool)p2);
		});
		// On level-up, modules now past their max level are finished first. The trigger data is
		// rebuilt either by the callback or, when modules were skipped, by the re-parse after the
		// push reply.
		eventSys.AddHander(EEventType.PlayerLevelUp, (eventId, param1, param2) => {
			CheckGuideByLevel(() => {
				SetCanBeTriggeredData();
			});
		});
		eventSys.AddHander(EEventType.GuideUIShowTimeEnd, (eventId, param1, param2) => {
			OnGuideUIShowTimeEnd();
		});
		eventSys.AddHander(EEventType.EnterStateFinish, OnChangeState);
		eventSys.AddHander(EEventType.PlayerLevelUpFinish, OnPlayerLevelUp);
	}

	/// <summary>
	/// Clears progress and guide state. m_updateInterval, m_cancelGuideTime, m_specialExecuteID,
	/// the static click flags and the registered event handlers are left as they are.
	/// </summary>
	public override void Reset ()
	{
		m_finishedGuides.Clear();
		m_unFinishedGuides.Clear();
		m_guides.Clear();
		m_holdNpgtds.Clear();
		m_npgtds.Clear();
		m_needTriggerType.Clear();
		m_needTriggerSpType.Clear();
		m_curGuide = null;
		m_specialParams.Clear();
		m_skipedGuides.Clear();
		m_clickedSkillBtns.Clear();
		m_tableDatas.Clear();
		m_preSteps.Clear();
		m_curStepID = 0;
		m_syncData = null;
		m_hasLoadAb = false;
		m_isWaitSrv = false;
		m_isWaitAddItem = false;
		m_lock = false;
		m_inputCount = 0;
		m_canUpdateTimeForSkip = false;
	}

	bool CheckHasWepon()
	{
		return EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true) != null;
	}

	/// <summary>
	/// True when the account is at level 4 or above and no card is enabled. For example, level 5
	/// with 0 enabled cards gives true, and level 3 gives false whatever the card count.
	/// </summary>
	bool CheckHasCardInLv4()
	{
		var lv = CAccMgr.Instance.Level;
		var cardCount = CCardSys.Instance.GetEnableCardList(0, false).Count;
		return (lv >= 4 && cardCount <= 0);
	}

	bool CheckHasSecondWeaponInLv15()
	{
		return false;
	}

	void InitSpecialExecuteID()
	{
		m_specialExecuteID = new List<int>();
	}

	/// <summary>
	/// Clears only the static Instance. The collections and event handlers stay in place.
	/// </summary>
	public override void Release ()
	{
		Instance = null;
	}

	/// <summary>
	/// Replaces the whole stored progress with "-1". On the reply it drops the queued modules, the
	/// trigger types and the running guide. Any later parse of "-1" returns early in
	/// OnPullGuideDataSuc, so no guide is rebuilt after that.
	/// </summary>
	public void Skip()
	{
		var recs = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGuideList>();
		var body = new tortador.CSPackageBody();
		body.clientstoreSetReq = new tortador.CSClientStoreSetReq();
		body.clientstoreSetReq.type = 2;
		body.clientstoreSetReq.value = "-1";
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, body, (msg)=>{
			m_needTriggerType.Clear();
			m_guides.Clear();
			m_curGuide = null;
		}, null, true, false, new CNetSendOption(-1, true, 8000));
	}

	/// <summary>
	/// Marks the running module finished by pushing its highest table step with isFinishModule,
	/// which stores step 0. SetFinishGuideData then clears m_curGuide and removes the module from
	/// the queues. When the module has no table rows, the last step is 0 and the push returns
	/// early, but the local finish still happens.
	/// </summary>
	public void FinishCurGuide(bool force = false)
	{
		if(NullUtil.IsNull(m_curGuide))
		{
			return;
		}

		if(force)
		{
			m_curGuide.ForceEnd();
		}

		// 最后一步
		var lastStep = GetLastStepOfModule(m_curGuide.ID.ModuleID);
		var guideID = new ResGuideID();
		guideID.ModuleID = m_curGuide.ID.ModuleID;
		guideID.ID = lastStep;
		PushGuideData(guideID, true);
		SetFinishGuideData();
	}

	/// <summary>
	/// Saves the current step's ID, then SetNextStep either moves to the module's next step or, on
	/// the last step, pushes the module as finished.
	/// </summary>
	public void FinishCurStep(bool force = false)
	{
		if(NullUtil.IsNull(m_curGuide))
		{
			return;
		}

		if(force)
		{
			m_curGuide.ForceEnd();
		}

		PushGuideData(m_curGuide.ID);

		SetNextStep();
	}

	/// <summary>
	/// Stores a finished marker for moduleID and nothing else. Callers pair it with
	/// SetFinishGuideData to update the local lists.
	/// </summary>
	void FinishGuide(int moduleID)
	{
		var lastStep = GetLastStepOfModule(moduleID);
		var guideID = new ResGuideID();
		guideID.ModuleID = moduleID;
		guideID.ID = lastStep;
		PushGuideData(guideID, true);
	}

	/// <summary>
	/// Modules already finished are ignored. With force and a running guide, that guide is
	/// force-ended and guideType is marked finished; SetFinishGuideData clears m_curGuide only when
	/// guideType is the running module. With force and no running guide nothing happens. Without
	/// force, a module that is not running is finished, and cancelling the running module does
	/// nothing.
	/// </summary>
	public void CancelGuide(NewPlayerGuideModuleType guideType, bool force = false)
	{
		if(m_finishedGuides.Contains((int)guideType))
		{
			return;
		}
		var gt = (int)guideType;
		if(force)
		{
			if(m_curGuide != null)
			{
				m_curGuide.ForceEnd();
				SetFinishGuideData(gt);
				FinishGuide(gt);
				return;
			}
		}
		else if(m_curGuide == null || (m_curGuide != null && gt != m_curGuide.ID.ModuleID))
		{
			if(!m_finishedGuides.Contains(gt))
			{
				SetFinishGuideData(gt);
				FinishGuide(gt);
				return;
			}
			return;
		}
	}

	/// <summary>
	/// Largest step ID among the module's table rows, or 0 for an unknown module. For example, rows
	/// 1, 2 and 5 give 5.
	/// </summary>
	int GetLastStepOfModule(int moduleID)
	{
		if(!m_tableDatas.ContainsKey(moduleID))
		{
			return 0;
		}

		int lastStep = 0;
		var resGuides = m_tableDatas[moduleID];
		for(int i = 0; i < resGuides.Count; i++)
		{
			var resGuide = resGuides[i];
			lastStep = resGuide.ID.ID > lastStep ? resGuide.ID.ID : lastStep;
		}

		return lastStep;
	}
		
	float m_updateInterval;
	/// <summary>
	/// Adds deltaTime on each call and, once 3 seconds have built up, composes text describing
	/// either the modules waiting for a trigger or the current step's begin or end conditions (type
	/// and parameters).
	/// </summary>
	void UpdateGuide()
	{
		if(m_guides == null)
		{
			return;
		}
		m_updateInterval += Time.deltaTime;
		if(m_updateInterval >= 3)
		{
			m_updateInterval = 0;
			if(m_curGuide == null)
			{
				var statusText = "当前没有正在执行的指引,模块";
				for (int k = 0; k < m_guides.Count; k++) {
					statusText += m_guides.GetKey(k).ToString ();
					statusText += ",";
				}
				statusText += "正在等待条件触发执行";
				return;
			}
			else
			{
				if(m_curGuide.m_step.m_isExec)
				{
					if(!m_curGuide.m_step.m_isEnd)
					{
						foreach(var item in m_curGuide.m_step.m_end)
						{
							var str = "";
							str = str + "条件" + m_curGuide.m_step.m_end.IndexOf(item) + " ";
							str += ((int)item.m_type).ToString() + " ";
							for(int i = 0; i < item.m_params.Count; i++)
							{
								str += item.m_params[i] + " ";
							}
						}
					}

				}
				else
				{
					foreach(var item in m_curGuide.m_step.m_begin)
					{
						var str = "";
						str = str + "条件" + m_curGuide.m_step.m_begin.IndexOf(item) + " ";
						str += ((int)item.m_type).ToString() + " ";
						for(int i = 0; i < item.m_params.Count; i++)
						{
							str += item.m_params[i] + " ";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Order each frame: the skip timer, then held conditions, then delayed slots, then tap
	/// counting.
	/// </summary>
	public override void SysUpdate ()
	{
		base.SysUpdate();

		if(Version.Instance.CheckIsPrePublish())
		{
			return;
		}

		UpdateTime();

		if(!NullUtil.IsNull(m_holdNpgtds) && m_holdNpgtds.Count > 0)
		{
			// Registers the guide window with the window manager before any held condition can
			// open it.
			CheckLoadAB();
			// Walks backward so that RemoveAt does not shift entries that have not been visited
			// yet.
			for(int i = m_holdNpgtds.Count - 1; i >= 0; i--)
			{
				var holdnpgtd = m_holdNpgtds[i];
				if(holdnpgtd != null)
				{
					if(TriggerImmediate(ref holdnpgtd))
					{
						m_holdNpgtds.RemoveAt(i);
					}
				}
			}
		}

		if(m_npgtds != null)
		{
			for(int j = 0; j < m_npgtds.Count; j++)
			{
				var npgtd = m_npgtds[j];
				if(npgtd != null)
				{
					// A failed attempt raises m_frame to the current frame, so the slot is tried
					// again on every following frame until it succeeds and becomes free (-1).
					if(m_npgtds[j].m_frame > 0 && UnityEngine.Time.frameCount > m_npgtds[j].m_frame)
					{
						TriggerDelay(ref npgtd);
					}
				}
			}
		}

		UpdateInput();
	}

	/// <summary>
	/// Until m_hasLoadAb is true, asks the window manager to set up the guide window with RST_Never
	/// storage. SysUpdate calls it whenever conditions are held.
	/// </summary>
	void CheckLoadAB()
	{
		if (!m_hasLoadAb)
		{
			TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, RessStorgeType.RST_Never,"");
		}
	}

	/// <summary>
	/// Reads the type 2 client store. A reply goes to OnPullGuideDataSuc as a pull, which
	/// reclassifies every module; failure goes to the empty OnPullGuideDataFailed.
	/// </summary>
	void PullGuideData()
	{
		var body = new tortador.CSPackageBody();
		body.clientstoreGetReq = new tortador.CSClientStoreGetReq();
		body.clientstoreGetReq.type = 2;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, body, (msg) => {
			OnPullGuideDataSuc(msg, true);
		}, OnPullGuideDataFailed);
	}

	/// <summary>
	/// With isPull false (a local re-parse after a push), the running module is skipped, so it ends
	/// up in neither list and its steps stay as built. For each other module, the first matching
	/// pair decides: step 0, or a saved step whose preStep is empty or starts with 0, means
	/// finished; any other saved step builds pre-steps. A module with no pair counts as unfinished.
	/// </summary>
	public void OnPullGuideDataSuc(tortador.SCPackage msg, bool isPull)
	{
		// "-1" is the value Skip writes. Nothing is rebuilt for it, and on a pull
		// NewPlayerSysInitFinished is not raised.
		if(msg.body.clientstoreGetRsp.value.Equals("-1"))
		{
			return;
		}

		// Safe to call on every parse: rows already present in m_tableDatas are not added again.
		InitGuideTableData();

		m_finishedGuides.Clear();
		m_unFinishedGuides.Clear();
		m_preSteps.Clear();
		m_syncData = msg.body.clientstoreGetRsp.value;
		// The trailing comma leaves an empty last element. Its parse fails before split[i + 1] is
		// read, so the loop never reads past the end. For example, "3,2,7,0," splits into five
		// elements and the fifth is skipped.
		var split = m_syncData.Split(',');
		foreach(var item in m_tableDatas)
		{
			var value = item.Value;
			var moduleID = item.Key;
			if(isPull || NullUtil.IsNull(m_curGuide) || moduleID != m_curGuide.ID.ModuleID)
			{
				bool hasData = false;
				for(int i = 0; i < split.Length; i += 2)
				{
					int mid;
					int sid;
					if(int.TryParse(split[i], out mid) && moduleID == mid && int.TryParse(split[i + 1], out sid))
					{
						hasData = true;
						var resGuideID = new ResGuideID();
						resGuideID.ModuleID = mid;
						resGuideID.ID = sid;

						// Example: for pair "3,2" where row (3,2) has preStep "0", module 3 counts
						// as finished. With preStep "1,2" it gets pre-steps instead.
						if(sid == 0 || IsPreStepEnd(resGuideID))
						{
							AddFinishedGuide(moduleID);
							RemoveUnFinishedGuide(moduleID);
						}
						else
						{
							SetPreSteps(resGuideID);
						}
						// Only the first pair for a module is used, so m_preSteps.Add inside
						// SetPreSteps runs at most once per module after the Clear above.
						break;
					}
				}
				if(!hasData)
				{
					//如果模块没开始过，视为在没完成
					AddUnFinishedGuide(moduleID);
				}
			}
		}

		// On a pull, the level check runs before the queues are rebuilt, and
		// NewPlayerSysInitFinished is raised right away. The rebuild itself may wait for the reply
		// to the level-skip push.
		if(isPull)
		{
			CheckGuideByLevel(() => {
				SetCanBeTriggeredData();
			});
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.NewPlayerSysInitFinished, null, null);
		}
		else
		{
			SetCanBeTriggeredData();
		}
	}

	/// <summary>
	/// Only the first element of preStep that is empty or numeric decides the result: "" gives
	/// true, "0,4" gives true, "2,3" gives false. A non-numeric element is passed over. A missing
	/// row, or no deciding element, gives false.
	/// </summary>
	bool IsPreStepEnd(ResGuideID ID)
	{
		var resGuide = GetGuide(ID);

		if(resGuide == null)
		{
			return false;
		}

		var arr1 = resGuide.preStep.Split(',');
		for(int i = 0; i < arr1.Length; i++)
		{
			if(arr1[i].Equals(""))
			{
				return true;
			}
			else
			{
				int step;
				if(int.TryParse(arr1[i], out step))
				{
					return step == 0;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Same result as GetLastStepOfModule: the largest step ID of the module, or 0 when the module
	/// is unknown.
	/// </summary>
	int GetMaxModuleStepID(int moduleID)
	{
		if(!m_tableDatas.ContainsKey(moduleID))
		{
			return 0;
		}

		var resGuides = m_tableDatas[moduleID];
		var curValue = 0;
		for(int i = 0; i < resGuides.Count; i++)
		{
			curValue = curValue > resGuides[i].ID.ID ? curValue : resGuides[i].ID.ID;
		}
		return curValue;
	}

	/// <summary>
	/// Linear search of the module's rows by step ID. Returns null when the module or the step is
	/// not in m_tableDatas.
	/// </summary>
	ResGuide GetGuide(ResGuideID ID)
	{
		if(!m_tableDatas.ContainsKey(ID.ModuleID))
		{
			return null;
		}
		var resGuides = m_tableDatas[ID.ModuleID];
		for(int i = 0; i < resGuides.Count; i++)
		{
			if(resGuides[i].ID.ID == ID.ID)
			{
				return resGuides[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Matches on the row's step field, not on ID.ID, and scans the whole guide table. It returns
	/// the first matching row's ID, or null.
	/// </summary>
	ResGuideID GetPreStepModule(int moduleID, int stepID)
	{
		foreach(var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGuideList>())
		{
			var resGuide = item.Value as ResGuide;
			if(resGuide.step == stepID && resGuide.ID.ModuleID == moduleID)
			{
				return resGuide.ID;
			}
		}

		return null;
	}

	/// <summary>
	/// The row for rgID must exist, since its preStep is read directly. Each number in preStep
	/// becomes a step module through GetPreStepModule, and each entry after the first takes the
	/// previous entry's execute ID. For example, "1,2" gives [step 1 with execute ID 0, step 2 with
	/// step 1's execute ID]. Entries whose Init fails are dropped.
	/// </summary>
	void SetPreSteps(ResGuideID rgID)
	{
		var guide = GetGuide(rgID);
		var arr1 = guide.preStep.Split(',');
		int p;
		var preSteps = new List<NewPlayerGuideModule>();
		for(int i = 0; i < arr1.Length; i++)
		{
			if(int.TryParse(arr1[i], out p))
			{
				NewPlayerGuideModule npgm = new NewPlayerGuideModule();
				var executeID = 0;
				if(i != 0)
				{
					if(preSteps.Count > 0)
					{
						executeID = preSteps[preSteps.Count-1].m_step.GetExecuteID();
					}
				}
				var resGuideID = GetPreStepModule(rgID.ModuleID, p);
				if(npgm.Init(resGuideID, executeID))
				{
					preSteps.Add(npgm);
				}
			}
		}
		m_preSteps.Add(rgID.ModuleID, preSteps);		
	}

	/// <summary>
	/// Groups every guide table row with a non-negative step ID under its module. The list order
	/// follows the table's enumeration order, and SetModuleSteps relies on that order when chaining
	/// execute IDs.
	/// </summary>
	void InitGuideTableData()
	{
		foreach(var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGuideList>())
		{
			var resGuide = item.Value as ResGuide;
			if(resGuide.ID.ID >= 0)
			{
				List<ResGuide> resGuides = null;
				var moduleID = resGuide.ID.ModuleID;
				if(!m_tableDatas.ContainsKey(moduleID))
				{
					resGuides = new List<ResGuide>();
					m_tableDatas.Add(moduleID, resGuides);
				}
				else
				{
					resGuides = m_tableDatas[moduleID];
				}
				
				if(!resGuides.Contains(resGuide))
				{
					resGuides.Add(resGuide);
				}
			}
		}
	}

	/// <summary>
	/// Guides are rebuilt before types because SetCanBeTriggeredType reads m_guides.
	/// </summary>
	void SetCanBeTriggeredData()
	{
		SetCanBeTriggeredGuide();
		SetCanBeTriggeredType();
	}

	/// <summary>
	/// True only when the row comparing equal to rgi has preStep exactly "0". No matching row gives
	/// false.
	/// </summary>
	bool CanStepFinishModule(ResGuideID rgi)
	{
		var values = m_tableDatas[rgi.ModuleID];
		if(NullUtil.IsNull(values) || values.Count <= 0)
		{
			return false;
		}

		for(int i = 0; i < values.Count; i++)
		{
			var item = values[i];
			if(item.ID == rgi)
			{
				return (item.preStep == "0");
			}
		}

		return false;
	}

	/// <summary>
	/// Appends step modules for rows whose step ID is above the last ID already in the list,
	/// skipping rows that already have a module. For example, a list ending at step 2 with rows 1
	/// to 4 gains steps 3 and 4. Each new module takes the execute ID of the list's last module,
	/// except for the first row.
	/// </summary>
	void SetModuleSteps(ref List<NewPlayerGuideModule> modules, int moduleID)
	{
		if(!m_tableDatas.ContainsKey(moduleID))
		{
			return;
		}
		var values = m_tableDatas[moduleID];
		if(NullUtil.IsNull(values) || values.Count <= 0)
		{
			return;
		}

		int lastStepID = 0;
		if(modules.Count > 0)
		{
			lastStepID = modules[modules.Count-1].ID.ID;
		}

		for(int i = 0; i < values.Count; i++)
		{
			if(lastStepID < values[i].ID.ID)
			{
				var module = HasGuideModuleInModules(ref modules, values[i].ID.ModuleID, values[i].ID.ID);
				if(module == null)
				{
					module = new NewPlayerGuideModule();
					var executeID = 0;
					if(i != 0)
					{
						executeID = modules[modules.Count-1].m_step.GetExecuteID();
					}
					module.Init(values[i].ID, executeID);
					modules.Add(module);
				}
			}
		}
	}

	/// <summary>
	/// Linear search using the module's Equals(moduleID, ID).
	/// </summary>
	NewPlayerGuideModule HasGuideModuleInModules(ref List<NewPlayerGuideModule> modules, int moduleID, int ID)
	{
		for(int i = 0; i < modules.Count; i++)
		{
			if(modules[i].Equals(moduleID, ID))
			{
				return modules[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Queues a module's steps unless the module is running, has pre-steps, or is unfinished; in
	/// those cases SetCanBeTriggeredGuide already queues it.
	/// </summary>
	void ForceAddModule(int moduleID)
	{
		if(m_curGuide != null)
		{
			if(m_curGuide.ID.ModuleID == moduleID)
			{
				return;
			}
		}
		if(m_preSteps.ContainsKey(moduleID))
		{
			return;
		}
		if(m_unFinishedGuides.Contains(moduleID))
		{
			return;
		}
			
		List<NewPlayerGuideModule> modules = null;
		if(m_guides.ContainsKey(moduleID))
		{
			modules = m_guides[moduleID];
		}
		else
		{
			modules = new List<NewPlayerGuideModule>();
			m_guides.Add(moduleID, modules);
		}

		SetModuleSteps(ref modules, moduleID);
	}


	/// <summary>
	/// m_guides is built from three sources in turn: modules with pre-steps, unfinished modules,
	/// and the running module. Finished modules are never added here.
	/// </summary>
	void SetCanBeTriggeredGuide()
	{
		//如果前置步骤没完成，将该模块添加到m_guide里
		foreach(var item in m_preSteps)
		{
			// When the module is not yet in m_guides, the m_preSteps list object itself is stored.
			// Later appends then show up in both dictionaries.
			var moduleSteps = item.Value;
			if(moduleSteps.Count > 0)
			{
				var moduleID = moduleSteps[0].ID.ModuleID;
				if(m_guides.ContainsKey(moduleID))
				{
					moduleSteps = m_guides[moduleID];
				}
				else
				{
					m_guides.Add(moduleID, moduleSteps);
				}
				SetModuleSteps(ref moduleSteps, moduleID);
			}
		}

		//将未完成的模块添加到m_guide里
		for(int i = 0; i < m_unFinishedGuides.Count; i++)
		{
			List<NewPlayerGuideModule> modules = null;
			var moduleID = m_unFinishedGuides[i];
			if(m_guides.ContainsKey(moduleID))
			{
				modules = m_guides[moduleID];
			}
			else
			{
				modules = new List<NewPlayerGuideModule>();
				m_guides.Add(moduleID, modules);
			}

			SetModuleSteps(ref modules, moduleID);
		}

		//将当前模块添加到m_guides
		if(!NullUtil.IsNull(m_curGuide) && !m_guides.ContainsKey(m_curGuide.ID.ModuleID))
		{
			List<NewPlayerGuideModule> modules = null;
			if(m_guides.ContainsKey(m_curGuide.ID.ModuleID))
			{
				modules = m_guides[m_curGuide.ID.ModuleID];
			}
			else
			{
				modules = new List<NewPlayerGuideModule>();
				m_guides.Add(m_curGuide.ID.ModuleID, modules);
			}

			SetModuleSteps(ref modules, m_curGuide.ID.ModuleID);
		}

		//按模块读取index排序
		m_guides.SortByValue((s1, s2) => {
			if(s1.Count > 0 && s2.Count > 0)
			{
				var module1 = s1[0];
				var module2 = s2[0];
				return module1.m_data.readID.CompareTo(module2.m_data.readID);
			}
			return 0;
		});
	}

	/// <summary>
	/// With a running guide: its own types, plus the next step of its module. When it is the
	/// module's last step, the first step of every queued module is used instead. For example, with
	/// 3 steps and m_curStepID 1, step index 2 is added; at index 2, all first steps are added. A
	/// running module missing from m_guides adds only its own types.
	/// </summary>
	void SetCanBeTriggeredType()
	{
		m_needTriggerType.Clear();
		if(!NullUtil.IsNull(m_curGuide))
		{
			m_curGuide.AddNeedTriggerType(ref m_needTriggerType);

			if(m_guides.ContainsKey(m_curGuide.ID.ModuleID))
			{
				var guides = m_guides[m_curGuide.ID.ModuleID];
				if(m_curStepID + 1 < guides.Count)
				{
					guides[m_curStepID + 1].AddNeedTriggerType(ref m_needTriggerType);
				}
				else
				{
					for (int i = 0; i < m_guides.Count; i++) {
						var modules = m_guides.GetValue(i);

						if (modules.Count > 0) {
							modules [0].AddNeedTriggerType (ref m_needTriggerType);
						}
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < m_guides.Count; i++) {
				var modules = m_guides.GetValue (i);

				if (modules.Count > 0) {
					modules [0].AddNeedTriggerType (ref m_needTriggerType);
				}
			}
		}
	}

	void AddNeedTriggerType(NewPlayerGuideConditionType type)
	{
		if(!m_needTriggerType.Contains(type))
		{
			m_needTriggerType.Add(type);
		}	
	}

	void OnPullGuideDataFailed()
	{
		
	}

	/// <summary>
	/// Marks each listed module finished: its saved pair's step becomes 0, or "module,0," is
	/// appended when it has none. The list is parsed locally on
	/// success, not pulled again. An empty list runs the action right away; otherwise the action is
	/// never invoked here.
	/// </summary>
	void PushGuideData(List<int> modules, Action action)
	{
		if(modules.Count <= 0)
		{
			if(!NullUtil.IsNull(action))
			{
				action();
			}
			return;
		}
		var split = m_syncData.Split(',');
		var appendModules = new List<int>(modules);
		for(int j = 0; j + 1 < split.Length; j += 2)
		{
			int mID;
			if(int.TryParse(split[j], out mID) && modules.Contains(mID))
			{
				split[j + 1] = "0";
				appendModules.Remove(mID);
			}
		}
		var value = "";
		for(int j = 0; j < split.Length; j++)
		{
			if(!split[j].Equals(""))
			{
				value = value + split[j] + ",";
			}
		}
		for(int i = 0; i < appendModules.Count; i++)
		{
			value = value + appendModules[i] + "," + 0 + ",";
		}
		var body = new CSPackageBody();
		body.clientstoreSetReq = new CSClientStoreSetReq();
		body.clientstoreSetReq.type = 2;
		body.clientstoreSetReq.value = value;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, body, (msg)=>{
			var scpackage = new SCPackage();
			scpackage.body = new SCPackageBody();
			scpackage.body.clientstoreGetRsp = new SCClientStoreGetRsp();
			scpackage.body.clientstoreGetRsp.value = body.clientstoreSetReq.value;
			// Re-parsing the sent value as a local, non-pull update stores it in m_syncData and
			// ends in SetCanBeTriggeredData.
			OnPullGuideDataSuc(scpackage, false);
		}, OnPushGuideDataFailed, true, false, new CNetSendOption(-1, true, 8000));
	}

	/// <summary>
	/// Steps at 0 or below, and a null ID, are not saved. An existing pair for the module gets the
	/// step, or 0 when isFinishModule is set. Otherwise a new pair is appended, with 0 when the
	/// step is the module's highest. For example, "3,2," with (3,3) gives "3,3,", and with (5,1)
	/// gives "3,2,5,1,".
	/// </summary>
	void PushGuideData(ResGuideID ID, bool isFinishModule = false)
	{
		if(NullUtil.IsNull(ID) || ID.ID <= 0)
		{
			return;
		}

		// While the last step is being saved, CanTriggerImmediate stops new triggers until the
		// reply or failure clears m_isWaitSrv.
		if(CheckIsLastStepInModule(ID))
		{
			m_isWaitSrv = true;
		}

		var body = new CSPackageBody();
		body.clientstoreSetReq = new CSClientStoreSetReq();
		body.clientstoreSetReq.type = 2;
		var split = m_syncData.Split(',');
		bool hasSetStep = false;
		for(int i = 0; i < split.Length; i += 2)
		{
			//数据格式 "1,3,"
			int mID;
			if(!split[i].Equals("") && int.TryParse(split[i], out mID) && mID == ID.ModuleID)
			{
				if(isFinishModule)
				{
					split[i + 1] = "0";
				}
				else
				{
					split[i + 1] = ID.ID.ToString();
				}
				hasSetStep = true;
				break;
			}
		}

		var value = "";
		if(hasSetStep)
		{
			for(int i = 0; i < split.Length; i++)
			{
				if(!split[i].Equals(""))
				{
					value = value + split[i] + ",";
				}
			}
		}
		else
		{
			int lastStep = GetLastStepOfModule(ID.ModuleID);
			value = m_syncData + ID.ModuleID + "," + (lastStep == ID.ID ? 0 : ID.ID) + ",";
		}


		body.clientstoreSetReq.value = value;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, body, (msg)=>{
			OnPushGuideDataSuc(msg, ID, body.clientstoreSetReq.value);
		}, OnPushGuideDataFailed, false, false, new CNetSendOption(-1, true, 8000));
	}

	/// <summary>
	/// Stores the confirmed string and rebuilds the queues and types. The finished and unfinished
	/// lists are not re-parsed here.
	/// </summary>
	private void OnPushGuideDataSuc(SCPackage msg, ResGuideID guideID, string syncData)
	{
		m_syncData = syncData;
		SetCanBeTriggeredData();
		m_isWaitSrv = false;
	}

	public bool CheckCurStepIsFirstStepInModule()
	{
		if(m_curGuide == null)
		{
			return false;
		}
		return CheckIsFirstStepInModule(m_curGuide.ID);
	}

	/// <summary>
	/// Any step ID of 1 or below counts as first.
	/// </summary>
	bool CheckIsFirstStepInModule(ResGuideID moduleID)
	{
		return moduleID.ID <= 1;
	}

	/// <summary>
	/// Compares the step ID with the module's row count. For example, with 3 rows, step 3 or higher
	/// counts as last. The module must be present in m_tableDatas.
	/// </summary>
	bool CheckIsLastStepInModule(ResGuideID moduleID)
	{
		var records = m_tableDatas[moduleID.ModuleID];
		return moduleID.ID >= records.Count;
	}

	void OnPushGuideDataFailed()
	{
		m_isWaitSrv = false;
	}

	/// <summary>
	/// Conditions go through the delayed slots and are first tried on the next SysUpdate frame,
	/// never during this call.
	/// </summary>
	void Trigger(NewPlayerGuideStepConditionData npgtd)
	{
		if(m_npgtds == null)
		{
			m_npgtds = new List<NewPlayerGuideTriggerData>();
		}
		AddTriggerData(ref npgtd);
	}

	/// <summary>
	/// Reuses the first free slot (m_frame -1) before growing the list, and stamps the current
	/// frame.
	/// </summary>
	void AddTriggerData(ref NewPlayerGuideStepConditionData npgtd)
	{
		for(int i = 0; i < m_npgtds.Count; i++)
		{
			if(m_npgtds[i].m_frame == -1)
			{
				m_npgtds[i].m_npgtd = npgtd;
				m_npgtds[i].m_frame = UnityEngine.Time.frameCount;
				return;
			}
		}
		m_npgtds.Add(new NewPlayerGuideTriggerData(UnityEngine.Time.frameCount, npgtd));
	}

	/// <summary>
	/// For a Special condition the first string parameter is recorded before the attempt;
	/// AddSpecialParam skips duplicates on retries. A failed attempt keeps the slot pending, a
	/// success frees it.
	/// </summary>
	void TriggerDelay(ref NewPlayerGuideTriggerData npgtd)
	{
		if(npgtd.m_npgtd.m_type == NewPlayerGuideConditionType.Special)
		{
			AddSpecialParam(npgtd.m_npgtd.GetStringParam(0));
		}
		if(!TriggerImmediate(ref npgtd.m_npgtd))
		{
			npgtd.m_frame++;
		}
		else
		{
			npgtd.m_frame = -1;
		}
	}

	/// <summary>
	/// Coroutine variant: it waits for end of frame, tries once, and if that fails tries once more
	/// after another end of frame. The second result is ignored.
	/// </summary>
	IEnumerator YieldTrigger(NewPlayerGuideStepConditionData npgtd)
	{
		yield return new WaitForEndOfFrame();

		if(npgtd.m_type == NewPlayerGuideConditionType.Special)
		{
			AddSpecialParam(npgtd.GetStringParam(0));
		}

		if(!TriggerImmediate(ref npgtd))
		{
			yield return new WaitForEndOfFrame();
			TriggerImmediate(ref npgtd);
		}
	}

	public void Trigger(NewPlayerGuideConditionType npgtt, params string[] values)
	{
		var npgtd = new NewPlayerGuideStepConditionData(npgtt, values);
		Trigger(npgtd);
	}

	public void Trigger(NewPlayerGuideConditionType npgtt, List<int> values)
	{
		var npgtd = new NewPlayerGuideStepConditionData(npgtt, values);
		Trigger(npgtd);
	}

	public void Trigger(NewPlayerGuideConditionType npgtt, Dictionary<int, List<float>> values)
	{
		var npgtd = new NewPlayerGuideStepConditionData(npgtt, values);
		Trigger(npgtd);
	}

	/// <summary>
	/// Equal conditions are held once, so retries of a held entry do not grow the list.
	/// </summary>
	void AddHoldCondition(NewPlayerGuideStepConditionData npgtd)
	{
		for(int i = 0; i < m_holdNpgtds.Count; i++)
		{
			if(m_holdNpgtds[i].Equals(npgtd))
			{
				return;
			}
		}
		m_holdNpgtds.Add(npgtd);
	}

	/// <summary>
	/// Checks run in order. m_lock blocks; an open guide window allows the trigger and skips every
	/// later check. Otherwise, in the main city with no step under way, a level-up or open popups
	/// block. So do a plot in game state, a pending save or reward, message animation,
	/// CFuBenSys.Instance.CheckInSaoDang(), and the task window open under a full-screen guide
	/// step. The result does not depend on npgtd.
	/// </summary>
	bool CanTriggerImmediate(NewPlayerGuideStepConditionData npgtd)
	{
		if(m_lock)
		{
			return false;
		}

		if(IsShowGuideWindow())
		{
			return true;
		}

		if(NullUtil.IsNull(m_curGuide) || !m_curGuide.m_step.m_isExec || m_curGuide.m_step.m_isEnd)
		{
			if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
			{
				if(CAccMgr.Instance.m_playerLvUp || PopupWindowManager.getinstance().GetPopWindowNum() > 0)
				{
					return false;
				}
			}
		}
		if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && CPlotSys.Instance.CheckIsPlayingPlot())
		{
			return false;
		}
		if(m_isWaitSrv || m_isWaitAddItem)
		{
			return false;
		}
		if(HandleMessageWindow.m_isPlayingAnimation)
		{
			return false;
		}
		
		if(CFuBenSys.Instance.CheckInSaoDang())
		{
			return false;
		}
		if (CheckOpenTaskWindow () && CheckGuideWindowFullScreen()) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// A current window other than the task NPC window gives false. A null root also gives false,
	/// because the cast then yields null.
	/// </summary>
	public bool CheckOpenTaskWindow()
	{
		WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot (new TortaDorWindowEnum[0]);
		if (windowRoot != null) {
			if (windowRoot.m_currentWindowEnum != TortaDorWindowEnum.task_npc_ui_window) {
				return false;
			}
		}
		var taskWindow = windowRoot as TaskNPCWindow;
		if (taskWindow == null) {
			return false;
		}
		
		return taskWindow.IsShowTaskWindow ();
	}

	//当前的指引是否需要全屏
	public bool CheckGuideWindowFullScreen()
	{
		if (m_curGuide == null) {
			return false;
		}
		if (m_curGuide.m_step == null) {
			return false;
		}
		if (m_curGuide.m_step.m_execute == null) {
			return false;
		}
		// True when the execute parameter 0 of the current step equals 1.
		return (m_curGuide.m_step.m_execute.GetIntParam (0) == 1);
	}

	/// <summary>
	/// A null condition counts as consumed (true). A blocked condition is held and returns false.
	/// Otherwise the work is dispatched on whether a guide is running, and the queues and types are
	/// rebuilt when the handler asks for it. The result is false only for a blocked condition or
	/// the circular case in the running-guide handler.
	/// </summary>
	public bool TriggerImmediate(ref NewPlayerGuideStepConditionData npgtd)
	{
		bool ret = true;
		var needSetTriggerType = false;
		if(NullUtil.IsNull(npgtd))
		{
			return true;
		}

		if(!CanTriggerImmediate(npgtd))
		{
			AddHoldCondition(npgtd);
			return false;
		}

		if(NullUtil.IsNull(m_curGuide))
		{
			TriggerImmediateNull(ref npgtd, ref needSetTriggerType, ref ret);
		}
		else
		{
			TriggerImmediate(ref npgtd, ref needSetTriggerType, ref ret);
		}

		if(needSetTriggerType)
		{
			SetCanBeTriggeredData();
		}

		return ret;
	}

	void SetCurStepID(int stepID)
	{
		m_curStepID = stepID;
	}

	int GetCurStepID()
	{
		return m_curStepID;
	}

	/// <summary>
	/// Requests the step's reward. m_isWaitAddItem blocks triggering until the reply or the failure
	/// handler clears it.
	/// </summary>
	void AddItem(NewPlayerGuideStep step)
	{
		m_isWaitAddItem = true;
		var body = new tortador.CSPackageBody();
		body.guideRewardReq = new tortador.CSGuideRewardReq();
		body.guideRewardReq.id = step.GetGuideID().ID;
		body.guideRewardReq.module = step.GetGuideID().ModuleID;
		body.guideRewardReq.step = step.GetExecuteID();
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GUIDE_REWARD, body, (msg)=>{
			m_isWaitAddItem = false;
		}, ()=>{
			m_isWaitAddItem = false;
		}, false, false, null, false);
	}

	/// <summary>
	/// Looks only at the first step of each queued module, in readID order. Modules out of level,
	/// scene or open time are collected and finished after the loop, which keeps m_guides unchanged
	/// while it is being iterated. The first module whose first step executes becomes current at
	/// index 0, and the scan stops there.
	/// </summary>
	void TriggerImmediateNull(ref NewPlayerGuideStepConditionData npgtd, ref bool needSetTriggerType, ref bool ret)
	{
		List<int> deleteIds = new List<int> ();

		var needType = needSetTriggerType;
		var npgtd1 = npgtd;
		for(int i = 0; i < m_guides.Count; i++)
		{
			var modules = m_guides.GetValue(i);
			if(modules.Count <= 0)
			{
				continue;
			}
			{
				var module = modules[0];
				if (module != m_curGuide) {
					var eligibleCheck = (int)module.IsEligible ();
					// IsEligible returns bit flags, and any one of these three bits removes the
					// module. Only modules in m_unFinishedGuides are removed; a module with
					// pre-steps is passed over for this condition.
					if ((eligibleCheck & (int)NewPlayerGuideCheckResult.LevelExceedError) != 0 || (eligibleCheck & (int)NewPlayerGuideCheckResult.SceneError) != 0 || (eligibleCheck & (int)NewPlayerGuideCheckResult.OpenTimeError) != 0) {
						if (!deleteIds.Contains (module.ID.ModuleID)) {
							if (m_unFinishedGuides.Contains (module.ID.ModuleID) == true) {
								deleteIds.Add (module.ID.ModuleID);
							}
						}
					} else {
						var step = module.GetCurStep ();
						var triggerCheck = (int)step.IsExecuteEligible (ref npgtd1);
						// A nonzero IsExecuteEligible result means the step is not waiting for
						// this condition, and the module is passed over without any action.
						if (triggerCheck == 0) {
							triggerCheck = (int)step.CanExecute (ref npgtd1);
							if (triggerCheck == 0) {
								m_lock = true;
								step.Execute ();
								m_lock = false;
								m_canUpdateTimeForSkip = false;
								m_updateTimeForSkipInterval = 0;
								m_inputCount = 0;
								m_curGuide = module;
								if (step.IsNeedAddItem ()) {
									AddItem (step);
								}
								EventSys.Instance.AddEventNow (EEventType.NewGuideTaskBegin, m_curGuide, null);

								PushGuideData (m_curGuide.ID);
								// Set after PushGuideData, which reads step data but not the
								// index.
								SetCurStepID (0);

								needType = true;
								OnExecute ();
								break;
							} else {
								int m = CantExecuteStep (triggerCheck, module, step);
								needType = true;
								// A Retry result (0) stops the scan, so later modules do not start
								// over this one; so does a skipped step whose next step now runs.
								if (m == 0 || !NullUtil.IsNull(m_curGuide)) {
									break;
								}
							}
						}
					}
				}
			}
		}
		needSetTriggerType = needType;
		npgtd = npgtd1;

		// The deferred finishes run after the scan. Each one drops the module from m_guides and
		// pushes its finished marker.
		for (int i = 0; i < deleteIds.Count; i++) {
			SetFinishGuideData (deleteIds [i]);
			FinishGuide (deleteIds [i]);
		}
		ret = true;
	}

	/// <summary>
	/// Flags are checked in priority order. A condition, too-small-level or module error applies
	/// the module's configured cantExecute action. Otherwise a step-scene error, with neither the
	/// not-first-step nor the card-preview flag set, skips the step. For example, ConditionError
	/// together with StepSceneError uses cantExecute. Returns -1 when no rule applies.
	/// </summary>
	int CantExecuteStep(int result, NewPlayerGuideModule module, NewPlayerGuideStep step)
	{
		int cantExecuteResult = -1;
		var cantExec = module.m_data.cantExecute;
		if((result & (int)NewPlayerGuideCheckResult.ConditionError) != 0)
		{
			cantExecuteResult = CantExecuteStep(cantExec, module, result);
		}
		else if((result & (int)NewPlayerGuideCheckResult.LevelSmallError) != 0)
		{
			cantExecuteResult = CantExecuteStep(cantExec, module, result);
		}
		else if((result & (int)NewPlayerGuideCheckResult.ModuleError) != 0)
		{
			cantExecuteResult = CantExecuteStep(cantExec, module, result);
		}
		else if((result & (int)NewPlayerGuideCheckResult.NotBeFirstStepError) == 0 
                && (result & (int)NewPlayerGuideCheckResult.CardPreviewOpenError) == 0 
                && (result & (int)NewPlayerGuideCheckResult.StepSceneError) != 0)
		{
			cantExecuteResult = CantExecuteStep((int)NewPlayerGuideCantExecType.SkipStep, module, result);
		}

		return cantExecuteResult;
	}

	/// <summary>
	/// The guide UI is hidden for every type, including unknown ones. Return values: 0 for Retry,
	/// with nothing else changed; 1 for SkipStep, which saves the step and advances; 2 for
	/// SkipModule, which finishes the whole module; -1 for any other type.
	/// </summary>
	int CantExecuteStep(int type, NewPlayerGuideModule module, int result)
	{
		int cantExecuteResult = -1;
		HideGuideUI();
		// With no guide running, a skip acts on the queued module whose first step could not start.
		if((type == (int)NewPlayerGuideCantExecType.SkipStep || type == (int)NewPlayerGuideCantExecType.SkipModule) && NullUtil.IsNull(m_curGuide))
		{
			m_curGuide = module;
			SetCurStepID(0);
		}
        if (type == (int)NewPlayerGuideCantExecType.Retry)
		{
			cantExecuteResult = 0;
		}
		else if(type == (int)NewPlayerGuideCantExecType.SkipStep)
		{
			if(!NullUtil.IsNull(m_curGuide))
			{
				EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, m_curGuide.ID, "skip step " + ((NewPlayerGuideCheckResult)result).ToString());
			}
			FinishCurStep(true);
			cantExecuteResult = 1;
		} 
		else if(type == (int)NewPlayerGuideCantExecType.SkipModule)
		{
			if(!NullUtil.IsNull(m_curGuide) && !NullUtil.IsNull(module))
			{
				EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, module.ID, "skip module" + ((NewPlayerGuideCheckResult)result).ToString());				
			}
			FinishCurGuide(true);
			cantExecuteResult = 2;
		}
		return cantExecuteResult;
	}

	public void HideGuideUI(){
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, false);
	}

	/// <summary>
	/// Before execution, the step must pass IsExecuteEligible, then the module's IsEligible, then
	/// CanExecute; a module out of level, scene or open time is finished. After execution, a
	/// condition that ends the step moves the guide to the next step. A circular condition that
	/// ends a step is kept once (m_circleCount 0 to 1, ret false), so its slot retries it against
	/// the following step.
	/// </summary>
	void TriggerImmediate(ref NewPlayerGuideStepConditionData npgtd, ref bool needSetTriggerType, ref bool ret)
	{
		var step = m_curGuide.GetCurStep();

		if(NullUtil.IsNull(step))
		{
			return;
		}

		if(!step.m_isExec)
		{
			int result = (int)step.IsExecuteEligible(ref npgtd);
			if(result == 0)
			{
				result = (int)m_curGuide.IsEligible();
				if(result == 0)
				{
					result = (int)step.CanExecute(ref npgtd);
					if(result == 0)
					{
						m_lock = true;
						step.Execute();
						m_lock = false;
						m_canUpdateTimeForSkip = false;
						m_updateTimeForSkipInterval = 0;
						m_inputCount = 0;
						if(step.IsNeedAddItem())
						{
							AddItem(step);
						}
						PushGuideData(m_curGuide.ID);
						OnExecute();

						needSetTriggerType = true;
					}
					else
					{
						// The check matches the whole result value against the module's sceneSkip
						// list. The recursion advances one step per call, and it stops when a step
						// executes, a step does not skip, or the module finishes and m_curGuide
						// becomes null.
						if(CheckSceneSkip(result, m_curGuide.m_data.sceneSkip))
						{							
							SetNextStep ();
							if(!NullUtil.IsNull(m_curGuide))
							{
								TriggerImmediate (ref npgtd, ref needSetTriggerType, ref ret);
							}
						} else {
							CantExecuteStep(result, m_curGuide, step);
							needSetTriggerType = true;
						}						
					}
				}
				else if((result & (int)NewPlayerGuideCheckResult.LevelExceedError) != 0 
                    || (result & (int)NewPlayerGuideCheckResult.SceneError) != 0 
                    || (result & (int)NewPlayerGuideCheckResult.OpenTimeError) != 0)
				{
					EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, m_curGuide.ID, "skip module" + ((NewPlayerGuideCheckResult)result).ToString());
					FinishCurGuide(true);
					needSetTriggerType = true;
				}
			}
		}
		else
		{
			if(!step.m_isEnd && step.CanEnd(ref npgtd) == 0)
			{
				m_lock = true;
				step.End();
				m_lock = false;

				// The skip timer is armed only when the current state allows timing and another
				// step follows in this module.
				if(CheckCanUpdateTimeForSkip() && CheckCurGuideHasNextStep())
				{
					m_canUpdateTimeForSkip = true;
				}
				EventSys.Instance.AddEventNow(EEventType.NewGuideTaskComplete, m_curGuide, null);
                if (Version.Instance.IsSoutheastAsia())
                {
                    RalviLorSDKSys.ralvilorTrackGuideEvent();
                }
				if(Version.Instance.IsSoutheastAsia())
				{
					RalviLorSDKSys.ralvilorTrackGuideEvent();
				}
				needSetTriggerType = true;
				SetNextStep();
			}
			if(step.m_isEnd)
			{
				if(npgtd.m_circle && npgtd.m_circleCount == 0)
				{
					npgtd.m_circleCount++;
					ret = false;
				}
				needSetTriggerType = true;
			}

		}
	}

	/// <summary>
	/// Compares the whole result with each ';' separated number. For example, "4;16" matches 16 but
	/// not 20, even though 20 contains the 16 bit. Non-numeric entries are ignored.
	/// </summary>
	bool CheckSceneSkip(int result, string sceneSkip)
	{
		foreach(var item in sceneSkip.Split(';'))
		{
			int current;
			if(int.TryParse(item, out current))
			{
				if(current == result)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// m_curGuide must be non-null. True when the module has a step after index m_curStepID.
	/// </summary>
	bool CheckCurGuideHasNextStep()
	{
		if(!m_guides.ContainsKey(m_curGuide.ID.ModuleID))
		{
			return false;
		}
		var guides = m_guides[m_curGuide.ID.ModuleID];
		if(m_curStepID + 1 < guides.Count)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets the next step.
	/// </summary>
	void SetNextStep()
	{
		if(m_guides == null || m_curGuide == null || !m_guides.ContainsKey(m_curGuide.ID.ModuleID))
		{
			return;
		}
		var guides = m_guides[m_curGuide.ID.ModuleID];
		if(m_curStepID + 1 < guides.Count)
		{
			m_curGuide = guides[++m_curStepID];
			EventSys.Instance.AddEventNow(EEventType.NewGuideTaskBegin, m_curGuide, null);
		}
		else
		{
			PushGuideData(m_curGuide.ID, true);
			SetFinishGuideData(0);
		}
	}

	/// <summary>
	/// gID 0, or the running module's ID, finishes the running module and clears m_curGuide. Any
	/// other ID finishes only that module and leaves the running guide alone. For example, with
	/// module 5 running, gID 8 finishes 8 and keeps 5. With gID 0 and no running guide, module ID 0
	/// is recorded.
	/// </summary>
	void SetFinishGuideData(int gID = 0)
	{
		int gIDValue;
		int mod = 0;
		if(m_curGuide != null)
		{
			mod = m_curGuide.ID.ModuleID;
		}
		if(gID == 0 || gID == mod)
		{
			gIDValue = mod;
			m_curGuide = null;
		}
		else
		{
			gIDValue = gID;
		}
		AddFinishedGuide(gIDValue);
		RemoveUnFinishedGuide(gIDValue);
		m_guides.Remove(gIDValue);
		if(m_preSteps.ContainsKey(gIDValue))
		{
			m_preSteps.Remove(gIDValue);
		}
	}

	/// <summary>
	/// 强制触发条件
	/// </summary>
	public void TriggerImmediate(NewPlayerGuideConditionType npgtt, params string[] values)
	{
		// Bypasses the delayed slots and tries the condition at once. A blocked condition is still
		// held.
		var npgtd = new NewPlayerGuideStepConditionData(npgtt, values);
		TriggerImmediate(ref npgtd);
	}

	public bool IsNeedTrigger(NewPlayerGuideConditionType npgct)
	{
		return m_needTriggerType.Contains(npgct);
	}

	public bool IsNeedTriggerSp(NewPlayerGuideConditionSpType npgcst)
	{
		return m_needTriggerSpType.Contains(npgcst);
	}

	public void NeedTriggerSp(NewPlayerGuideConditionSpType npgcst)
	{
		if(!m_needTriggerSpType.Contains(npgcst))
		{
			m_needTriggerSpType.Add(npgcst);
		}
	}

	public void RemoveNeedTriggerSp(NewPlayerGuideConditionSpType npgcst)
	{
		if(m_needTriggerSpType.Contains(npgcst))
		{
			m_needTriggerSpType.Remove(npgcst);
		}
	}

	/// <summary>
	/// Ends only the current step's work: the step index is not advanced and nothing is saved.
	/// </summary>
	public void ForceEndCurStep()
	{
		if(NullUtil.IsNull(m_curGuide))
		{
			return;
		}
		m_curGuide.GetCurStep().ForceEnd();		
	}

	public bool CheckSpecialParam(string param)
	{
		return m_specialParams.Contains(param);
	}

	public void AddSpecialParam(string param)
	{
		if(!m_specialParams.Contains(param))
		{
			m_specialParams.Add(param);
		}
	}

	public void RemoveSpecialParam(string param)
	{
		m_specialParams.Remove(param);
	}

	/// <summary>
	/// With no running guide any building can be clicked; otherwise the running module decides.
	/// </summary>
	public bool CheckCanClickMainCityBuilding(string btn)
	{
		if(NullUtil.IsNull(m_curGuide))
		{
			return true;
		}

		return m_curGuide.CheckCanClickMainCityBuilding(btn);
	}

	public bool CheckHasSV()
	{
		if(m_curGuide == null)
		{
			return false;
		}
		return m_curGuide.m_data.hasSV == 1;
	}

	public bool CheckCurGuideCanSkip()
	{
		if(m_curGuide == null)
		{
			return false;
		}
		// A canSkip value of 0 is treated as skippable.
		return m_curGuide.m_data.canSkip == 0;
	}

	public void ClickedSkillBtn(string btn)
	{
		if(NullUtil.IsNull(m_clickedSkillBtns))
		{
			m_clickedSkillBtns = new List<string>();
		}
		if(!m_clickedSkillBtns.Contains(btn))
		{
			m_clickedSkillBtns.Add(btn);
		}
	}

	public bool IsClickedSkillBtn(string btn)
	{
		return m_clickedSkillBtns.Contains(btn);
	}

	public bool CanGoToNextChapter()
	{
		if(m_curGuide != null)
		{
			// While module 68 or 57 is running, moving to the next chapter is refused.
			if(m_curGuide.ID.ModuleID == (int)NewPlayerGuideModuleType.Module68
				|| m_curGuide.ID.ModuleID == (int)NewPlayerGuideModuleType.Module57)
			{
				return false;
			}
		}

		return true;
	}

	public bool IsExecutingGuide()
	{
		// True once the current step has executed (m_isExec). IsExecutingGuide1 is already true
		// when a guide is only selected.
		return (!NullUtil.IsNull(m_curGuide) && !NullUtil.IsNull(m_curGuide.m_step) && m_curGuide.m_step.m_isExec);
	}
	public bool IsExecutingGuide1()
	{
		return !NullUtil.IsNull(m_curGuide);
	}

	public bool IsShowGuideWindow()
	{
		var guideWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window, "");
		if (guideWindow != null)
		{
			return guideWindow.m_open;
		}
		return false;
	}

	/// <summary>
	/// 当前的引导是否是指挥箭头
	/// </summary>
	/// <returns><c>true</c> if this instance is executing finger guide; otherwise, <c>false</c>.</returns>
	public bool IsExecutingFingerGuide()
	{
		if(!IsExecutingGuide())
		{
			return false;
		}
		// Finger guides are steps whose execute parameter 0 is 2 or 3.
		if(m_curGuide.m_step.m_execute.GetIntParam(0) != 3 && m_curGuide.m_step.m_execute.GetIntParam(0) != 2)
		{
			return false;
		}
		return true;
	}

	public bool IsExecuteIDSpecial(int executeID)
	{
		return m_specialExecuteID.Contains(executeID);
	}

	void AddFinishedGuide(int moduleID)
	{
		if(!m_finishedGuides.Contains(moduleID))
		{
			m_finishedGuides.Add(moduleID);
		}
	}

	void RemoveUnFinishedGuide(int moduleID)
	{
		if(m_unFinishedGuides.Contains(moduleID))
		{
			m_unFinishedGuides.Remove(moduleID);
		}
	}

	void AddUnFinishedGuide(int moduleID)
	{
		if(!m_unFinishedGuides.Contains(moduleID))
		{
			m_unFinishedGuides.Add(moduleID);
		}
	}

	public Transform GetSpecialBtn(int executeID, int type = 1)
	{
		return null;
	}

	void HandleLevelEnd(bool state = false, bool isStrop = false)
	{}
	public void HandleAutoCombat()
	{
	}

	void DebugLog(NewPlayerGuideStepConditionData npgtd, int mark = 0)
	{
	}

	/// <summary>
	/// Collects modules to skip. One is the running guide, when its row reports the level exceeded;
	/// it is ended or force-ended and cleared. The others are unfinished modules whose last-step
	/// row has a non-zero maxLevel below the player's level; for example, maxLevel 10 at level 12
	/// is skipped, and maxLevel 0 means no cap. The local lists are updated right after the request
	/// is sent, without waiting for the reply.
	/// </summary>
	private void CheckGuideByLevel(Action action)
	{
		var rs = GameRoot.GetGameSystem<ResourceSys>();
		var skipModules = new List<int>();
		if(!NullUtil.IsNull(m_curGuide))
		{
			var resGuide = rs.GetEntry<ResGuideList>(m_curGuide.ID) as ResGuide;
			if(m_curGuide.CheckGuideLevel(resGuide.minLevel, resGuide.maxLevel) == NewPlayerGuideCheckResult.LevelExceedError)
			{
				skipModules.Add(m_curGuide.ID.ModuleID);
				if(m_curGuide.m_step.m_isExec)
				{
					m_curGuide.End();
				}
				else
				{
					m_curGuide.ForceEnd();
				}
				m_curGuide = null;
			}
		}

		for(int i = 0; i < m_unFinishedGuides.Count; i++)
		{
			var mid = m_unFinishedGuides[i];
			var sid = GetLastStepOfModule(mid);
			var resGuideID = new ResGuideID();
			resGuideID.ID = sid;
			resGuideID.ModuleID = mid;
			var resGuide = rs.GetEntry<ResGuideList>(resGuideID) as ResGuide;
			if(resGuide.maxLevel != 0)
			{
				if(resGuide.maxLevel < CAccMgr.Instance.Level)
				{
					skipModules.Add(resGuideID.ModuleID);
				}
			}
		}

		PushGuideData(skipModules, action);
		for(int i = 0; i < skipModules.Count; i++)
		{
			SetFinishGuideData(skipModules[i]);
			EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, new ResGuideID(skipModules[i],0), "skip module by player level" );
		}
	}

	public NewPlayerGuideModuleType GetCurModule()
	{
		if(NullUtil.IsNull(m_curGuide))
		{
			return NewPlayerGuideModuleType.None;
		}
		return (NewPlayerGuideModuleType)m_curGuide.ID.ModuleID;
	}

	/// <summary>
	/// Runs only in non-release builds. It counts finished taps while an executed, unended step
	/// shows the guide window with text or finger; step 1204 is excluded. The 10th tap opens a
	/// prompt whose OK force-finishes the running guide, and the count restarts.
	/// </summary>
	void UpdateInput()
	{
		if(Constants.RELEASE)
		{
			return;
		}
		if(!HasInputCount())
		{
			return;
		}
		if(m_curGuide == null)
		{
			return;
		}

		var step = m_curGuide.GetCurStep();
		if(step == null)
		{
			return;
		}

		if(step.GetStepID() == 1204)
		{
			return;
		}

		if(!step.m_isExec || step.m_isEnd)
		{
			return;
		}

		var guide = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window, "");
		if(guide == null || !guide.m_open)
		{
			return;
		}

		if(!m_isShowText && !m_isShowFinger)
		{
			return;
		}

		m_inputCount++;
		if(m_inputCount >= 10)
		{
			m_inputCount = 0;
			HandleErrorWindow.m_contentStr = TextData.GetText(1158);
			HandleErrorWindow.m_okCallBack = HandleCancelGuideByInput;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
		}
	}

	void HandleCancelGuideByInput(object param1 = null, object param2 = null)
	{
		FinishCurGuide(true);
	}

	bool HasInputCount()
	{
		// A mouse release on a frame without a press, or the first touch ending, counts as one
		// tap.
		if((!Input.GetMouseButtonDown(0) && Input.GetMouseButtonUp(0))
            || (Input.touchCount > 0
            && Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Modules 1, 9 and 42 get no prompt. For the others, OK ends the step captured here and
	/// advances, even if the current step has changed by then.
	/// </summary>
	void OnGuideUIShowTimeEnd()
	{
		m_canClickBtn = true;

		if (m_curGuide == null) {
			return;
		}
		if (GetCurModule () == NewPlayerGuideModuleType.Module1 || GetCurModule () == NewPlayerGuideModuleType.Module9 || GetCurModule () == NewPlayerGuideModuleType.Module42) {
			return;
		}

		var curStep = m_curGuide.GetCurStep();
		if(curStep == null)
		{
			return;
		}
		HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_SkipGuideConfirm);
		HandleErrorWindow.m_okCallBack = (p1, p2) => {
			curStep.End();
			SetNextStep();
		};
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
	}

	public bool CanWeaponStrongWindowRefresh()
	{
		if(m_curGuide == null)
		{
			return true;
		}
		// While module 56 or 6 is running, refreshing is refused.
		if(GetCurModule() == NewPlayerGuideModuleType.Module56 || GetCurModule() == NewPlayerGuideModuleType.Module6)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The timer disarms itself when the state no longer allows timing, and it pauses while the
	/// network layer is retrying. When it reaches m_cancelGuideTime, the running guide is
	/// force-finished and the timer is reset.
	/// </summary>
	void UpdateTime()
	{
		if(!m_canUpdateTimeForSkip)
		{
			return;
		}
		if(!CheckCanUpdateTimeForSkip())
		{
			m_canUpdateTimeForSkip = false;
			return;
		}
		if(CNetSys.Instance.IsRetry())
		{
			return;
		}
		m_updateTimeForSkipInterval += Time.deltaTime;
		if(m_updateTimeForSkipInterval >= m_cancelGuideTime)
		{
			FinishCurGuide(true);
			m_canUpdateTimeForSkip = false;
			m_updateTimeForSkipInterval = 0;
		}
	}

	bool CheckCanUpdateTimeForSkip()
	{
		var stateType = GameRoot.Instance.GetCurStateType();
		if(stateType == JalvoLiaStateType.GameState)
		{
			return false;
		}
		// Timing is never allowed in GameState, and in the main city it is allowed only while the
		// player is not moving by self-navigation. Every other state allows it.
		return stateType != JalvoLiaStateType.MainCityState || !SceneManager.Instance.IsSelfNavMove();
	}

	void OnExecute()
	{
		if(m_curGuide == null)
		{
			return;
		}	
		var moduleID = GetCurModule();
		if(moduleID == NewPlayerGuideModuleType.Module3)
		{
			PVPSys.m_needWin = true;
		}
		else if(moduleID == NewPlayerGuideModuleType.Module44)
		{
			FriendSys.instance.m_isGuideFriend = true;
		}

		// Records a frame two frames ahead in the static m_canClickBtnFrame.
		m_canClickBtnFrame = Time.frameCount + 2;
	}

	public bool CanSetAttackFalse()
	{
		return m_curGuide == null || !(GetCurModule() == NewPlayerGuideModuleType.Module2);
	}

	/// <summary>
	/// Returns the execute parameter 0 of the step before m_curStepID, or -1 at index 0 or when
	/// that step is null. The running module must be in m_guides.
	/// </summary>
	public int GetPrevStepGuiderType()
	{
		if(m_guides == null || m_curGuide == null)
			return -1;

		var guides = m_guides[m_curGuide.ID.ModuleID];
		if(m_curStepID - 1 >= 0)
		{
			var module = guides[m_curStepID - 1];
			if(module.m_step == null)
				return -1;
			return module.m_step.m_execute.GetIntParam(0);
		}
		return -1;
	}

	public int GetCurStepGuiderType()
	{
		// Needs a running guide whose module is in m_guides; there are no null checks.
		return m_guides[m_curGuide.ID.ModuleID][m_curStepID].m_step.m_execute.GetIntParam(0);
	}

	/// <summary>
	/// Returns the next step's parameter 0 only when its begin conditions match the current step's
	/// end conditions one by one by m_ID. For example, end IDs [7,9] against begin IDs [7,9] match,
	/// and [7] against [7,9] gives -1.
	/// </summary>
	public int GetNextStepGuiderType()
	{
		if(m_curGuide == null || m_guides == null)
			return -1;
		List<NewPlayerGuideModule> module = null;
		if (m_guides.TryGetValue (m_curGuide.ID.ModuleID, out module) && m_curStepID + 1 < module.Count) {
			var resModule = module[m_curStepID + 1];
			if(m_curGuide.m_step.m_end.Count != resModule.m_step.m_begin.Count)
			{
				return -1;
			}
			for(int i =0; i < m_curGuide.m_step.m_end.Count; i++)
			{
				if(m_curGuide.m_step.m_end[i].m_ID != resModule.m_step.m_begin[i].m_ID)
				{
					return -1;
				}
			}
			if(resModule !=null && resModule.m_step != null && resModule.m_step.m_execute != null)
				return resModule.m_step.m_execute.GetIntParam(0);
		}
		return -1;
	}

	#region player level change
	/// <summary>
	/// Acts only when the new level equals ConstantsData value 501328. Because &amp;&amp; binds
	/// tighter than ||, the condition reads: country border (with RealTimePVPSys present), or main
	/// city, or guild territory. The window opens when VipSys.Instance.IsEverFlush() is false.
	/// </summary>
	private void OnPlayerLevelUp(EEventType eventId, object param1, object param2)
	{
		if (CAccMgr.Instance.Level == (int)ConstantsData.GetValue(501328))
		{
			if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder() ||
				GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState ||
				GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
			{
				if (!VipSys.Instance.IsEverFlush())
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.first_charge_ui_window, true);
		        }
			}
		}
	}
	#endregion

	#region change state
	/// <summary>
	/// param1 is cast to the new state type. For any state other than loading, a running guide
	/// whose step fails its scene check is force-finished.
	/// </summary>
	void OnChangeState(EEventType eventId, object param1, object param2)
	{
		if (m_curGuide == null)
		{
			return;
		}
		//state loading阶段做scene操作会报错
		if ((JalvoLiaStateType)param1 == JalvoLiaStateType.LoadingState)
		{
			return;
		}
		if (m_curGuide.m_step.CheckScene() == NewPlayerGuideCheckResult.SceneError)
		{
			FinishCurGuide(true);
		}
	}
	#endregion

	/// <summary>
	/// Returns 829010 while module 42 runs, otherwise -1.
	/// </summary>
	public int NeedSortEquipBag()
	{
		if (m_curGuide == null)
		{
			return -1;
		}
		if (m_curGuide.ID.ModuleID == 42)
		{
			return 829010;
		}

		return -1;
	}
}
