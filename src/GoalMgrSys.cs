/*
 * Keeps running goals in a dictionary keyed by string. Each update runs Process on every goal,
 * then removes the goals that are completed or failed after the loop. GoalMessage events are sent
 * to the goal whose key matches the message, and messages for unknown keys are dropped. The
 * player-control helpers all use one key built from the account RID. Adding a new goal under that
 * key ends the player's previous control goal, so the player has at most one control goal at a
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalMgrSys : ISystem 
{
	public static GoalMgrSys Instance;
	public TortaDorDictionary<string,GoalBase> m_goalDic = new TortaDorDictionary<string, GoalBase>();
	private List<string> tempRemoveGoalKeyList = new List<string>();
	public static bool IsNavRoadFind;  
	public static bool IsLineRoadFind; 
	public override void Init()
	{
		Instance = this;
		// p1 carries the message type and p2 the GoalMessageData that AddEvent or AddEventNow
		// builds.
		EventSys.Instance.AddHander(EEventType.GoalMessage,(EEventType eventId,object p1,object p2)=>{
			GoalMessageType type = (GoalMessageType)p1;
			GoalMessageData messageData = p2 as GoalMessageData;
			if(messageData != null && m_goalDic.ContainsKey(messageData.m_recviveGoalKey))
			{
				m_goalDic[messageData.m_recviveGoalKey].HandleEvent(type,messageData.m_p1,messageData.m_p2);
			}
		});
	}

	public override void Reset ()
	{
		m_goalDic.Clear ();
		IsNavRoadFind = false;  
		IsLineRoadFind = false; 
	}

	public override void SysUpdate()
	{
		// Goals are only gathered during the indexed loop and removed afterwards, so the
		// dictionary does not change while it is walked by index.
		for(int i = 0;i<m_goalDic.Count;i++)
		{
			var goalKey = m_goalDic.GetKey(i);
			m_goalDic[goalKey].Process();
			// The key is checked again after Process in case the goal was removed while it ran.
			if(m_goalDic.ContainsKey(goalKey))
			{
				if(m_goalDic[goalKey].IsCompleted() || m_goalDic[goalKey].IsFailed())
				{
					tempRemoveGoalKeyList.Add(goalKey);
				}
			}
		}
		for(int i = 0, count = tempRemoveGoalKeyList.Count;i<count;++i)
		{
			RemoveGoal(tempRemoveGoalKeyList[i]);
		}
		tempRemoveGoalKeyList.Clear();
	}

	/// <summary>
	/// A goal already under the key is ended with Terminate before the new one replaces it.
	/// </summary>
	public void AddGoal(string key,GoalBase goal)
	{
		if (m_goalDic.ContainsKey (key)) 
		{
			m_goalDic[key].Terminate();
			m_goalDic [key] = goal;
		}
		else
			m_goalDic.Add (key, goal);
	}
	
	/// <summary>
	/// Terminate runs before removal; an unknown key does nothing.
	/// </summary>
	public void RemoveGoal(string key)
	{
		if(m_goalDic.ContainsKey(key))
		{
			m_goalDic[key].Terminate();
			m_goalDic.Remove(key);
		}
	}

	public void StartSelfAutoFightGoal()
	{
		if (CPlayer.GetSelf().m_player == null)
						return;
		if (CPlayer.GetSelf().m_player.CreatureState == Creature.CreatureGameState.CGS_Death)
						return;
		// Player navmesh movement stops before the fight goal takes over the control key.
		EventSys.Instance.AddEventNow (EEventType.StopPlayerNavmeshWork, null, null);
		// In a team dungeon the team auto-fight goal is used; otherwise the general auto-fight
		// agent is used.
		if (RealTimePVPSys.Instance.CheckIsTeamFuben())
		{
			AddGoal(TortaDorString.LinkString(GoalCtrlTypeEnum.PlayerCtrl.ToString(),CAccMgr.Instance.RID), 
			        new GoalTeamFubenAutoFight(CPlayer.GetSelf().m_player.transform));		
		}
		else
		{
			AddGoal (TortaDorString.LinkString (GoalCtrlTypeEnum.PlayerCtrl.ToString (), CAccMgr.Instance.RID), 
		         new GoalAutoFightAgent (CPlayer.GetSelf ().m_player.transform));	
		}
	}

	public void StopSelfAutoGoal()
	{
		RemoveGoal (TortaDorString.LinkString (GoalCtrlTypeEnum.PlayerCtrl.ToString (), CAccMgr.Instance.RID));
	}

	/// <summary>
	/// Wraps the key and both values so the GoalMessage handler in Init can send them to the
	/// matching goal.
	/// </summary>
	public void AddEvent(GoalMessageType type,string key,object p1 = null,object p2 = null)
	{
		GoalMessageData eventData = new GoalMessageData(key,p1,p2); 
		EventSys.Instance.AddEvent(EEventType.GoalMessage,type,eventData);
	}

	public void AddEventNow(GoalMessageType type,string key,object p1 = null,object p2 = null)
	{	
		GoalMessageData eventData = new GoalMessageData(key,p1,p2); 
		EventSys.Instance.AddEventNow(EEventType.GoalMessage,type,eventData);
	}

	public void PlayerSampleGoalTest(Vector3 targetPos)
	{
		if (CPlayer.GetSelf ().m_player == null)
						return;
		if (CPlayer.GetSelf ().m_player.CreatureState == Creature.CreatureGameState.CGS_Death)
						return;
		AddGoal (TortaDorString.LinkString (GoalCtrlTypeEnum.PlayerCtrl.ToString (), CAccMgr.Instance.RID), 
		         new GoalSample (CPlayer.GetSelf ().m_player.transform, targetPos));
	}

	public void SelfAutoNavMove(Vector3 targetPos)
	{
		if (CPlayer.GetSelf ().m_player == null)
			return;
		if (CPlayer.GetSelf ().m_player.CreatureState == Creature.CreatureGameState.CGS_Death)
			return;
		// Mounts first when the target is farther than the constant 501609 divided by 1000 (for
		// example, 15000 gives 15 units), and only if a mount is equipped but not ridden.
		if (Vector3.Distance (targetPos,
		                      CPlayer.GetSelf ().m_player.transform.localPosition) > ConstantsData.GetValue (501609)/1000.0f &&
		    MountSys.Instance.SelfEquipMount &&
			!MountSys.Instance.m_selfOnMount)
		{
			MountSys.Instance.PrepareMountAndCB(()=>
            {
                // The callback runs later, so it checks again that both the player and the mount
                // object still exist.
                if(CPlayer.GetSelf().m_player == null || CPlayer.GetSelf().m_player.MountSo == null)
                {
                    return;
                }
            	// While mounted, the move goal drives the mount's transform rather than the
            	// player's.
            	AddGoal(TortaDorString.LinkString(GoalCtrlTypeEnum.PlayerCtrl.ToString(),CAccMgr.Instance.RID),
                        new GoalSelfAutoMove(CPlayer.GetSelf().m_player.MountSo.transform,targetPos));
            });
			return;
		}
		if(MountSys.Instance.m_selfOnMount)
		{
			AddGoal(TortaDorString.LinkString(GoalCtrlTypeEnum.PlayerCtrl.ToString(), CAccMgr.Instance.RID),
			        new GoalSelfAutoMove(CPlayer.GetSelf().m_player.MountSo.transform, targetPos));	
		}
		else
		{
			AddGoal(TortaDorString.LinkString(GoalCtrlTypeEnum.PlayerCtrl.ToString(), CAccMgr.Instance.RID),
			        new GoalSelfAutoMove(CPlayer.GetSelf().m_player.transform, targetPos));	
		}
	}

	public void GuardRTBusinessCar(int carId)
	{
		// Only a dead player blocks this; a null player still gets the follow goal.
		if (CPlayer.GetSelf ().m_player != null && CPlayer.GetSelf ().m_player.CreatureState == Creature.CreatureGameState.CGS_Death)
						return;
		AddGoal (TortaDorString.LinkString (GoalCtrlTypeEnum.PlayerCtrl.ToString (), CAccMgr.Instance.RID), 
		         new GoalFollowCar (carId));
	}

	public static string GetSelfCtrlGoalKey()
	{
		return GetPlayerctrlGoalKey(CAccMgr.Instance.RID);
	}

	/// <summary>
	/// Builds the key in the same way as the helpers above, so callers can address or remove those
	/// goals.
	/// </summary>
	public static string GetPlayerctrlGoalKey(long rid)
	{
		return TortaDorString.LinkString(GoalCtrlTypeEnum.PlayerCtrl.ToString(),rid);
	}

	/// <summary>
	/// Carries the key of the receiving goal plus two free values for its HandleEvent call.
	/// </summary>
	public class GoalMessageData
	{
		public string m_recviveGoalKey = "";
		public object m_p1;
		public object m_p2;
		public GoalMessageData(string key,object p1,object p2)
		{
			m_recviveGoalKey = key;
			m_p1 = p1;
			m_p2 = p2;
		}
	}
}
