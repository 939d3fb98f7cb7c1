/*
 * Runs the client side of a treasure-map item: it looks items up in the item table, sends
 * appraisal, map-info and dig requests, and handles the replies. Use stores the map id and the
 * target position, opens the digging window and starts pathing there through MoveToPos. On
 * arrival, HandleEndMove raises an attack-UI event. The dig-finish event then calls Dig with the
 * stored id, and OnDig dispatches on the reply's event type before clearing the position. Init
 * must run first, because it sets the static Instance and registers the event and message
 * handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class TreasureMapSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so it is null until Init has run.
    /// </summary>
    public static TreasureMapSys Instance;
    /// <summary>
    /// Target position from the latest map-info reply. Null means there is no active target, so
    /// OnClickDig requests the info again; OnDig clears it after every dig reply.
    /// </summary>
    public TreasurePossition m_curPosInfo;
    /// <summary>
    /// Latest dig reply. The three result handlers read its goods list, so OnDig assigns it before
    /// dispatching to them.
    /// </summary>
    public SCDigTreasureRsp m_curDigInfo;
    /// <summary>
    /// Id given to Use; OnFinishDig sends it back in the dig request.
    /// </summary>
    public int m_curTreasureMapID;

    public const int TreasureMapID1 = 110110;
    public const int TreasureMapID2 = 110120;
    /// <summary>
    /// Only this id needs appraisal. When an appraisal reply returns TreasureMapID2, a reward
    /// window opens for it.
    /// </summary>
    public const int TreasureMapID = 110100;

    public override void Init()
    {
        base.Init();
        Instance = this;
        EventSys.Instance.AddHander(EEventType.TreasureMap_DigFinish, OnFinishDig);
        EventSys.Instance.AddHander(EEventType.TreasureMap_ClickDig, OnClickDig);

        //handle msg
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TREASUREMAP_NOTICE_GOODS_RSP, OnNoticeGoods);
    }

    /// <summary>
    /// have_goods 1 shows a tip, 2 shows an error window, and any other value does nothing.
    /// </summary>
    void OnNoticeGoods(SCPackage msg)
    {
        if (msg.body.noticeGoodsRsp.have_goods == 1)
        {
            WindowRoot.ShowTips(2001009);
        } else if (msg.body.noticeGoodsRsp.have_goods == 2)
        {
            WindowRoot.ShowErrorWindow(2000933);
        }
    }

    /// <summary>
    /// Ids with no entry in the item table return false, so an unknown id is never treated as a
    /// map.
    /// </summary>
    public static bool IsTreasureMap(int ID)
    {
        ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(ID) as ResItem;
        if (item == null)
        {
            return false;
        }
        return item.type == 26;
    }

    public static bool IsNeedAppraisal(int ID)
    {
        return ID == TreasureMapID;
    }

    /// <summary>
    /// Sends a single appraisal (isBatch 0) of type 1. On success OnAppraisal runs before the
    /// caller's onSend; on failure onFailed is simply forwarded.
    /// </summary>
    public void Appraisal(int id, NetMsgCallBack onSend = null, NetMsgCallBack onFailed = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.appraisalDoReq = new CSAppraisalDoReq();
        body.appraisalDoReq.isBatch = 0;
        body.appraisalDoReq.itmeId = id;
        body.appraisalDoReq.type = 1;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_APPRAISAL, body,
            delegate(SCPackage msg)
            {
                OnAppraisal(msg);
                if (onSend != null)
                {
                    onSend(msg);
                }
            }, true,
            delegate(SCPackage msg)
            {
                if (onFailed != null)
                {
                    onFailed(msg);
                }
            }, true, false);
    }

    /// <summary>
    /// The reward window opens first. The analytics event is skipped when the returned id has no
    /// item entry.
    /// </summary>
    public void OnAppraisal(SCPackage msg)
    {
        if (msg.body.appraisalRsp.id == TreasureMapID2)
        {
            WindowRoot.ShowActRewardWindow(TreasureMapID2, 1);
        }

        ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(msg.body.appraisalRsp.id) as ResItem;
        if (item == null)
        {
            return;
        }
        DataEyeSys.Instance.onEventObtainTreasureMap(item.name);
    }

    /// <summary>
    /// The id is captured by the success closure so that OnUse can record it, since the reply is
    /// read only for its position.
    /// </summary>
    public void Use(int id, NetMsgCallBack onSend = null, NetMsgCallBack onFailed = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.getTreasureMapInfoReq = new CSGetTreasureMapInfoReq();
        body.getTreasureMapInfoReq.id = id;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GET_TREASURE_MAP_INFO, body,
            delegate(SCPackage msg)
            {
                OnUse(msg, id);
                if (onSend != null)
                {
                    onSend(msg);
                }
            }, true,
            delegate(SCPackage msg)
            {
                if (onFailed != null)
                {
                    onFailed(msg);
                }
            }, true, false);
    }

    public void OnUse(SCPackage msg, int treasureMapID)
    {
        //close weapon window
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, false, 0, "");

        //open twbao window
        m_curTreasureMapID = treasureMapID;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_wabao_ui_window, true, 0, "");
        // Must be assigned before MoveToPos, which returns at once while the position is null.
        m_curPosInfo = msg.body.getTreasureMapInfoRsp.info;
        MoveToPos();

        ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(treasureMapID) as ResItem;
        if (item != null)
        {
            DataEyeSys.Instance.onEventTreasureMap(item.name);
        }
    }

    /// <summary>
    /// The int casts truncate toward zero, so an x of 12.7 becomes 12 and -3.4 becomes -3.
    /// </summary>
    public void Dig(int id, NetMsgCallBack onSend = null, NetMsgCallBack onFailed = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.digTreasureReq = new CSDigTreasureReq();
        body.digTreasureReq.id = id;
        body.digTreasureReq.treasure_pos = new TreasurePossition();
        body.digTreasureReq.treasure_pos.x = (int)CPlayer.GetSelfPos().x;
        body.digTreasureReq.treasure_pos.y = (int)CPlayer.GetSelfPos().y;
        body.digTreasureReq.treasure_pos.z = (int)CPlayer.GetSelfPos().z;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIGTREASURE, body,
            delegate(SCPackage msg)
            {
                OnDig(msg);
                if (onSend != null)
                {
                    onSend(msg);
                }
            }, true,
            delegate(SCPackage msg)
            {
                if (onFailed != null)
                {
                    onFailed(msg);
                }
            }, true, false);
    }

    public void OnDig(SCPackage msg)
    {
        m_curDigInfo = msg.body.digTreasureRsp;

        // Event types other than 12, 13 and 10 call no handler and raise no DigResult event, yet
        // the position below is still cleared.
        switch (m_curDigInfo.EventType)
        {
            case 12:
                OnDigMonster();
                break;

            case 13:
                OnDigBomb();
                break;

            case 10:
                OnGetItems();
                break;
        }

        // Clearing the position makes the next dig click request fresh map info through Use.
        m_curPosInfo = null;
    }

    public void OnDigMonster()
    {
        // The effect is parented to the player's object at local origin with identity rotation and
        // scale, and takes the player's layer on itself and its children.
        GameObject fxGB = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_yeguaishuaxin", RessStorgeType.RST_Never, false) as GameObject;
        Transform sTran = SceneManager.Instance.GetSelfGB().transform;
        fxGB.transform.parent = sTran;
        fxGB.transform.localPosition = Vector3.zero;
        fxGB.transform.localEulerAngles = Vector3.zero;
        fxGB.transform.localScale = Vector3.one;
        fxGB.layer = sTran.gameObject.layer;
        NGUITools.SetChildLayer(fxGB.transform, sTran.gameObject.layer);
        // The effect is destroyed three seconds later.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_SkillItem, fxGB, null, true);
        }, 3f);

        WindowRoot.ShowTips(TextData.GetText(2000932));
        // This outcome passes false with DigResult, while the bomb and item outcomes pass null.
        EventSys.Instance.AddEvent(EEventType.TreasureMap_DigResult, false);
    }

    public void OnDigBomb()
    {
        GameObject fxGB = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_cangbaotu_boom", RessStorgeType.RST_Never, false) as GameObject;
        // If the effect cannot be instantiated, the method returns before the tip, the buff and
        // the DigResult event.
        if (fxGB == null)
        {
            return;
        }
        Transform sTran = SceneManager.Instance.GetSelfGB().transform;
        fxGB.transform.parent = sTran;
        fxGB.transform.localPosition = Vector3.zero;
        fxGB.transform.localEulerAngles = Vector3.zero;
        fxGB.transform.localScale = Vector3.one;
        fxGB.layer = sTran.gameObject.layer;
        NGUITools.SetChildLayer(fxGB.transform, sTran.gameObject.layer);
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_SkillItem, fxGB, null, true);
        }, 3f);

        // Only the first goods entry with id 100095 shows a tip, with its num as the text
        // argument; the loop stops at that entry.
        for (int i = 0; i < m_curDigInfo.goods.Count; i++)
        {
            TreasureGoods goods = m_curDigInfo.goods[i];
            if (goods.id == 100095)
            {
                WindowRoot.ShowTips(TextData.GetText(2000934, new string[] { goods.num.ToString() }));
                break;
            }
        }

        // Buff 600000 is applied to the local player after every bomb result that gets past the
        // effect check.
        CBuffSys.Instance.AddBuffToBuffSys(600000, CPlayer.Instance);

        EventSys.Instance.AddEvent(EEventType.TreasureMap_DigResult, null);
    }

    public void OnGetItems()
    {
        List<RewardItem> rewardItems = new List<RewardItem>();

        // Each goods entry becomes one RewardItem with the same id and count, so three entries
        // give three rewards. An empty goods list still passes an empty list to the window.
        for (int i = 0; i < m_curDigInfo.goods.Count; i++)
        {
            RewardItem rsItem = new RewardItem(m_curDigInfo.goods[i].id, m_curDigInfo.goods[i].num, 0);
            rewardItems.Add(rsItem);
        }
        WindowRoot.ShowRewardsWindow(rewardItems);

        EventSys.Instance.AddEvent(EEventType.TreasureMap_DigResult, null);
    }

    public void HandleEndMove(bool move)
    {
        // The path callback does nothing when move is false.
        if (move)
        {
            // Reopens the digging window only if it was closed on the way, so it is never opened
            // twice.
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.new_wabao_ui_window))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_wabao_ui_window, true, 0, "");
            }
            // Raised immediately rather than queued, with the dig-treasure prepare type.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare, CountryPrepareType.CPT_DigTreasure);
        }
    }

    public void OnFinishDig(EEventType eventId, object param1, object param2)
    {
        Dig(m_curTreasureMapID);
    }

    public void OnClickDig(EEventType eventId, object param1, object param2)
    {
        // With no position held, param1 must be a boxed int map id. When a position exists, param1
        // is ignored and pathing restarts.
        if (m_curPosInfo == null)
        {
            Use((int)param1);
            return;
        }

        MoveToPos();
    }

    public void MoveToPos()
    {
        if (m_curPosInfo == null)
        {
            return;
        }
        int sceneId = m_curPosInfo.scene;
        // For these two scenes the instance index is added, so scene 250 with scene_inx 3 targets
        // 253.
        switch (sceneId)
        {
            case 110://转轮之塔
            case 250://宗门
                {
                    sceneId += m_curPosInfo.scene_inx;
                    break;
                }
        }

        // The third argument is true when the target scene differs from the current map.
        // HandleEndMove is called when movement ends.
        HandleMapWindow.MoveToDestSceneNpc(new Vector3(m_curPosInfo.x, m_curPosInfo.y, m_curPosInfo.z), sceneId,
            sceneId != (int)HandleMapWindow.GetCurMapEnum(), HandleEndMove);
    }
}
