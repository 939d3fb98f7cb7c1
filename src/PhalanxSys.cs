/*
 * Keeps the client's copy of the player's card formation and the values derived from it. After a
 * successful reply, the server's snapshot (`m_data`) is stored or patched and the same recompute
 * chain runs: slot count, the three suit-state rows, combat value and total slot level, and in
 * most paths the red-point checks. Suit rows come from a threshold table built once by
 * `SetStateTableData`. `SetCurState` counts placed cards that reach each advancement threshold and
 * picks, per row, the highest group whose card-count requirement is met; `SetPhalanxStateText`
 * then turns those rows into UI text. `Init` must run before anything else: it sets the singleton,
 * registers event handlers and builds the threshold table. `m_lastSendReq` marks an upgrade
 * request still awaiting a reply, so a reconnect can re-pull the full data.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class PhalanxSys : ISystem
{
    #region 内存数据
    /// <summary>
    /// One group of suit IDs that share the card advancement threshold `m_lv`. `m_fitNum` counts
    /// placed cards whose `m_advLevel` is at or above `m_lv`. `m_ID` is sorted in descending order,
    /// so index 0, 1 and 2 pick the entry used for row 0, 1 and 2.
    /// </summary>
    public class StateAuxInfo
    {
        public int m_lv;
        /// <summary>
        /// Counter that `SetCurState` zeroes before counting, so it only reflects the most recent
        /// call, for own or another player's data.
        /// </summary>
        public int m_fitNum = 0;
        public List<int> m_ID = new List<int>();
    };
    /// <summary>
    /// One of the three suit rows built by `SetCurState`. `m_curState` is the matched suit ID, or
    /// the lowest group's ID for this row when nothing matches. `m_fitNum` is the count of the
    /// matched group, or of the lowest group when unmatched. `m_nextState` and `m_nextFitNum`
    /// describe the next suit up for the same row.
    /// </summary>
    public class StateInfo
    {
        public int m_curState;
        public bool m_isFit = false;
        public int m_fitNum = 0;
        public int m_nextState;
        public int m_nextFitNum = 0;
    };
    /// <summary>
    /// Text for one UI entry; the builders below always add three strings: a name/progress line, a
    /// requirement line and a buff-remark line.
    /// </summary>
    public class PhalanxText
    {
        public List<string> m_text = new List<string>();
    };
    #endregion

    /// <summary>
    /// Assigned in `Init`; null until then.
    /// </summary>
    public static PhalanxSys Instance;

    /// <summary>
    /// Filled in `Init` from the `icon1` field of item config entry 100180, or an empty string when
    /// that entry is absent or not a `ResItem`.
    /// </summary>
    public string PhalanxBookIcoStr
    {
        get;
        private set;
    }

    /// <summary>
    /// Server snapshot; stays null until a reply passes the checks in `OnReqPhalanxData`. Many
    /// public methods here (`GetPhalanxPos`, `GetCurCardCount`, `GetCurSoul`, the red-point checks)
    /// read it without a null check, so they need data to have been pulled first.
    /// </summary>
    private tortador.SCPhalanxDataRsp m_data = null; //保存的数据v
    /// <summary>
    /// Highest ID in the phalanx config table, filled lazily by `GetMaxPhalanxLevel`; 0 means not
    /// yet computed.
    /// </summary>
    private int m_maxLevel = 0; // 阵法最高等级vv
    /// <summary>
    /// Cached `place_count` of the config row for the current level; `SetCurCombatValue` and
    /// `HasCardInPhalanx` iterate this many slots.
    /// </summary>
    private int m_curPhalanxPosCount = 0; //当前阵法位置数量v
    /// <summary>
    /// Exactly three rows after a `SetCurState` call with data; the same list object is cleared and
    /// reused on later calls.
    /// </summary>
    private List<StateInfo> m_curState = null; // 当前阵法状态vv
    /// <summary>
    /// Groups in ascending order of threshold; rebuilt by `SetStateTableData` in `Init` and
    /// `Reset`.
    /// </summary>
    private List<StateAuxInfo> m_stateAuxInfo = null; // 阵法各状态加成表vv
    /// <summary>
    /// Overwritten by `SetStateTableData` with the largest suit ID in the table, so this initial
    /// value is only in effect before `Init` runs.
    /// </summary>
    private int MAX_STATE_ID = 10009; // 最大状态IDvv
    /// <summary>
    /// A float because slot bonuses are scaled by 1/1000 in `SetCurCombatValue`.
    /// </summary>
    private float m_combatValue = 0;// 阵法战力
    /// <summary>
    /// Sum of every slot's level; compared against `PHALANX_MAX_LEVEL` by the red-point checks to
    /// detect a fully upgraded formation.
    /// </summary>
    private int m_curAllPosLevel = 0; // 当前阵法总格子等级
    /// <summary>
    /// Cost of the next upgrade; only refreshed when `GetNeedItemCount` calls `SetNeedItemCount`.
    /// </summary>
    private int m_needItemCount = 0;
    /// <summary>
    /// Three lists indexed 0, 1 and 2: active suits, current suits of all rows, and next suits.
    /// Read through `GetPhalanxText`.
    /// </summary>
    private List<List<PhalanxText>> m_phalanxText = null;

    /// <summary>
    /// Set true only after a reply is applied in `OnReqPhalanxData`; `Reset` sets it back to false.
    /// </summary>
    public bool m_hasPulledData = false;

    // 阵法解锁升级
    int m_nextNeedPosLvl = 1;
    // 格子等级加成数据
    private int PHALANX_MAX_LEVEL = 0;// 阵法格子满级总和
    /// <summary>
    /// Set only by `SetPosMaxLevel`, as the row count of the slot config table; `Reset` zeroes it.
    /// </summary>
    private int POS_MAX_LEVEL = 0;// 单个格子满级等级

	/// <summary>
	/// The threshold table must exist before any handler can reach `SetCurState`, which indexes
	/// `m_stateAuxInfo`, so it is built before the handlers are registered.
	/// </summary>
	public override void Init()
	{
        Instance = this;
		base.Init();

        SetStateTableData();
        // Re-requests the data on every player level gain once the level requirement is met, so
        // data appears as soon as the function unlocks and is refreshed on later level-ups.
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (eventId, param1, param2) =>
        {
            if (IsEligible())
            {
                ReqPhalanxData();
            }
        });

		EventSys.Instance.AddHander(EEventType.OneKeySetCard, OnOneKeySetCard);// 一键上阵ok
		EventSys.Instance.AddHander(EEventType.SaveSetCard, OnSaveCard);// 保存阵法布置


		EventSys.Instance.AddHander(EEventType.CardAdvSuc, OnAdvCard);//升阶成功

        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, OnReconnectSuccess);

        m_isControlUpdate = true;

        // The `as` cast yields null both when the entry is missing and when it is a different
        // type; both cases fall through to the empty icon string.
        zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(100180) as zenrelin.ResItem;
        if (item != null)
        {
            PhalanxBookIcoStr = item.icon1;
        }
        else
        {
            PhalanxBookIcoStr = "";
        }
    }

    /// <summary>
    /// True when the account level is at or above the unlock level configured for the `Phalanx`
    /// function.
    /// </summary>
    public bool IsEligible()
    {
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Phalanx);
    }

    /// <summary>
    /// Holds the command of an upgrade request that has not yet returned. Both success and failure
    /// callbacks set it back to 0, so a non-zero value seen by `OnReconnectSuccess` means no reply
    /// ever arrived.
    /// </summary>
    tortador.CS_CMD m_lastSendReq = 0;

	/// <summary>
	/// Drops all cached server data and derived values. It rebuilds the threshold table immediately
	/// so later `SetCurState` calls still find groups. Because `m_maxLevel` returns to 0, the next
	/// `GetMaxPhalanxLevel` rescans the config.
	/// </summary>
	public override void Reset()
	{
		base.Reset();

        m_data = null;
        m_maxLevel = 0;
        m_curPhalanxPosCount = 0;
        m_curState = null;
        m_stateAuxInfo = null;
        SetStateTableData();
        m_combatValue = 0;
        m_curAllPosLevel = 0;
        m_needItemCount = 0;
        m_hasPulledData = false;

        PHALANX_MAX_LEVEL = 0;
        POS_MAX_LEVEL = 0;
	}

    // 请求阵法数据
    public void ReqPhalanxData(NetMsgCallBack onSend = null)
    {
        // The request body carries no fields; the command alone asks for the full snapshot.
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        // The reply is applied before the caller's callback runs, so the callback sees updated
        // state. The callback is invoked even when `OnReqPhalanxData` ignored the reply.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_DATA, body, (tortador.SCPackage msg) =>
        {
            OnReqPhalanxData(msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, OnReqPhalanxDataFailed);
    }

    /// <summary>
    /// Ignores the reply when the function is still locked or the body lacks `phalanxDataRsp`; in
    /// both cases the earlier `m_data` and `m_hasPulledData` stay as they were.
    /// </summary>
    public void OnReqPhalanxData(tortador.SCPackage msg)
    {
        if (IsEligible() == false)
        {
            return;
        }
        if(msg == null || msg.body == null || msg.body.phalanxDataRsp == null)
        {
            return;
        }

        m_data = msg.body.phalanxDataRsp;

        // The suit rows must be rebuilt before `SetCurCombatValue`, which adds a bonus for each
        // fit row in `m_curState`.
        SetCurState(m_data, ref m_curState);

        // The slot count must be cached before `SetCurCombatValue`, which walks exactly that many
        // slots.
        SetCurPhalanxPosCount();
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        m_hasPulledData = true;

        // The maximum totals depend only on config, but they are computed here after the data
        // arrives.
        SetPhalanxAllMaxLevel();
        SetNextPhalanxLevelNeedPosLevel();
    }

    /// <summary>
    /// On failure nothing changes; the previous snapshot and derived values stay in place.
    /// </summary>
    void OnReqPhalanxDataFailed()
    {
    }

    // 升级阵法
    public void LevelUpPhalanx(NetMsgCallBack onSend = null)
    {
        // Reads `m_data.level`, so this must only be called after data has been pulled. The server
        // is told the level the client currently believes it has.
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.phalanxLevelUpReq = new tortador.CSPhalanxLevelUpReq();
        body.phalanxLevelUpReq.level = m_data.level;
        // Recorded so that a reconnect before any reply triggers a full data refresh.
        m_lastSendReq = tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_LEVEL_UP;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_LEVEL_UP, body, (tortador.SCPackage msg) =>
        {
            m_lastSendReq = 0;
            OnLevelUpPhalanx(msg, onSend);
        },()=>
        {
            m_lastSendReq = 0;
        });
    }

    /// <summary>
    /// Only an `ERROR_OK` reply changes state. On any other `errno` the `onSend` callback is not
    /// invoked here, unlike the slot-upgrade path.
    /// </summary>
    void OnLevelUpPhalanx(tortador.SCPackage msg, NetMsgCallBack onSend)
    {
        if (msg.head.errno == (int)tortador.ERROR_CODE.ERROR_OK)
        {
            m_data.level = msg.body.phalanxLevelUpRsp.level;
            m_data.low_space = msg.body.phalanxLevelUpRsp.low_space;
            //服务器的层加了位置，客户端则在位置表中再加一个，数据得到同步；放在SetCurPhalanxPosCount();之前
            tortador.phalanxSpace sp = new tortador.phalanxSpace();
            sp.card = new tortador.CardInfo_one();
            sp.card.id = 0;
            sp.exp = 0;
            sp.level = 1;
            m_data.spaces.Add(sp);
            // State is rebuilt before the slot count here, but both run before
            // `SetCurCombatValue`, which needs each of them.
            SetCurState(m_data, ref m_curState, true);// 更新阵法状态
            SetCurPhalanxPosCount();
            SetCurCombatValue();
            SetCurAllPosLevel();
            CheckRedPoint();
            SetNextPhalanxLevelNeedPosLevel();
            if (onSend != null)
            {
                onSend(msg);
            }
        }
    }

    // 升级阵法位置
    public void LevelUpPhalanxPos(NetMsgCallBack onSend = null, NetMsgFailCallBack onSendFailed = null, bool needPopError = true)
    {
        // low_space names the slot the server will upgrade next. When it is 0, GetCanUpgradePos
        // returns null and no request is sent.
        tortador.phalanxSpace sp = GetCanUpgradePos();
        // With nothing to upgrade, the failure callback runs synchronously and no request or
        // `m_lastSendReq` mark is made.
        if (sp == null)
        {
            if (onSendFailed != null)
            {
                onSendFailed();
            }
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.phalanxSpaceUpReq = new tortador.CSPhalanxSpaceUpReq();
        // The request carries the slot's current level and its 1-based index, `low_space`.
        body.phalanxSpaceUpReq.level = sp.level;
        body.phalanxSpaceUpReq.space_id = m_data.low_space;
        m_lastSendReq = tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SPACE_UP;
        // The flag `needPopError` is passed through to the network layer; the failure lambda
        // clears `m_lastSendReq` before notifying the caller.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SPACE_UP, body, (tortador.SCPackage msg) =>
        {
            m_lastSendReq = 0;
            OnLevelUpPhalanxPos(msg, onSend);
        }, () => {
            m_lastSendReq = 0;
            if (onSendFailed != null)
            {
                onSendFailed();
            }
        }, false, false, null, needPopError);
    }

    //手动升级阵法位置后返回
    void OnLevelUpPhalanxPos(tortador.SCPackage msg, NetMsgCallBack onSend)
    {
        // On success the reply's 1-based `space_id` picks the slot, e.g. `space_id` 3 updates
        // `spaces[2]`. Level, exp, the next upgradable slot and `beast` are then copied in before
        // the recompute chain runs.
        if (msg.head.errno == (int)tortador.ERROR_CODE.ERROR_OK)
        {
            m_data.spaces[msg.body.phalanxSpaceUpRsp.space_id-1].level = msg.body.phalanxSpaceUpRsp.level;
            m_data.spaces[msg.body.phalanxSpaceUpRsp.space_id-1].exp = msg.body.phalanxSpaceUpRsp.exp;
            m_data.low_space = msg.body.phalanxSpaceUpRsp.low_space;
            // `beast` is the value later returned by `GetCurSoul`.
            m_data.beast = msg.body.phalanxSpaceUpRsp.beast;
            SetCurPhalanxPosCount();
            SetCurState(m_data, ref m_curState, true);// 更新阵法状态
            SetCurCombatValue();
            SetCurAllPosLevel();
            CheckRedPoint();
            if (onSend != null)
            {
                onSend(msg);
            }

            // Raised after the caller's callback, so listeners run after the caller has handled
            // the reply.
            EventSys.Instance.AddEvent(EEventType.UpgradePhalanxPosSuc);
        }
        else
        {
            // On error the caller still receives the message, so it can inspect `errno`.
            if (onSend != null)
            {
                onSend(msg);
            }
        }
    }

    //自动一键阵玩
    public void ReqAutoLevelUpPhalanxPos(NetMsgCallBack onSend, NetMsgFailCallBack onSendFailed = null)
    {
        // When no slot is upgradable, the full data is re-pulled, the caller is told of failure,
        // and, if the upgrade window is open, `SetWindowStatus` is called on it with `true`.
        tortador.phalanxSpace sp = GetCanUpgradePos();
        if (sp == null)
        {
            ReqPhalanxData();
            if (onSendFailed != null)
            {
                onSendFailed();
            }
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.phalanx_upgrade_ui_window) == true)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_upgrade_ui_window, true, 0, "");
            }
            return;
        }
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.phalanxSpaceUpReq = new tortador.CSPhalanxSpaceUpReq();
        body.phalanxSpaceUpReq.level = sp.level;
        body.phalanxSpaceUpReq.space_id = m_data.low_space;
        m_lastSendReq = tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP;
        // The success path only clears the pending mark and forwards the reply; local data is not
        // changed here. Each per-slot result has to be applied through the public
        // `OnReqAutoLevelUpPahalanxPos`.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP, body, (tortador.SCPackage msg) =>
        {
            m_lastSendReq = 0;
            if (onSend != null)
            {
                onSend(msg);
            }
        }, () => {
            m_lastSendReq = 0;
            if (onSendFailed != null)
            {
                onSendFailed();
            }
        });

    }

    //After reqauto, to update local data
    //Return true means is upgraded
    public bool OnReqAutoLevelUpPahalanxPos(tortador.SCPhalanxSpaceUpRsp result)
    {
        // Returns true only when the reply raises the stored slot level, e.g. stored 4 and result
        // 5 gives true, while a result that only changes exp gives false. The comparison is made
        // before the stored values are overwritten. Unlike the manual path, it does not call
        // `CheckRedPoint` or raise `UpgradePhalanxPosSuc`.
        bool reuslt = false;
        if (m_data.spaces[result.space_id - 1].level < result.level)
        {
            reuslt = true;
        }
        m_data.spaces[result.space_id-1].level = result.level;
        m_data.spaces[result.space_id-1].exp = result.exp;
        m_data.low_space = result.low_space;
        m_data.beast = result.beast;

        SetCurPhalanxPosCount();
        SetCurState(m_data, ref m_curState, true);// 更新阵法状态
        SetCurCombatValue();
        SetCurAllPosLevel();

        return reuslt;
    }

    void OnReqAutoLevelUpPahalanxPos(tortador.SCPackage msg)
    {
        // Results are applied in list order, so `low_space` and `beast` end up with the last
        // result's values. Each `space_id` is 1-based.
        for (int i = 0; i < msg.body.phalanxAutoSpaceUpRsp.results.Count;i++ )
        {
            tortador.SCPhalanxSpaceUpRsp rsp = msg.body.phalanxAutoSpaceUpRsp.results[i];
            m_data.spaces[rsp.space_id-1].level = rsp.level;
            m_data.spaces[rsp.space_id-1].exp = rsp.exp;
            m_data.low_space = rsp.low_space;
            m_data.beast = rsp.beast;
        }

        SetCurPhalanxPosCount();
        SetCurState(m_data, ref m_curState, true);// 更新阵法状态
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();

        EventSys.Instance.AddEvent(EEventType.UpgradePhalanxPosSuc);
    }

    // 设置阵法内卡牌
    public void ChangePhalanxCard(ref List<tortador.setCardArgs> cards, NetMsgCallBack onSend = null)
    {
        // The caller's entries are copied into the request in order; the `ref` list itself is not
        // reassigned. No failure callback is passed.
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.phalanxSetCardReq = new tortador.CSPhalanxSetCardReq();
        for (int i = 0; i < cards.Count; i++)
        {
            body.phalanxSetCardReq.sets.Add(cards[i]);
        }
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SET_CARD, body, (tortador.SCPackage msg) =>
        {
            OnChangePhalanxCard(msg, onSend);
        });
    }

    void OnChangePhalanxCard(tortador.SCPackage msg, NetMsgCallBack onSend)
    {
        if (msg.head.errno == (int)tortador.ERROR_CODE.ERROR_OK)
        {
            // On success the whole slot list is replaced with the server's list rather than
            // patched. The level is unchanged, so the cached slot count is not recomputed.
            m_data.spaces.Clear();
            for (int i = 0; i < msg.body.phalanxSetCardRsp.spaces.Count; i++)
            {
                m_data.spaces.Add(msg.body.phalanxSetCardRsp.spaces[i]);
            }

            SetCurState(m_data, ref m_curState, true);// 更新阵法状态
            SetCurCombatValue();
            SetCurAllPosLevel();
            CheckRedPoint();
            if (onSend != null)
            {
                onSend(msg);
            }
            // Calls `SetWindowStatus` on `chelunzhan_sec_ui_window` with `false` after a
            // successful placement.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chelunzhan_sec_ui_window, false, 0, "");
            EventSys.Instance.AddEvent(EEventType.ChangePhalanxCard);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhenfa_Ex);

            // Raised unconditionally here; `SetCurCombatValue` above may already have raised the
            // same event if the value changed.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, 
                CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PhalanxSys);
        }
    }

    // 获取阵法最高等级
    public int GetMaxPhalanxLevel()
    {
        // A cached value of 0 or less triggers a scan, so an empty config table leads to a rescan
        // on every call.
        if (m_maxLevel <= 0)
        {
            SetMaxPhalanxLevel();
        }
        return m_maxLevel;
    }

    void SetMaxPhalanxLevel()
    {
        // Takes the largest `ID` in the phalanx table as the top level; each entry is expected to
        // cast to `ResPhalanx`.
        Dictionary<object, IExtensible> tableData = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxList>();
        foreach(KeyValuePair<object, IExtensible> kvp in tableData)
        {
            zenrelin.ResPhalanx phalanxInfo = kvp.Value as zenrelin.ResPhalanx;
            if(phalanxInfo.ID > m_maxLevel)
            {
                m_maxLevel = phalanxInfo.ID;
            }
        }
    }

    // 获得当前阵法等级
    public int GetCurPhalanxLevel()
    {
        // Reports level 1 before any data has been pulled.
        if (m_data == null)
        {
            return 1;
        }
        return m_data.level;
    }
	
	// 获得当前阵法
	public zenrelin.ResPhalanx GetCurPhalanx() 
	{
		// Returns null when the config has no row for the current level.
		return GetPhalanxConfig(GetCurPhalanxLevel());
	}

    //获得指定格子
    public tortador.phalanxSpace GetPhalanxPos(int pos)
    {
        // `pos` is 1-based: with 5 slots, `pos` 6 returns null and `pos` 5 returns `spaces[4]`.
        // Values below 1 are not checked.
        if (m_data.spaces.Count < pos)
        {
            return null;
        }

        return m_data.spaces[pos - 1];
    }

    // 获得阵法当前的位置数量
    public int GetCurPhalanxPosCount()
    {
        return m_curPhalanxPosCount;
    }
    // 设置阵法当前的位置数量
    void SetCurPhalanxPosCount()
    {
		// Uses the config's `place_count` for the current level, not the length of
		// `m_data.spaces`.
		zenrelin.ResPhalanx phalanx = GetPhalanxConfig(GetCurPhalanxLevel());
        m_curPhalanxPosCount = phalanx.place_count;
    }

    // 设置格子满级等级
    void SetPosMaxLevel()
    {
        Dictionary<object, IExtensible> posTable = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxSpaceList>();
        // Uses the number of slot config rows as the top slot level.
        POS_MAX_LEVEL = posTable.Count;
    }
	
	// 获取格子最高等级
    public int GetPosMaxLevel()
    {
        return POS_MAX_LEVEL;
    }

    // 获取全阵格子满级等级
    void SetPhalanxAllMaxLevel()
    {
        zenrelin.ResPhalanx phalanx = GetPhalanxConfig(GetMaxPhalanxLevel());
        Dictionary<object, IExtensible> posTable = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxSpaceList>();
        // Top total is the slot count at the highest phalanx level times the slot table's row
        // count, e.g. 6 places and 10 rows give 60.
        PHALANX_MAX_LEVEL = phalanx.place_count * posTable.Count;
        
    }
	public int GetPhalanxAllMaxlevel()
	{
		return PHALANX_MAX_LEVEL;
	}

    // 获得当前上阵数量
    public int GetCurCardCount()
    {
        // Counts slots whose card object is present, whatever its `id`, so a slot holding a card
        // with `id` 0 is included.
        int cardCount = 0;
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            if (m_data.spaces[i].card != null)
            {
                cardCount++;
            }
        }
        return cardCount;
    }

    #region 升级阵法相关
    // 可以升级的阵法位置
    public tortador.phalanxSpace GetCanUpgradePos()
    {
        // `low_space` is a 1-based slot index. Zero or less means no slot can be upgraded, and
        // callers such as `SetNeedItemCount` and `CheckRedPointPhalanx` then take the
        // phalanx-level path.
        if (m_data.low_space <= 0)
        {
            return null;
        }
        return m_data.spaces[m_data.low_space - 1];
    }

    #endregion

    #region 阵法状态相关

    // 获取当前状态
    public List<StateInfo> GetCurState()
    {
		// Recomputes the rows on every call, and with `isSelf` true also re-sorts them and
		// rebuilds the UI text. If `m_data` is null the previous list, possibly null, is returned.
		SetCurState(m_data, ref m_curState, true);
        return m_curState;
    }

    // 设置状态数据表
    void SetStateTableData()
    {
        // Groups suits by `card_level`, sorts the thresholds in ascending order and sorts each
        // group's IDs in descending order. For example, if IDs 1–3 have `card_level` 3 and IDs 4–6
        // have `card_level` 5, the result is {3: [3,2,1]}, {5: [6,5,4]}.
        m_stateAuxInfo = new List<StateAuxInfo>();

        Dictionary<object, IExtensible> dic = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxSuitsList>();
        Dictionary<int, List<zenrelin.ResPhalanxSuits>> threshold2IDs = new Dictionary<int, List<zenrelin.ResPhalanxSuits>>();
        // Starts at -1 so that the `Max` below takes the largest ID actually in the table.
        MAX_STATE_ID = -1;

        foreach(var pair in dic)
        {
            zenrelin.ResPhalanxSuits pSuits = pair.Value as zenrelin.ResPhalanxSuits;
            if (threshold2IDs.ContainsKey(pSuits.card_level))
            {
                threshold2IDs[pSuits.card_level].Add(pSuits);
            }
            else
            {
                List<zenrelin.ResPhalanxSuits> item = new List<zenrelin.ResPhalanxSuits>();
                item.Add(pSuits);
                threshold2IDs.Add(pSuits.card_level, item);
            }

            MAX_STATE_ID = Mathf.Max(MAX_STATE_ID, pSuits.ID);
        }

        // 升序
        List<int> keysLs = new List<int>();
        foreach(int key in threshold2IDs.Keys)
        {
            keysLs.Add(key);
        }

        keysLs.Sort((int k1, int k2) =>
        {
            return k1 - k2;
        });

        int tmpCount = keysLs.Count;
        for (int i = 0; i < tmpCount; i++)
        {
            StateAuxInfo stateAux = new StateAuxInfo();
            int tmpKey = keysLs[i];
            stateAux.m_lv = tmpKey;

            // Both branches add every ID of the group.
            if (i == tmpCount - 1)
            {
                for (int j = 0; j < threshold2IDs[tmpKey].Count; j++)
                {
                    stateAux.m_ID.Add(threshold2IDs[tmpKey][j].ID);
                }
            }
            else
            {
                for (int j = 0; j < threshold2IDs[tmpKey].Count; j++)
                {
                    stateAux.m_ID.Add(threshold2IDs[tmpKey][j].ID);
                }
            }

            // 降序
            stateAux.m_ID.Sort((int ID1, int ID2) =>
            {
                return ID2 - ID1;
            }
            );

            m_stateAuxInfo.Add(stateAux);
        }
    }

    // 设置符合某等级的状态信息
    void SetFitState(CCardSys.CCard card)
    {
        for (int i = 0; i < m_stateAuxInfo.Count; i++)
        {
            StateAuxInfo tmpInfo = m_stateAuxInfo[i];
            if (card.m_advLevel >= tmpInfo.m_lv)
            {
                tmpInfo.m_fitNum++;
            }
        }
    }

    // 设置下一阶段符合某等级的状态信息
    void SetFitNextState(tortador.SCPhalanxDataRsp pdr, ref List<StateInfo> curState)
    {
        // 先重置
        for (int i = 0; i < curState.Count; i++)
        {
            // The next-state counters are rebuilt from scratch on each call, like `m_fitNum` in
            // `SetCurState`.
            curState[i].m_nextFitNum = 0;
        }

        for (int i = 0; i < pdr.spaces.Count; i++)
        {
            tortador.phalanxSpace tmpPhalanx = pdr.spaces[i];
            if (tmpPhalanx.card == null || tmpPhalanx.card.id == 0)
            {
                continue;
            }

            CCardSys.CCard tmpCard = CCardSys.Instance.GetEnableCardByID(tmpPhalanx.card.id);
            if (tmpCard == null)
            {
                continue;
            }

            for (int j = 0; j < curState.Count; j++)
            {
                StateInfo tmpInfo = curState[j];

                // The suit config must exist for every `m_nextState`, because `card_level` is read
                // without a null check.
                zenrelin.ResPhalanxSuits suitInfo = GetPhalanxSuitConfig(tmpInfo.m_nextState);
                if (tmpCard.m_advLevel >= suitInfo.card_level)
                {
                    tmpInfo.m_nextFitNum++;
                    continue;
                }
            }
        }
    }

    // 获取辅助状态信息
    public List<StateAuxInfo> GetAuxStateInfo()
    {
        return m_stateAuxInfo;
    }

    // 设置当前状态
    void SetCurState(tortador.SCPhalanxDataRsp pdr, ref List<StateInfo> curState, bool isSelf = true)
    {
        // With no data, the caller's list is left untouched, neither cleared nor created.
        if(pdr == null)
        {
            return;
        }
        // An existing list is cleared and refilled rather than replaced, so references held
        // elsewhere see the new rows.
        if (curState == null)
        {
            curState = new List<StateInfo>();
        }
        else
        {
            curState.Clear();
        }

        // Counters live in the shared `m_stateAuxInfo`, so they must be zeroed before counting.
        // This also means a call for another player's data overwrites the counts that
        // `GetAuxStateInfo` exposes.
        for (int i = 0; i < m_stateAuxInfo.Count; i++)
        {
            m_stateAuxInfo[i].m_fitNum = 0;
        }

        for (int i = 0; i < pdr.spaces.Count; i++)
        {
            tortador.phalanxSpace tmpPhalanx = pdr.spaces[i];
            if (tmpPhalanx.card == null || tmpPhalanx.card.id == 0)
            {
                continue;
            }

            CCardSys.CCard tmpCard = null;
            // Own data resolves placed cards through the owned card list and skips cards it cannot
            // find. Another player's data builds a card from the `CardInfo_one` carried in the
            // message.
            if (isSelf)
            {
                tmpCard = CCardSys.Instance.GetEnableCardByID(tmpPhalanx.card.id);
            }
            else
            {
                tmpCard = new CCardSys.CCard(tmpPhalanx.card);
            }

            if (tmpCard == null)
            {
                continue;
            }

            SetFitState(tmpCard);
        }

        // 设置激活状态
        for (int i = 0; i < 3; i++)
        {
            // 行，一共三行
            bool isFit = false;
            StateInfo info = new StateInfo();
            // Scans groups from the highest threshold down and stops at the first group whose
            // count reaches the row's suit `card_count`. For example, with lv5 count 2 needing 3
            // and lv3 count 5 needing 2, the lv3 suit is chosen.
            for (int j = m_stateAuxInfo.Count - 1; j >= 0; j--)
            {
                StateAuxInfo tmpInfo = m_stateAuxInfo[j];
                // Every group must carry at least three IDs, because rows 0–2 index `m_ID`
                // directly.
                int pid = tmpInfo.m_ID[i];
                

                zenrelin.ResPhalanxSuits suitInfo = GetPhalanxSuitConfig(pid);

                // Assigned on every pass, so it ends as the matched group's count, or, when
                // nothing matches, as the count of group 0, the last one scanned.
                info.m_fitNum = tmpInfo.m_fitNum;
                if (tmpInfo.m_fitNum >= suitInfo.card_count)
                {
                    isFit = true;
                    info.m_curState = pid;
                    info.m_isFit = isFit;
                    break;
                }
            }
            if (!isFit)
            {
                // 未激活状态则使用最低状态
                info.m_curState = m_stateAuxInfo[0].m_ID[i];
            }

            // For example, with the grouping above, row 0 at ID 3 gets next state 6. When the sum
            // passes the largest table ID, the next state stays equal to the current one.
            info.m_nextState = info.m_curState + 3;// 3种状态,每种状态3个ID
            if (info.m_nextState > MAX_STATE_ID)
            {
                info.m_nextState = info.m_curState;
            }


            curState.Add(info);
        }


        // 设置下一阶段符合某等级的状态信息
        SetFitNextState(pdr, ref curState);

        // 将激活的状态置于列表前方
        if (isSelf)
        {
            // Fit rows come first, then rows in ascending order of their current suit's
            // `card_count`. `List.Sort` is not stable, so the order of ties is not fixed.
            curState.Sort((StateInfo s1, StateInfo s2) =>
            {
                if(s1.m_isFit && !s2.m_isFit)
                {
                    return -1;
                }
                if(!s1.m_isFit && s2.m_isFit)
                {
                    return 1;
                }
                zenrelin.ResPhalanxSuits suitInfo1 = GetPhalanxSuitConfig(s1.m_curState);
                zenrelin.ResPhalanxSuits suitInfo2 = GetPhalanxSuitConfig(s2.m_curState);
                return suitInfo1.card_count - suitInfo2.card_count;
            });
			// Text is only rebuilt for own data, since the builders read `m_curState` rather than
			// the list passed in.
			SetPhalanxStateText();
        }
    }
    // 设置阵法文本
    public void SetPhalanxStateText()
    {
        // Builds lists 0, 1 and 2 in that order, matching the `type` index of `GetPhalanxText`.
        // Requires `m_curState` to be non-null.
        if (m_phalanxText == null)
        {
            m_phalanxText = new List<List<PhalanxText>>();
        }
        m_phalanxText.Clear();

        List<PhalanxText> phalanxTexts1 = new List<PhalanxText>();
        SetPhalanxStateText1(ref phalanxTexts1);
        m_phalanxText.Add(phalanxTexts1);

        List<PhalanxText> phalanxTexts2 = new List<PhalanxText>();
        SetPhalanxStateText2(ref phalanxTexts2);
        m_phalanxText.Add(phalanxTexts2);

        List<PhalanxText> phalanxTexts3 = new List<PhalanxText>();
        SetPhalanxStateText3(ref phalanxTexts3);
        m_phalanxText.Add(phalanxTexts3);
    }

    void SetPhalanxStateText1(ref List<PhalanxText> phalanxTexts)
    {
        bool isHaveHightAdv = false;
        for (int i = 0; i < m_curState.Count; i++)
        {
            if (m_curState[i].m_isFit)
            {
                isHaveHightAdv = true;
                break;
            }
        }

        // With no active suit, a single entry holding the `ET_Phalanx10` text and two empty lines
        // keeps the three-line shape the UI reads.
        if (!isHaveHightAdv)
        {
            PhalanxText phalanxText = new PhalanxText();
            phalanxText.m_text.Add(TextData.GetText(EnumText.ET_Phalanx10));
            phalanxText.m_text.Add("");
            phalanxText.m_text.Add("");
            phalanxTexts.Add(phalanxText);
            return;
        }

        for (int i = 0; i < m_curState.Count; i++)
        {
            PhalanxText phalanxText = new PhalanxText();
            StateInfo tmpInfo = m_curState[i];
            if(!tmpInfo.m_isFit)
            {
                continue;
            }
            zenrelin.ResPhalanxSuits suitInfo = GetPhalanxSuitConfig(tmpInfo.m_curState);
			string str = WindowRoot.GetCardColorByQuality(suitInfo.card_level);
            phalanxText.m_text.Add(
                TortaDorString.LinkString(str, suitInfo.name, "[19d42b]", "(", suitInfo.card_count, "/", suitInfo.card_count, ")"));
            phalanxText.m_text.Add(TortaDorString.LinkString(str, TextData.GetText(EnumText.ET_Phalanx21,
                suitInfo.card_count.ToString(), WindowRoot.GetCardQualityColorText(suitInfo.card_level))));

			// The buff line starts with a colour tag, then each buff remark is followed by a
			// newline. Buff entries are dereferenced without a null check here.
			str = "[d1ddec]";
			for(int j=0;j<suitInfo.buff.Count;j++)
			{
				zenrelin.ResBuff buffInfo = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(suitInfo.buff[j]) as zenrelin.ResBuff;
                str = TortaDorString.LinkString(str, buffInfo.remark, "\n");
			}
			phalanxText.m_text.Add(str);
            phalanxTexts.Add(phalanxText);
            
        }
    }

    void SetPhalanxStateText2(ref List<PhalanxText> phalanxTexts)
    {
        string nameLine = "";
        string needLine = "";
        string buffLine = "";
        for (int i = 0; i < m_curState.Count; i++)
        {
            PhalanxText phalanxText = new PhalanxText();
            StateInfo tmpInfo = m_curState[i];
            zenrelin.ResPhalanxSuits suitInfo = GetPhalanxSuitConfig(tmpInfo.m_curState);
			string str = WindowRoot.GetCardColorByQuality(suitInfo.card_level);
            nameLine = TortaDorString.LinkString(str, suitInfo.name);
            // A met requirement shows "(n" in green with a bright buff colour; an unmet one shows
            // the row's `m_fitNum` in red with a dim buff colour. Either way the line closes with
            // "/card_count)".
            if (tmpInfo.m_fitNum >= suitInfo.card_count)
            {
                
                nameLine = TortaDorString.LinkString(nameLine , "[19d42b]" , "(" , suitInfo.card_count);
                buffLine = "[d1ddec]";
            }
            else
            {
                nameLine = TortaDorString.LinkString(nameLine, "[f51414]", "(", tmpInfo.m_fitNum);
                buffLine = "[a1a1a1]";
            }
            nameLine = TortaDorString.LinkString(nameLine, "/", suitInfo.card_count, ")");
            phalanxText.m_text.Add(nameLine);

            needLine = TortaDorString.LinkString(str, TextData.GetText(EnumText.ET_Phalanx21, 
                suitInfo.card_count.ToString(), WindowRoot.GetCardQualityColorText(suitInfo.card_level)));
			
            phalanxText.m_text.Add(needLine);


			for(int j=0;j<suitInfo.buff.Count;j++)
			{
				zenrelin.ResBuff buffInfo = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(suitInfo.buff[j]) as zenrelin.ResBuff;
                buffLine = TortaDorString.LinkString(buffLine, buffInfo.remark, "\n");
			}
			phalanxText.m_text.Add(buffLine);
            phalanxTexts.Add(phalanxText);
        }
    }

    void SetPhalanxStateText3(ref List<PhalanxText> phalanxTexts)
    {
        string nameLine = "";
        string needLine = "";
        string buffLine = "";
        for (int i = 0; i < m_curState.Count; i++)
        {
            PhalanxText phalanxText = new PhalanxText();
            StateInfo tmpInfo = m_curState[i];
            // Describes the next suit of each row, with progress taken from `m_nextFitNum`; the
            // buff line always uses the dim colour.
            zenrelin.ResPhalanxSuits suitInfo = GetPhalanxSuitConfig(tmpInfo.m_nextState);
			string str = WindowRoot.GetCardColorByQuality(suitInfo.card_level);
            nameLine = TortaDorString.LinkString(str, suitInfo.name);
            if (tmpInfo.m_nextFitNum >= suitInfo.card_count)
            {
                nameLine = TortaDorString.LinkString(nameLine, "[19d42b]", "(", suitInfo.card_count, "/",
                    suitInfo.card_count, ")");
            }
            else
            {
                nameLine = TortaDorString.LinkString(nameLine, "[f51414]", "(", tmpInfo.m_nextFitNum,
                    "/", suitInfo.card_count, ")");
            }
            phalanxText.m_text.Add(nameLine);

            needLine = TortaDorString.LinkString(str, TextData.GetText(EnumText.ET_Phalanx21, suitInfo.card_count.ToString(), 
                WindowRoot.GetCardQualityColorText(suitInfo.card_level)));
            phalanxText.m_text.Add(needLine);
            buffLine = "[a1a1a1]";
			for(int j=0;j<suitInfo.buff.Count;j++)
			{
				zenrelin.ResBuff buffInfo = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(suitInfo.buff[j]) as zenrelin.ResBuff;
                // Missing buff entries are skipped here, unlike the other two builders.
                if (buffInfo != null)
                {
                    buffLine = TortaDorString.LinkString(buffLine, buffInfo.remark, "\n");
                }
				
			}
            phalanxText.m_text.Add(buffLine);
            phalanxTexts.Add(phalanxText);
        }
    }

    // 获取阵法文本
    public List<PhalanxText> GetPhalanxText(int type)
    {
        // `type` must be 0, 1 or 2, and the lists exist only after own state text has been built
        // at least once.
        return m_phalanxText[type];
    }
    #endregion

    #region 阵法相关
    //一键上阵
    void OnOneKeySetCard(EEventType eventId, object param1, object param2)
    {
        // `param1` is the window type; only the formation window's event is handled. Cards from
        // `GetEnableCardList(0, true)` fill slots in list order, and slots past the list get card
        // 0. For example, 5 places and 3 cards gives slots 1–3 filled and slots 4–5 with 0.
        int type = (int)param1;
        if(type != (int)E_WindowType.PhalanxWindow)
        {
            return;
        }
        List<CCardSys.CCard> ccardSortLs = CCardSys.Instance.GetEnableCardList(0, true);
        zenrelin.ResPhalanx rPhalanx = this.GetCurPhalanx();
        List<tortador.setCardArgs> args = new List<tortador.setCardArgs>();
        for(int i = 0; i < rPhalanx.place_count; i++)
        {
            tortador.setCardArgs sca = new tortador.setCardArgs();
            if(i >= ccardSortLs.Count)
            {
                sca.card_id = 0;
                sca.space_id = i + 1;
            }
            else
            {
                sca.card_id = ccardSortLs[i].m_id;
                sca.space_id = i + 1;
            }

            args.Add(sca);
        }
        ChangePhalanxCard(ref args);

        SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_shangzhen, null);
	}
	
	// 保存设置
	void OnSaveCard(EEventType eventId, object param1, object param2)
    {
        // `param2` is a list of card IDs in slot order. Slots past its end are sent as 0, and
        // entries beyond the cached slot count are ignored.
        int type = (int)param1;
        if (type != (int)E_WindowType.PhalanxWindow)
        {
            return;
        }

        List<int> cardids = param2 as List<int>;

        List<tortador.setCardArgs> args = new List<tortador.setCardArgs>();
        int posCount = GetCurPhalanxPosCount();
		for (int i = 0; i < posCount; i++) 
		{
            tortador.setCardArgs sca = new tortador.setCardArgs();
            if (cardids.Count > i)
            {
                sca.card_id = cardids[i];
            }
            else
            {
                sca.card_id = 0;
            }

            sca.space_id = i + 1;

            args.Add(sca);
		}
        ChangePhalanxCard(ref args);
    }

    #endregion

    #region 状态相关
    // 卡牌升阶后刷新阵法状态
    void OnAdvCard(EEventType eventId, object param1, object param2)
    {
        // A card's advancement changes which thresholds it reaches, so the suit rows are rebuilt
        // before the combat value that depends on them.
        SetCurState(m_data, ref m_curState, true);
        SetCurCombatValue();
		CheckRedPoint();
    }
    #endregion

    #region 阵法战力
    // 设置战力,这里需要计算等级的加成
    void SetCurCombatValue()
    {
        // Total = Σ card combat × slot `addition` / 1000 over filled slots, plus `combat` of each
        // fit suit, plus the current level's `combat`. For example, a card of 2000 in a slot with
        // `addition` 1500 adds 3000.
        if (m_data == null)
        {
            return;
        }

        float oldValue = m_combatValue;

        m_combatValue = 0;
        // Slots past the data's length return null from `GetPhalanxPos` and are skipped, as are
        // empty slots and cards not in the owned list.
        int count = GetCurPhalanxPosCount();
        for (int i = 0; i < count; i++)
        {
            tortador.phalanxSpace space = GetPhalanxPos(i+1);
            if(space == null || space.card == null || space.card.id == 0)
            {
                continue;
            }
            
            CCardSys.CCard tmpCard = CCardSys.Instance.GetEnableCardByID(space.card.id);
            if(tmpCard == null)
            {
                continue;
            }

            zenrelin.ResPhalanxSpace tmpPSpace = GetPhalanxPosConfig(space.level);
            m_combatValue += tmpCard.m_combatValue * tmpPSpace.addition * (1.0f/1000.0f);
        }

        // 套装战力加成
        if (m_curState != null)
        {
            for (int i = 0; i < m_curState.Count; i++)
            {
                StateInfo info = m_curState[i];
                if (info.m_isFit)
                {
                    zenrelin.ResPhalanxSuits resourceInfo = GetPhalanxSuitConfig(info.m_curState);
                    if (resourceInfo != null)
                    {
                        m_combatValue += resourceInfo.combat;
                    }
                }
            }
        }

        // 阵法等级加成
        zenrelin.ResPhalanx phalanxInfo = GetPhalanxConfig(m_data.level);
        m_combatValue += phalanxInfo.combat;

        // The change event is raised only when the total actually differs from the previous value.
        if(oldValue != m_combatValue)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange
                , CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PhalanxSys);
        }
    }

    // 获取当前战力
    public float GetCurCombatValue()
    {
        // Returns 0 without data or while the function is locked. Otherwise it recomputes on every
        // call, which can raise the combat-change event.
        if (m_data == null)
        {
            return 0;
        }

        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Phalanx))
        {
            return 0;
        }
        SetCurCombatValue();
        return m_combatValue;
    }

    public int GetCurSoul()
    {
        // Requires `m_data` to be non-null.
        return m_data.beast;
    }
    #endregion

    #region 阵法全位置等级
    // 设置当前整个阵法位置所是等级总数
    void SetCurAllPosLevel()
    {
        // Sums the level of every slot in the data, including any beyond the cached slot count.
        m_curAllPosLevel = 0;
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            m_curAllPosLevel += m_data.spaces[i].level;
        }
    }
    // 获取当前整个阵法位置所具有的等级总数
    public int GetCurAllPosLevel()
    {
        return m_curAllPosLevel;
    }

    // 升级阵法所需要的全阵位等级
    void SetNextPhalanxLevelNeedPosLevel()
    {
        // Starting from slot 1's level, walks the slot config rows until a row is missing or
        // requires a higher phalanx level, and stores the row before it. For example, slot level
        // 4, rows 4–7 needing level ≤2, row 8 needing 3, and current level 2 give 7. Reaching 100
        // without stopping leaves 1.
        m_nextNeedPosLvl = 1;
        if (m_data == null)
        {
            return;
        }

        int lvl = 1;
        if (m_data.spaces.Count > 0)
        {
            lvl = m_data.spaces[0].level;
        }

        for (int i = lvl; i < 100; i++)
        {
            zenrelin.ResPhalanxSpace resourceInfo = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxSpaceList>(i) as zenrelin.ResPhalanxSpace;
            if (resourceInfo == null)
            {
                m_nextNeedPosLvl = i - 1;
                return;
            }

            if (resourceInfo.phalanx_level > m_data.level)
            {
                m_nextNeedPosLvl = i - 1;
                return;
            }
        }
    }

    // 获取升级下一级全阵格子等级需要的升级数据
    public int GetUpgradeLeftLvl()
    {
        // Sums the gap between the target level and each slot's level, e.g. target 7 with slots at
        // 7, 6 and 5 gives 0+1+2 = 3. A slot above the target contributes a negative amount.
        int res = 0;
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            res += m_nextNeedPosLvl - m_data.spaces[i].level;
        }
        return res;
    }

    /// <summary>
    /// With no upgradable slot, the cost is the current level's `costnum`; otherwise it is the slot
    /// config's `cost` at that slot's level.
    /// </summary>
    void SetNeedItemCount()
    {
        tortador.phalanxSpace upgradeInfo = GetCanUpgradePos();
        if (upgradeInfo == null)
        {
            // 阵法
            zenrelin.ResPhalanx phalanxInfo = GetPhalanxConfig(m_data.level);
            m_needItemCount = phalanxInfo.costnum;
            return;
        }

        // 阵法位置
        zenrelin.ResPhalanxSpace resInfo = GetPhalanxPosConfig(upgradeInfo.level);
        m_needItemCount = resInfo.cost;
    }

    //他人界面使用
    public int GetNeedItemCount()
    {
        // Recomputes before returning, so the value always matches the current data.
        SetNeedItemCount();
        return m_needItemCount;
    }

    public int GetHasNeedItemCount()
    {
        // Mirrors `SetNeedItemCount`: it counts the level item `costid` or the slot item `prop` in
        // the bag, and returns 0 when the item is absent.
        tortador.phalanxSpace upgradeInfo = GetCanUpgradePos();
        if (upgradeInfo == null)
        {
            // 阵法
            zenrelin.ResPhalanx phalanxInfo = GetPhalanxConfig(m_data.level);
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(phalanxInfo.costid);
            if (item == null)
            {
                return 0;
            }
            return item.num;
        }

        // 阵法位置
        zenrelin.ResPhalanxSpace resInfo = GetPhalanxPosConfig(upgradeInfo.level);
        tortador.BagItem propItem = PackSys.CreateInstance().GetItemByID(resInfo.prop);
        if (propItem == null)
        {
            return 0;
        }
        return propItem.num;
    }

    #endregion

    #region 阵法 BUFF相关
    // 获取自己阵法BUFF,其中//zenrelin.ResPhalanxSuits 中 bb 表示状态编号
    // 第3列字段为Buff的ID
    public void GetBuffs(ref List<int> buffs)
    {
        // Appends to the caller's list without clearing it, taking the buffs of every fit row.
        // Nothing is added while the function is locked or before the rows exist.
        if (IsEligible() == false)
        {
            return;
        }
        if (m_curState == null)
        {
            return;
        }

        for (int i = 0; i < m_curState.Count; i++)
        {
            if (m_curState[i].m_isFit == false)
                continue;
            zenrelin.ResPhalanxSuits pSuits = GetPhalanxSuitConfig(m_curState[i].m_curState);
            buffs.AddRange(pSuits.buff);
        }
    }

    // 获取他人阵法BUFF, // zenrelin.ResPhalanxSuits 中 bb 表示状态编号
    // 第3列字段为Buff的ID
    public void GetBuffs(tortador.DetailInfo di, ref List<int> buffs)
    {
        // 其中的3个状态
        List<StateInfo> others_curState = new List<StateInfo>();
        // With `isSelf` false, cards are built from the other player's data, and the sort and text
        // rebuild are skipped, so own UI text is untouched. The shared group counters are still
        // overwritten until the next own recompute.
        SetCurState(di.phalanxData, ref others_curState, false);// 这里传的是false,需要注意

        for (int i = 0; i < others_curState.Count; i++)
        {
            // 1个状态
            if (others_curState[i].m_isFit == false)
                continue;
            zenrelin.ResPhalanxSuits pSuits = GetPhalanxSuitConfig(others_curState[i].m_curState);
            buffs.AddRange(pSuits.buff);
        }
    }
    #endregion

    #region 红点相关

    // 所有位置上的卡
    public bool IsAllPosHaveCard()
    {
        // Checks every slot in the data; an empty slot list counts as fully filled.
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            tortador.phalanxSpace phalanx = m_data.spaces[i];
            if (phalanx.card == null || phalanx.card.id == 0)
            {
                return false;
            }
        }
        return true;
    }

    // 位置上是否已经拥有该卡牌
    bool HasCardInPhalanx(int id)
    {
        // Looks only at the first `GetCurPhalanxPosCount()` slots, 1-based through
        // `GetPhalanxPos`.
        int tmpCounnt = GetCurPhalanxPosCount();
        for (int i = 0; i < tmpCounnt; i++)
        {
            tortador.phalanxSpace tmpSpace = GetPhalanxPos(i + 1);
            if (tmpSpace != null && tmpSpace.card != null && tmpSpace.card.id == id)
            {
                return true;
            }
        }
        return false;
    }

    // 检测阵法红点
    public bool CheckRedPoint()
    {
        // Returns at the first reason found, in this order: better card, free slot, phalanx
        // level-up, slot upgrade.
        if (m_data == null)
        {
            return false;
        }

        if (CheckRedPointHasBetterCard())
        {
            return true;
        }

        if (CheckRedPointHasPos())
        {
            return true;
        }

        if (CheckRedPointPhalanx())
        {
            return true;
        }

        if (CheckRedPointPhalanxPos())
        {
            return true;
        }
        return false;
    }

    // 是否有更高级的卡牌可以上阵
    public bool CheckRedPointHasBetterCard()
    {
        // Applies only when every slot is filled. It finds the highest combat among owned cards
        // not in the formation and reports true if any placed card is weaker. For example, placed
        // cards at 800 and 1200 with a best bench card of 1000 give true.
        if (IsAllPosHaveCard())
        {
            List<CCardSys.CCard> tmpAllCard = CCardSys.Instance.GetEnableCardList(0, false);

            // 排除已经上阵的卡牌
            int maxCmbVal = 0;
            for (int i = 0; i < tmpAllCard.Count; i++)
            {
                if (HasCardInPhalanx(tmpAllCard[i].m_id))
                {
                    continue;
                }
                int tmpComVal = tmpAllCard[i].m_combatValue;
                maxCmbVal = maxCmbVal > tmpComVal ? maxCmbVal : tmpComVal;
            }

            int count = GetCurPhalanxPosCount();
            for (int i = 0; i < count; i ++)
            {
                tortador.phalanxSpace tmpPhalanx = GetPhalanxPos(i + 1);
                if (tmpPhalanx != null && tmpPhalanx.card != null && tmpPhalanx.card.id != 0)
                {
                    CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(tmpPhalanx.card.id);
                    if (card != null)
                    {
                        if(card.m_combatValue < maxCmbVal)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    
    // 是否有空位置
    public bool CheckRedPointHasPos()
    {
        // True when some slot is empty and more cards are owned than `GetCurCardCount` reports.
        if (!IsAllPosHaveCard() && CCardSys.Instance.GetEnableCardList(0, false).Count > GetCurCardCount())
        {
            return true;
        }
        return false;
    }

	// 阵法位置升级
	public bool CheckRedPointPhalanxPos()
	{
        // Returns false once every slot is at the top level, i.e. the level total equals
        // `PHALANX_MAX_LEVEL`.
        if(GetCurAllPosLevel() == GetPhalanxAllMaxlevel())
        {
            return false;
        }

        // When a slot is upgradable, true only if the bag holds at least `cost` of that slot
        // level's `prop` item.
        if(m_data.low_space != 0)
        {
            zenrelin.ResPhalanxSpace resInfo = GetPhalanxPosConfig(this.GetCanUpgradePos().level);
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(resInfo.prop);
            return item != null && item.num >= resInfo.cost;
        }
        return false;
	}

    // 检测阵法升级
    public bool CheckRedPointPhalanx()
    {
        if (GetCurAllPosLevel() == GetPhalanxAllMaxlevel())
        {
            return false;
        }
        
        // The phalanx-level path applies only when no slot is upgradable, and needs `costnum` of
        // `costid` in the bag.
        if (m_data.low_space == 0)
        {
            zenrelin.ResPhalanx phalanxInfo = GetPhalanxConfig(GetCurPhalanxLevel());
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(phalanxInfo.costid);
            return item != null && item.num >= phalanxInfo.costnum;
        }
        return false;
    }
    #endregion

    #region 静态配置数据相关
    public static zenrelin.ResPhalanxSpace GetPhalanxPosConfig(int id)
    {
        // Returns null both for a missing entry and for an entry of another type.
        ProtoBuf.IExtensible pSpace = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxSpaceList>(id);
        if (pSpace == null)
        {
            return null;
        }
        return pSpace as zenrelin.ResPhalanxSpace;
    }

    public static zenrelin.ResPhalanx GetPhalanxConfig(int id)
    {
        ProtoBuf.IExtensible pSpace = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxList>(id);
        if (pSpace == null)
        {
            return null;
        }
        return pSpace as zenrelin.ResPhalanx;
    }

    public static zenrelin.ResPhalanxSuits GetPhalanxSuitConfig(int id)
    {
        ProtoBuf.IExtensible pSpace = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxSuitsList>(id);
        if (pSpace == null)
        {
            return null;
        }
        return pSpace as zenrelin.ResPhalanxSuits;
    }
    #endregion

    #region 获取当前阵法中已经选择的卡牌ID
    public List<int> GetUsedCardLs()
    {
        // Empty when no data is present. Slots with a card object contribute its `id`, including
        // 0.
        List<int> res = new List<int>();
        if (m_data != null)
        {
            for (int i = 0; i < m_data.spaces.Count; i++)
            {
                if (m_data.spaces[i].card != null)
                {
                    res.Add(m_data.spaces[i].card.id);
                }
            }
        }
        return res;
    }
    #endregion

    public bool CheckBookEnough()
    {
        // True when the items held cover the need for whichever upgrade, slot or level, applies
        // now.
        if (GetNeedItemCount() <= GetHasNeedItemCount())
        {
            return true;
        }
        return false;
    }

	//重连时处理
	void OnReconnectSuccess(EEventType eventId, object p1, object p2)
	{
        // A non-zero mark means an upgrade request's reply was never applied, so the full snapshot
        // is re-pulled, and, if the upgrade window is open, `SetWindowStatus` is called on it with
        // `true`.
        if (((int)m_lastSendReq == (int)tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SPACE_UP)
			|| ((int)m_lastSendReq == (int)tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_LEVEL_UP)
			|| ((int)m_lastSendReq == (int)tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP))
		{
			ReqPhalanxData();
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.phalanx_upgrade_ui_window) == true)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_upgrade_ui_window, true, 0, "");
            }
		}
	}
}
