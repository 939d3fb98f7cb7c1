/*
 * Holds the static list of area bosses for UI and relays boss network traffic between the server
 * and RealTimeMonsterSys. Init publishes the instance, builds m_areaBossDic and the
 * display-ordered m_areaBossKeyList from the ResWildBossList table, and hooks game events.
 * RegisterNetPush, which Init does not call, hooks the server pushes for HP, skill and move sync.
 * Incoming handlers only null-check the package and forward its payload, while SendBossSkillMove
 * builds the outgoing skill-move request.
 */
using tortador;
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class AreaBossSys : ISystem
{
	public static AreaBossSys Instance;
	
	public Dictionary<ResRTMonsterID,AreaBossInfo> AreaBossInfoDic
	{
		get
		{
			return m_areaBossDic;
		}
	}

	public List<ResRTMonsterID> AreaBossInfoKey
	{
		get
		{
			return m_areaBossKeyList;
		}
	}

	public override void Init ()
	{
		base.Init ();

		Instance = this;

		InitStaticData();

		//添加Boss攻击玩家
		EventSys.Instance.AddHander (EEventType.PVEBossSkillEnd, delegate(EEventType eventID, object p1, object p2) {
			// The event's first argument must be a PVEBossSkillMoveInfo; the cast throws
			// otherwise.
			SendBossSkillMove ((PVEBossSkillMoveInfo)p1);	
		});

		//添加收集宝箱
		EventSys.Instance.AddHander (EEventType.CollectGiftBoxSuc, 
			delegate(EEventType eventId, object p1, object p2) {
				// Other payload types are ignored. For a gift box, the collect sound plays and the
				// finish request is sent with the box's resource ID and server sequence.
				if(p1 is RTGiftBox)
				{
					RTGiftBox box = p1 as RTGiftBox;
					box.PlayCollectSucMusic();
					//删除自身
					//发送完成协议( 包括删除对象 )
					RealTimeMonsterSys.Instance.SendFinishRTObject(
						box.m_rtObjectData.m_ID.m_resID,
						box.m_rtObjectData.m_ID.m_svrSeq);				
				}
			});

		//玩家离开
		EventSys.Instance.AddHander (EEventType.RTPVP_PlayerLeave, 
			delegate(EEventType eventId, object p1, object p2) {
				// p1 is read with as, so a non-package argument reaches AreaBossLeavePush as null
				// and is skipped there.
				AreaBossLeavePush(p1 as SCPackage);
			});

		EventSys.Instance.AddHander (EEventType.AreaBossSyncHP, 
			delegate(EEventType eventId, object p1, object p2) {
				SyncAreaBossPush(p1 as SCPackage);
			});
	}

	public override void Reset ()
	{		
		base.Reset ();
	}

	private void InitStaticData()
	{
		ResourceSys tempResMgr = GameRoot.GetGameSystem<ResourceSys>();
		// Several rows can share one rtmonsterID, one per refresh time. The first row creates the
		// entry and later rows only add their time.
		foreach(var item in tempResMgr.GetTable<ResWildBossList>())
		{
			ResWildBoss boss = item.Value as ResWildBoss;
			//服务器返回多条Boss数据  因为多 时间 data
			if(m_areaBossDic.ContainsKey(boss.rtmonsterID))
			{
				// Times are joined with a space, and a time string already contained in the text
				// is not added again.
				string time = TortaDorTools.GetSecToHMStr(boss.time);
				if(!m_areaBossDic[boss.rtmonsterID].m_refreshTimeStr.Contains(time))
					m_areaBossDic[boss.rtmonsterID].m_refreshTimeStr = 
						TortaDorString.LinkString(m_areaBossDic[boss.rtmonsterID].m_refreshTimeStr, " ", TortaDorTools.GetSecToHMStr(boss.time));
			}
			else
			{
				AreaBossInfo info = new AreaBossInfo();
				// The monster entry is found through the RT monster entry's monsterID, so that RT
				// monster entry must exist in ResRTMonsterList.
				info.m_resRTmonster = tempResMgr.GetEntry<ResRTMonsterList>(boss.rtmonsterID) as ResRTMonster;

				//MosterID就需要通过RTMosterList来获取
				info.m_resMonster = tempResMgr.GetEntry<ResMonsterList>(info.m_resRTmonster.monsterID) as ResMonster;

				info.m_detailStr = boss.introduction;
				info.m_refreshTimeStr = TortaDorTools.GetSecToHMStr(boss.time);

				info.m_nameQuality = boss.namequality;
				info.m_bossUIPos = new Vector3(boss.Pos1x, boss.Pos1y, boss.Pos1z);
				info.m_bossUIEuler = new Vector3(boss.Pos2x, boss.Pos2y, boss.Pos2z);
				info.m_scale = boss.scale;
				info.m_sort = boss.order;
				info.m_posID = boss.positionID;
                if (boss.positionID <= 6)//野外1-3 为地面, 4-6 为空中，文字说明不一样
                {
					info.m_bornPosStr = TextData.GetText(2000653);					
				}
				else
				{
					info.m_bornPosStr = TextData.GetText(2000654);		
				}

				info.m_headIcon = boss.icon;
				m_areaBossDic.Add(boss.rtmonsterID, info);
				
				//需要排序  主要是UI界面显示相关
				m_areaBossKeyList.Add(boss.rtmonsterID);
				// Rewards come from the first row for a boss only; later rows for the same boss do
				// not change them.
				info.m_rewards = boss.item;
			}
		}

		// Sorts by m_sort in descending order. Example: for x with order 1 and y with order 3 the
		// comparer returns 2, so x is placed after y.
		m_areaBossKeyList.Sort((ResRTMonsterID x, ResRTMonsterID y) => {				
			return -m_areaBossDic[x].m_sort + m_areaBossDic[y].m_sort;
		});
		
		// The wild boss table is read only in this method and removed here, so everything needed
		// later must already be copied into AreaBossInfo.
		ResourceSys.Instance.RemoveTable<ResWildBossList>();
	}

	//中立Boss也走Monster消息
	//协议处理直接转发 进程SubTaskProc_Monster
	//Boss玩家得关联和战斗场景 走ArenaSys
	public void RegisterNetPush()
	{
		RealTimePVPSys.Instance.RegPvpPush(
			CS_CMD.SC_AREA_CMD_BOSS_HP_SYNCHP, 
			new NetMsgCallBack(SyncAreaBossPush));

		RealTimePVPSys.Instance.RegPvpPush(
			CS_CMD.SC_LOGIC_CMD_PVE_SKILL, 
			new NetMsgCallBack(SyncAreaBossSkill));

		RealTimePVPSys.Instance.RegPvpPush(
			CS_CMD.SC_LOGIC_CMD_PVE_MOVE, 
			new NetMsgCallBack(SyncAreaBossMove));
	}

	/// <summary>
	/// Each handler below skips the package when it, its body or the expected payload is null.
	/// </summary>
	public void AreaBossEnterPush(SCPackage msg)
	{
		if(msg != null
			&& msg.body != null
			&& msg.body.areaBossEnter != null)
		{
			RealTimeMonsterSys.Instance.CreateAreaBossFromSvr(msg.body.areaBossEnter);			
		}
	}

	private void AreaBossLeavePush(SCPackage msg)
	{
		if(msg != null
			&& msg.body != null
			&& msg.body.areaBossLeave != null)
		{
			RealTimeMonsterSys.Instance.DestoryAreaBoss(msg.body.areaBossLeave);		
		}
	}

	private void SyncAreaBossSkill(SCPackage msg)
	{
		if(msg != null
			&& msg.body != null
			&& msg.body.PVESkill != null)
		{			
			RealTimeMonsterSys.Instance.CurWorkMgr.SyncAreaBossSkill(msg.body.PVESkill);
		}
	}

	//Boss追踪位置  5秒(前后端均等)一次(目前服务器固定5秒)
	private void SyncAreaBossMove(SCPackage msg)
	{
		if(msg != null
			&& msg.body != null
			&& msg.body.PVEMove != null)
		{			
			RealTimeMonsterSys.Instance.CurWorkMgr.SyncAreaBossMove(msg.body.PVEMove);
		}
	}

	/// <summary>
	/// Packs the boss's resource ID, server sequence, skill tag and position into a CSPVESkillMove
	/// request; the response callback only writes a log line.
	/// </summary>
	public void SendBossSkillMove(PVEBossSkillMoveInfo info)
	{
		CSPackageBody body = new CSPackageBody();		
		body.PVESkillMove = new CSPVESkillMove();
		body.PVESkillMove.mid = info.m_monsterKey.m_resID.id;
		body.PVESkillMove.sindex = info.m_skillTag;
		body.PVESkillMove.seq = info.m_monsterKey.m_svrSeq;
		body.PVESkillMove.pos = new Possition();
		body.PVESkillMove.pos.x = info.m_pos.x;
		body.PVESkillMove.pos.y = info.m_pos.y;
		body.PVESkillMove.pos.z = info.m_pos.z;
		RealTimePVPSys.Instance.SendMsgToPVPSrv(
			CS_CMD.CS_LOGIC_CMD_PVE_SKILL_MOVE, body, 
			(msg) => 
			{
				CDebug.LogError("SendBossSkillMove Success");
			});
	}

	private void SyncAreaBossPush(SCPackage msg)
	{
		if(msg != null
			&& msg.body != null
			&& msg.body.areaBossSyncHP != null)
		{			
			RealTimeMonsterSys.Instance.CurWorkMgr.SyncAreaBossStatus(msg.body.areaBossSyncHP);
		}
	}
	
	/// <summary>
	/// One entry per boss, however many refresh times its table rows list.
	/// </summary>
	private Dictionary<ResRTMonsterID,AreaBossInfo> m_areaBossDic = 
		new Dictionary<ResRTMonsterID,AreaBossInfo> ();
	
	//Key排序数据(展示UI)
	private List<ResRTMonsterID> m_areaBossKeyList = new List<ResRTMonsterID> ();

	/// <summary>
	/// Display data for one area boss, filled once in InitStaticData.
	/// </summary>
	public class AreaBossInfo
	{
		public string m_refreshTimeStr = "";
		public ResRTMonster m_resRTmonster;
		public ResMonster m_resMonster;
		public string m_detailStr;
		public string m_bornPosStr = "";
		public string m_headIcon = "";
		public int m_nameQuality;
		public Vector3 m_bossUIPos = Vector3.zero;
		public Vector3 m_bossUIEuler = Vector3.zero;
		public float m_scale = 1.0f;
		public int m_sort;
		public int m_posID;
		public List<int> m_rewards = new List<int>();
	}

	/// <summary>
	/// Payload of the PVEBossSkillEnd event, consumed by SendBossSkillMove.
	/// </summary>
	public class PVEBossSkillMoveInfo
	{
		public RTObjectID m_monsterKey;
		public int m_skillTag;
		public Vector3 m_pos;
		public PVEBossSkillMoveInfo(RTObjectID key, int skillTag, Vector3 pos)
		{
			m_monsterKey = key;
			m_skillTag = skillTag;
			m_pos = pos;
		}
	}
}
