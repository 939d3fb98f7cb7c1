/*
 * Keeps the client's arena state: the last arena data reply, three opponent slots, the best-rank
 * award push and the buff items won in the last fight. OnRecvData and RestroeData turn a server
 * reply into remaining tries and an absolute cooldown end, which IsCD and the red-point check
 * IsAvailable compare against the current time. m_duelIndex and m_observeIndex pick the slot being
 * fought or viewed. OpenPvpInfoWin fills a slot with detailed opponent data, and SendCheckResult
 * reports the duel outcome for the duel slot before showing the result window.
 */
using zenrelin;
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class PVPSys : ISystem
{
    //逻辑数据
    public class EnemyInfo
    {
        public float start_time;
        public Opponent base_data;
        public DetailInfo data;//详细数据

        public EnemyInfo()
        { 
        
        }

        /// <summary>
        /// Clears the slot in place; Reset reuses the array's three objects instead of replacing
        /// them.
        /// </summary>
        public void Reset()
        {
            start_time = 0;
            base_data = null;
            data = null;          
        }
    }

    /// <summary>
    /// Single-element array holding the latest arena data reply; slot 0 is null before any reply
    /// and after Reset.
    /// </summary>
    public SCArenaDataRsp[] m_data = new SCArenaDataRsp[1];
    /// <summary>
    /// Fixed three opponent slots, indexed directly by m_duelIndex and m_observeIndex, so both must
    /// stay within 0-2.
    /// </summary>
    public EnemyInfo[] m_enemyList = new EnemyInfo[]
    {
        new EnemyInfo(),
        new EnemyInfo(),
        new EnemyInfo()
    };

	/// <summary>
	/// Latest best-rank-change push, stored by SetAwardInfo and kept until ClearAwardInfo or Reset.
	/// </summary>
	SCArenaBestRankChangePush m_awardInfo;
    public EnemyInfo GetEnemyInfo()
    {
        return m_enemyList[m_duelIndex];
    }

    int m_duelIndex = 0;
    /// <summary>
    /// There is no range check here; GetEnemyInfo and the duel-based methods index m_enemyList with
    /// this value.
    /// </summary>
    public void SetDuelIndex(int index)
    {
        m_duelIndex = index;
    }

    int m_observeIndex = 0;

	public EnemyInfo GetObserveEnemy()
    {
        return m_enemyList[m_observeIndex] ;
    }


    public void SetObserveIndex(int index)
    {
        m_observeIndex = index;
    }


	public SCArenaBestRankChangePush GetAwardInfo()
    {
        return m_awardInfo;
    }

    public void ClearAwardInfo()
    {
        m_awardInfo = null;
    }

    /// <summary>
    /// Builds the duel opponent's wing ID from its detailed data and asks the clothes system for
    /// the buffs. The slot's data must already be filled, and an index at or beyond the slot count
    /// yields an empty list.
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID()
    {
        List<int> retLs = new List<int>();
        if (m_duelIndex < m_enemyList.Length)
        {
            ResWingID wIDCfg = new ResWingID(m_enemyList[m_duelIndex].data.wing.lev, m_enemyList[m_duelIndex].data.wing.adv);
            retLs = CClothesSys.Instance.GetWingAndClothesAddBuffID(m_enemyList[m_duelIndex].data.avatar.pos_lev,
                m_enemyList[m_duelIndex].data.avatar.id, wIDCfg, m_enemyList[m_duelIndex].data.avatar_own);
        }
        return retLs;
    }

    /// <summary>
    /// Replaced by the additionalItems of each arena finish reply, and cleared when a new result is
    /// sent.
    /// </summary>
    List<CSItem> m_buffItems = new List<CSItem>();
    public List<CSItem> GetBuffItems()
    {
        return m_buffItems;
    }

	#region 系统模块

    public override void Init()
    {
        RegistBestRank();

        base.Init();
    }
	
	
    /// <summary>
    /// Stores the reply, refreshes tries and cooldown through RestroeData, then raises the
    /// main-city and arena red-point events, the first carrying IsAvailable's answer.
    /// </summary>
    public void OnRecvData(SCPackage msg)
    {
        if (msg.body != null && msg.body.arenaDataRsp != null)
        {
            m_data[0] = msg.body.arenaDataRsp;
            RestroeData(msg.body.arenaDataRsp);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, GameRoot.GetGameSystem<PVPSys>().IsAvailable());
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkPvpRedPoint, null, null);
        }
    }

    /// <summary>
    /// Returns the remaining tries from the last reply, or 0 before any reply.
    /// </summary>
    public int GetPVPLeftTime()
    {
        if (m_data != null && m_data.Length > 0 && m_data[0] != null )
        {
            return m_data[0].times;
        }

        return 0;
    }


    public override void Reset()
    {
        base.Reset();
        m_data[0] = null;

        for(int i = 0, imax = m_enemyList.Length; i < imax; ++i )
        {
            m_enemyList[i].Reset();
        }

        m_awardInfo = null;
        m_duelIndex = 0;
        m_observeIndex = 0;
        m_buffItems.Clear();
        m_result = 0;
        m_availableTimes = 0;
        m_cdTime = 0;
    }

    #endregion 系统模块

	#region 竞技场双方观察人物视窗	
	
    void SetAwardInfo(SCPackage msg)
    {
        // Pushes without a best-rank body leave the previous award untouched.
        if (msg.body != null && msg.body.arenaBestRankChangePush != null)
        {
            m_awardInfo = msg.body.arenaBestRankChangePush;
        }
    }

    void RegistBestRank()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH, SetAwardInfo);
    }

    /// <summary>
    /// Opens the result window with m_result, so m_result must be set first, and cancels guide
    /// modules 53 and 54.
    /// </summary>
    void ShowPvpResult()
    {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, true, m_result);
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module53);
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module54);
    }

    /// <summary>
    /// Reports the outcome for the duel slot's rid and rank; that slot's base_data must be set.
    /// </summary>
    public void SendCheckResult(int result, bool showResult = true)
    {
        m_buffItems.Clear();

        CSPackageBody body = new CSPackageBody();
        body.arenaFinishReq = new CSArenaFinishReq();
        body.arenaFinishReq.rid = m_enemyList[m_duelIndex].base_data.rid;
        body.arenaFinishReq.rank = m_enemyList[m_duelIndex].base_data.rank;
        body.arenaFinishReq.status = result;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_FINISH, body, (msg) =>
        {
            if (msg != null && msg.body != null && msg.body.arenaFinishRsp != null)
            {
                // The buff list is replaced only when the reply has a finish body; otherwise it
                // stays empty from the clear above.
                m_buffItems = msg.body.arenaFinishRsp.additionalItems;
            }

            // m_result is set even when the reply lacks a body, so the result window still opens.
            m_result = result;
            if (showResult)
            {
                if (result == 1)
                {
                    // Result 1 opens the window after 1.1 seconds through a call by method name,
                    // so ShowPvpResult must keep that name; other results open it at once.
                    Invoke("ShowPvpResult", 1.1f);
                }
                else
                {
                    ShowPvpResult();
                }

            }
        }, null, false);

    }

    // 取得对方性别
    public int getPVPPlayerSex()
    {
        // Reads the avatar entry's sex directly; GetEnemySex reads the same entry but returns 1
        // when it is missing.
        int id = m_enemyList[m_duelIndex].base_data.avtar;

        return ((ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id)).sex;
    }

    // 取得对方武器
    public EquipData GetEnemyWeapon()
    {
        EnemyInfo em = m_enemyList[m_duelIndex];
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

        return EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, em.data);
    }

    public int GetEnemySex()
    {
        EnemyInfo em = m_enemyList[m_duelIndex];
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        ResAvatar avatarRes = (ResAvatar)rs.GetEntry<ResAvatarList>(em.base_data.avtar);

        // A missing avatar entry falls back to sex 1.
        if (avatarRes == null)
        {
            return 1;
        }

        return avatarRes.sex;
    }
	#endregion  竞技场双方观察人物视窗

	#region 竞技场服务器验证预备状态

	private int m_result = 0;

    public void RestroeData(SCArenaDataRsp data)
    {
        if (data == null)
            return;
        m_availableTimes = data.times;
        // Stores the cooldown as an absolute end time; for example, current time 1000 and CDTime
        // 300 give 1300, and IsCD stays true until the clock reaches it.
        m_cdTime = TimerSys.Instance.GetCurrentDateTime() + data.CDTime;
    }

    public void ResetCDTime()
    {
        // Setting the end to now ends the cooldown at once, since IsCD uses a strict less-than.
        m_cdTime = TimerSys.Instance.GetCurrentDateTime();
    }

    public bool IsCD()
    {
        if (TimerSys.Instance.GetCurrentDateTime() < m_cdTime)
        {
            return true;
        }
        return false;
    }

    /// <summary> 竞技场可能性监测（小红点监测专用）</summary>
    public bool IsAvailable()
    {
        // Unconfigured functions return int.MaxValue and forbidden ones 101, which fail this gate
        // for lower levels. After that, tries must be above 0, the cooldown must be over and the
        // current rank must be above 1, so rank 1 returns false. Without stored data the rank
        // check is skipped.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ArenaSystem))
        {
            if (m_availableTimes <= 0)
            {
                return false;
            }

            if (TimerSys.Instance.GetCurrentDateTime() < m_cdTime)
            {
                return false;
            }

            if (m_data != null && m_data.Length > 0 && m_data[0] != null && m_data[0].currRank <= 1)
            {
                return false;
            }
            
            return true;
        }
        return false;
    }
    #endregion 竞技场服务器验证预备状态

	#region 打开竞技场界面窗口

    public void OpenPvpWin()
    {
        // Requests fresh arena data with no body, and opens the main window only when the reply
        // carries arena data.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_DATA, null, (tortador.SCPackage msg) =>
        {
            if (msg.body != null && msg.body.arenaDataRsp != null)
            {
                OnRecvData(msg);

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_main_ui_window, true, 0, "");
            }
        }, null);
		
    }

    //第二窗口查看对手的请求
    public void OpenPvpInfoWin(int state, int rid = 0, int zid = 0)
    {
        PVPSys.EnemyInfo pvpInfoData = null;
        CSPackageBody body = new CSPackageBody();
        body.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();

        PVPSys.EnemyInfo targetEnemy = null;
        // State 1 falls through to 2: both re-query the observed slot with type 1 and reuse its
        // object, so the reply updates that slot in place. State 8 queries by rid and zid with
        // type 8; any other state queries by rid with type 7 into a fresh EnemyInfo.
        switch(state)
        {
            case 1:
                
            case 2:
                {
                    targetEnemy = GameRoot.GetGameSystem<PVPSys>().GetObserveEnemy();
                    body.arenaOpponentInfoReq.rid = targetEnemy.base_data.rid;
                    body.arenaOpponentInfoReq.type = 1;
                }
                break;
            case 8:
                {
                    targetEnemy = new PVPSys.EnemyInfo();

                    body.arenaOpponentInfoReq.rid = rid;
                    body.arenaOpponentInfoReq.type = 8;
                    body.arenaOpponentInfoReq.zid = zid;
                }
                break;
            default:
                {
                    targetEnemy = new PVPSys.EnemyInfo();

                    body.arenaOpponentInfoReq.rid = rid;
                    body.arenaOpponentInfoReq.type = 7;
                }
                break;

        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, body, (msg) =>
        {
            if (msg.body != null && msg.body.arenaOpponentInfoRsp != null)
            {
                targetEnemy.data = msg.body.arenaOpponentInfoRsp.detailInfo;

                //保存排名
                int rank = -1;
                // A positive rank already known for this slot survives a reply whose rank is 0 or
                // below; for example, a cached 15 with a reply of 0 stays 15. Fresh EnemyInfo
                // objects have no base data, so nothing is carried over for them.
                if(targetEnemy.base_data != null && targetEnemy.base_data.rank > 0)
                {
                    rank = targetEnemy.base_data.rank;
                }

                targetEnemy.base_data = msg.body.arenaOpponentInfoRsp.basicInfo;
                if (rank > 0 && targetEnemy.base_data.rank <= 0)
                {
                    targetEnemy.base_data.rank = rank;
                }

                pvpInfoData = targetEnemy;
                // The filled info reaches the window through the UI temp pool under ETD_PvpInfo.
                UITempDataPool.InsetData(EnumUITempData.ETD_PvpInfo, pvpInfoData);

                // State 8 is passed on as 0. State 2 opens the secondary arena window, and every
                // other state opens the check window, with the state as its parameter.
                if(state == 8)
                {
                    state = 0;
                }

                if (state == 2)
                {

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jingji_sec_ui_window, true, state, "");
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, true, state, "");
                }
            }
        }, null);

		
    }
    #endregion 打开竞技场界面窗口

    #region 竞技场检测超时
    /// <summary>
    /// A plain flag with a setter and getter; Reset leaves it unchanged.
    /// </summary>
    private bool m_timeOutFlag = false;

    public void SetTimeOutFlag(bool flag)
    {
        m_timeOutFlag = flag;
    }

    public bool GetTimeOutFlag()
    {
        return m_timeOutFlag;
    }

    #endregion 竞技场检测超时

    /// <summary>
    /// Set from each arena reply by RestroeData, and zeroed by Reset.
    /// </summary>
    private int m_availableTimes = 0;
    /// <summary>
    /// Absolute cooldown end in the units of TimerSys.GetCurrentDateTime.
    /// </summary>
    private long m_cdTime = 0;

	public static bool m_needWin = false;
}
