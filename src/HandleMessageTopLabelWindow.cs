/*
 * Shows queued system broadcast messages as a stack of at most nine reusable label slots, and
 * plays a few one-shot effects. LateUpdate pops at most one message per frame from CChatSys, and
 * only when playback is not stopped, a slot is free and one second has passed since the last
 * message appeared. NewMsgAction takes a slot from the unused pool, sets its text and starts its
 * fade-in at row 0. UpdateSystemMsg then ages every shown slot: older slots slide to higher row
 * positions as newer ones arrive, fade out at 4 seconds and go back to the pool at 5. Closing the
 * window returns all shown slots to the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using zenrelin;

public class HandleMessageTopLabelWindow : WindowRoot
{
    public static CB m_playAninFinishCB = null;
    public delegate void CB();

    public static bool m_isPlayingAnimation;

    /// <summary>
    /// Per-slot state: the slot root, its label and the label's tween components, plus the progress
    /// that UpdateSystemMsg reads. state moves from 0 to 1 once the fade-out has started. row is
    /// the highest row index the label has been moved to. startTime is the realtimeSinceStartup
    /// value when the message appeared.
    /// </summary>
    private class MsgItemData
    {
        public Transform rootTrans;
        public Transform labelTrans;
        public UILabel uiLabel;
        public TweenAlpha tweenAlpha;
        public TweenPosition tweenPos;
        public int state = 0;       // 播动画进度状态
        public int row = 0;         // 第几行
        public float startTime = 0f;
        /// <summary>
        /// A null label leaves every tween and label reference null. Later steps check each of
        /// these for null, so such a slot simply gets no animation.
        /// </summary>
        public MsgItemData(Transform trans, Transform label)
        {
            this.rootTrans = trans;
            this.labelTrans = label;

            this.state = 0;
            this.row = 0;
            this.startTime = 0f;
            if (null != this.labelTrans)
            {
                this.tweenAlpha = this.labelTrans.GetComponent<TweenAlpha>();
                this.tweenPos = this.labelTrans.GetComponent<TweenPosition>();
                this.uiLabel = this.labelTrans.GetComponent<UILabel>();
            }
            else
            {
                this.tweenAlpha = null;
                this.tweenPos = null;
            }
        }
        
        /// <summary>
        /// Prepares a pooled slot for a new message. The counters go back to zero, the position
        /// tween is rewound and disabled so it stops driving the label, and the label starts fully
        /// transparent for the fade-in.
        /// </summary>
        public void Reset()
        {
            this.state = 0;
            this.row = 0;
            this.startTime = 0f;

            if (null != this.tweenAlpha)
            {
                // A slot that faded out last time was left playing in reverse. PlayForward turns
                // the direction back before ResetToBeginning, so the rewind lands on the fade-in
                // start.
                if (AnimationOrTween.Direction.Reverse == this.tweenAlpha.direction)
                {
                    this.tweenAlpha.PlayForward();
                }
                this.tweenAlpha.ResetToBeginning();
            }
            if (null != this.tweenPos)
            {
                this.tweenPos.ResetToBeginning();
                this.tweenPos.enabled = false;
            }

            if (null != this.uiLabel)
            {
                this.uiLabel.alpha = 0;
            }
        }
    }

    bool m_isShowMenu = true;

    /// <summary>
    /// Pool of hidden slots. GetUnusedMsgItem takes from the end of this list, and LateUpdate pops
    /// no message while it is empty.
    /// </summary>
    List<MsgItemData> m_unusedItemList = new List<MsgItemData>();
    /// <summary>
    /// Slots now showing, in the order they were shown. New items are appended and removals keep
    /// the order, so index 0 is the oldest and the last entry is the newest.
    /// </summary>
    List<MsgItemData> m_usedItemList = new List<MsgItemData>();
    /// <summary>
    /// Row anchor positions, one per slot found in CreateWindow, taken from each label's starting
    /// local position. Index 0 is where a new message appears, and higher indexes are where older
    /// messages move.
    /// </summary>
    List<Vector3> m_posList = new List<Vector3>();
    
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 1000, false);

        base.InitWindow(open, state);
        if (true == open)
        {
            // State 0 turns multi-touch off on the UI camera and state 1 turns it on. Any other
            // value leaves the setting unchanged.
            switch (state)
            {
                case 0:     // 游戏中
                    m_cameraStruct.m_uicamera.allowMultiTouch = false;
                    break;
                case 1:     // 登录界面
                    m_cameraStruct.m_uicamera.allowMultiTouch = true;
                    break;
            }
            // 创建窗口UI
            InitWindowDetail();
        }
        else
        {
            // Coroutines are stopped unless both real-time memory clearing flags are true.
            if (false == GameRoot.Clear_Memory_RealTime || 
                false == Constants.CLEAR_MEMORY_REALTIME)
            {
                this.StopAllCoroutines();
            }
            // 清空预飘消息存储
            m_unusedItemList.AddRange(m_usedItemList);
            // Shown slots go back to the pool without being hidden or reset here. InitWindowDetail
            // hides every pooled slot on the next open, and NewMsgAction resets a slot when it is
            // reused.
            m_usedItemList.Clear();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The payload must be a boxed bool. While it is true, LateUpdate pops no new messages, but
        // slots already showing keep fading and expiring.
        EventSys.Instance.AddHander(EEventType.UI_Msg_SystemBroadNewMsgStop, (eventId, p1, p2) => { m_isStopPlay = (bool)p1; });

        EventSys.Instance.AddHander(EEventType.ShowCloseWindowFX, ShowCloseWindowFX);

        // Starts the one-second spacing clock, so the first message can appear no sooner than one
        // second after the window is created.
        m_curShowMsgStartTime = Time.realtimeSinceStartup;

        // Looks up notice_root1 through notice_root9 and skips any that are missing. The pool size
        // and the length of m_posList therefore equal the number of roots found, and row positions
        // follow the numbering order.
        for (int i = 1; i < 10;i++)
        {
            Transform tmpRoot = GetTrans("notice_root" + i);
            if(null != tmpRoot)
            {
                MsgItemData item = new MsgItemData(tmpRoot, GetTrans(tmpRoot, "txt_notice"));
                m_unusedItemList.Add(item);
                m_posList.Add(item.labelTrans.localPosition);

                SetActive(item.rootTrans, false);
            }
        }
    }

    /// <summary>
    /// When CheckLoadAllAB is false the effects are instantiated at once. Otherwise two effect
    /// assets are loaded first, and InitFx runs only when that asynchronous load completes.
    /// </summary>
    void InitWindowDetail()
    {
        if (TortaDorTools.CheckLoadAllAB())
        {
            InitWindowFx();
        }
        else
        {
            InitFx();
        }

        // Hides every pooled slot, including those returned when the window was last closed.
        for (int i = 0; i < m_unusedItemList.Count; ++i)
        {
            SetActive(m_unusedItemList[i].rootTrans, false);
        }
    }

    /// <summary>
    /// Queues the WangChengGuanName and flowerName assets for asynchronous loading with the
    /// RST_Never storage type. The two host gift assets are not part of this list.
    /// </summary>
    void InitWindowFx()
    {
        CABItemLoad WangChengGuanCABItem = new CABItemLoad(new RessKey(RessType.RT_SkillItem, WangChengGuanName), RessStorgeType.RST_Never);
        CABItemLoad flowerCABItem = new CABItemLoad(new RessKey(RessType.RT_SkillItem, flowerName), RessStorgeType.RST_Never);

        List<CABItemLoad> CABItemLoadList = new List<CABItemLoad>();
        CABItemLoadList.Add(WangChengGuanCABItem);
        CABItemLoadList.Add(flowerCABItem);

        CABLoadSys.Instance.StartLoadAync(CABItemLoadList, new LoadDsyncCB(() =>
        {
            InitFx();
        }));
    }

    /// <summary>
    /// Instantiates the four effect objects. Each one is parented to this window at unit scale, put
    /// on the window's layer and left hidden until an event or a message switches it on. An asset
    /// that fails to instantiate leaves its field null, and every later use of these fields checks
    /// for null.
    /// </summary>
    void InitFx()
    {
        WangChengGuanObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, WangChengGuanName, RessStorgeType.RST_Never, false, this);
        if (null != WangChengGuanObj)
        {
            WangChengGuanObj.name = WangChengGuanName;
            WangChengGuanObj.transform.parent = base.gameObject.transform;
            WangChengGuanObj.transform.localPosition = Vector3.zero;
            WangChengGuanObj.transform.localScale = Vector3.one;

            SetActive(WangChengGuanObj.transform, false);

            WindowRoot.SetLayer(WangChengGuanObj.transform, base.gameObject.layer);
        }

        flowerObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, flowerName, RessStorgeType.RST_Never, false, this);
        if (null != flowerObj)
        {
            flowerObj.name = flowerName;
            flowerObj.transform.parent = base.gameObject.transform;
            flowerObj.transform.localPosition = new Vector3(-120f, 0f, 0f);     // 恶搞特效挪动位置
            flowerObj.transform.localScale = Vector3.one;

            SetActive(flowerObj.transform, false);

            WindowRoot.SetLayer(flowerObj.transform, base.gameObject.layer);
        }

        hostGiftLv2Fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, hostGiftLv2Name, RessStorgeType.RST_Never, false, this);
        if (null != hostGiftLv2Fx)
        {
            hostGiftLv2Fx.name = hostGiftLv2Name;
            hostGiftLv2Fx.transform.parent = base.gameObject.transform;
            hostGiftLv2Fx.transform.localPosition = new Vector3(-147f, 0f, 0f);
            hostGiftLv2Fx.transform.localScale = Vector3.one;

            SetActive(hostGiftLv2Fx.transform, false);

            WindowRoot.SetLayer(hostGiftLv2Fx.transform, base.gameObject.layer);
        }

        hostGiftLv3Fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, hostGiftLv3Name, RessStorgeType.RST_Never, false, this);
        if (null != hostGiftLv3Fx)
        {
            hostGiftLv3Fx.name = hostGiftLv3Name;
            hostGiftLv3Fx.transform.parent = base.gameObject.transform;
            hostGiftLv3Fx.transform.localPosition = new Vector3(-120f, 0f, 0f);     // 恶搞特效挪动位置
            hostGiftLv3Fx.transform.localScale = Vector3.one;

            SetActive(hostGiftLv3Fx.transform, false);

            WindowRoot.SetLayer(hostGiftLv3Fx.transform, base.gameObject.layer);
        }
    }

    /// <summary>
    /// Example: with every slot showing, nothing is popped until UpdateSystemMsg returns a slot to
    /// the pool after 5 seconds. That slot is then used on the next frame, because the pop check
    /// runs before UpdateSystemMsg.
    /// </summary>
    protected override void LateUpdate()
    {
        float curTime = Time.realtimeSinceStartup;

        if (!m_isStopPlay && curTime - m_curShowMsgStartTime >= 1f && m_unusedItemList.Count > 0 && GameRoot.GetGameSystem<CChatSys>().getSystemMsgListCount() > 0)
        {
            NewMsgAction(GameRoot.GetGameSystem<CChatSys>().PopSystemMsg());
        }

        UpdateSystemMsg();
    }

    /// <summary>
    /// Runs every frame over the shown slots, oldest first. Each slot lives 5 seconds from its
    /// startTime. At 4 seconds its alpha tween is reversed once to fade it out. At 5 seconds it is
    /// hidden, moved back to the pool, and a webview delete event is sent.
    /// </summary>
    void UpdateSystemMsg()
    {
        float curTime = Time.realtimeSinceStartup;
        for (int i = 0; i < m_usedItemList.Count; ++i)
        {
            MsgItemData item = m_usedItemList[i];
            float deltaTime = curTime - item.startTime;
            if (deltaTime >= 5f)
            {
                SetActive(item.rootTrans, false);
                // 移动到未使用列表
                m_unusedItemList.Add(item);
                m_usedItemList.RemoveAt(i);
                // Steps the index back because RemoveAt shifted the next slot into position i.
                i--;

                EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, (int)EventData_SyncSysMsgToWebview.Type.DelSystemMsg);
            }
            else
            {
                if (deltaTime >= 4f && item.state < 1)
                {
                    item.state = 1;
                    if (null != item.tweenAlpha)
                    {
                        item.tweenAlpha.PlayReverse();
                    }
                }

                // 确定下一行动数
                int curRow = m_usedItemList.Count - i - 1;
                // The row is the slot's distance from the newest entry. Example: with three slots
                // shown, index 0 gets row 2, index 1 gets row 1 and the newest gets row 0. A slot
                // only ever moves to a higher row, so when an older slot expires the others keep
                // their rows instead of sliding back.
                if (item.row < curRow)
                {
                    item.row = curRow;
                    // The tween starts from wherever the label is now, so a second promotion picks
                    // up from the current position. A row beyond the end of m_posList still
                    // records the new row but leaves the label where it is.
                    if (null != item.tweenPos && curRow < m_posList.Count)
                    {
                        item.tweenPos.enabled = true;
                        Vector3 from = item.labelTrans.localPosition;
                        item.tweenPos.ResetToBeginning();
                        item.tweenPos.from = from;
                        item.tweenPos.to = m_posList[curRow];
                        item.tweenPos.PlayForward();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matches message id 26 only in these cases: there is no scene manager, the scene is the main
    /// city, the player is at a country border, or there is no fight system or no fight type. On a
    /// match the effect is switched off and then on to restart it. True is returned even when the
    /// effect object is null.
    /// </summary>
    bool ShowSend99FlowerEffect(int msgId)
    {
        if (msgId == 26 && //GetFlowerMsgId
            (null == SceneManager.Instance || 
            SceneManager.Instance.m_curSceneType == SceneType.MainCity || 
            true == RealTimePVPSys.Instance.CheckIsCountryBorder() || 
            (null == GameRoot.GetGameSystem<CFightInfoSys>() || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.None)))
        {
            if (null != flowerObj)
            {
                SetActive(flowerObj.transform, false);
                SetActive(flowerObj.transform, true);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses the same scene test as ShowSend99FlowerEffect, for ids 218 and 219. Id 218 plays only
    /// while the Lv2 flag on RTVoiceChatSys is set, and it clears that flag, so each setting of the
    /// flag allows one play. Id 219 replays every time. True is returned whenever the id and the
    /// scene match, whether or not anything played.
    /// </summary>
    bool ShowHostGiftFx(int msgId)
    {
        if ((msgId == 218 || msgId == 219) &&   //主播 Lv2, Lv3礼物特效ID
            (null == SceneManager.Instance || 
            SceneManager.Instance.m_curSceneType == SceneType.MainCity || 
            true == RealTimePVPSys.Instance.CheckIsCountryBorder() || 
            (null == GameRoot.GetGameSystem<CFightInfoSys>() || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.None)))
        {
            if (msgId == 218)
            {  
                if (null != hostGiftLv2Fx && RTVoiceChatSys.Instance.m_isShowFxLv2)
                {
                    RTVoiceChatSys.Instance.m_isShowFxLv2 = false;

                    SetActive(hostGiftLv2Fx.transform, false);
                    SetActive(hostGiftLv2Fx.transform, true);
                }
            }
            else
            {
                if (null != hostGiftLv3Fx)
                {
                    SetActive(hostGiftLv3Fx.transform, false);
                    SetActive(hostGiftLv3Fx.transform, true);
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// A null message or an empty pool changes nothing. Otherwise the slot moves to the shown list
    /// first. Then the spacing clock restarts, the slot is shown, the special effects are tried,
    /// the text is set and the fade-in starts at row 0's position. startTime is stamped last, so
    /// the 5-second lifetime counts from here.
    /// </summary>
    void NewMsgAction(CChatSys.CSystemChatInoItem processMsg)
    {
        if (processMsg == null)
        {
            return;
        }

        MsgItemData item = GetUnusedMsgItem();
        if (item == null)
        {
            return;
        }

        item.Reset();

        m_curShowMsgStartTime = Time.realtimeSinceStartup;

        SetActive(item.rootTrans, true);
       
        if (!ShowSend99FlowerEffect(processMsg.m_msgId))        //播放恶搞特效。 边民消息赠送特效
        {
            ShowHostGiftFx(processMsg.m_msgId);     //播放主播礼物特效
        }

        processSystemMsg(processMsg, item.labelTrans);           // 消息解析

        if (null != item.tweenAlpha)                            // 播放动画
        {
            item.tweenAlpha.PlayForward();
        }

        if (m_posList.Count > 0)                                // 停留在第0行
        {
            item.labelTrans.localPosition = m_posList[0];
        }

        item.startTime = Time.realtimeSinceStartup;             // 开始计时
    }
    
    CChatSys.CSystemChatInoItem selectSystemMsgByType(List<CChatSys.CSystemChatInoItem> processMsgList)
    {
        //播放系统频道信息使用优先级进行排序
        //分派主频道优先级为最高
        //其他频道根据优先级进行排序

        int processMsgIndex = 0;
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();    //载入资源系统

        SystemInformation curMsgSystemInfo;
        Dictionary<int, List<int>> messageSys = new Dictionary<int, List<int>>();

        for (int i = 0; i < processMsgList.Count; i++)
        {
            if (processMsgList[i].m_type == 1)  //服务器发送的消息
            {
                curMsgSystemInfo = (SystemInformation)resourceSys.GetEntry<ResSystemInformationList>(processMsgList[i].m_msgId);
                if (curMsgSystemInfo != null)
                {
                    if (messageSys.ContainsKey(curMsgSystemInfo.sort))
                    {
                        messageSys[curMsgSystemInfo.sort].Add(i);
                    }
                    else
                    {
                        messageSys.Add(curMsgSystemInfo.sort, new List<int>());
                        messageSys[curMsgSystemInfo.sort].Add(i);
                    }
                }
            }
            else if (processMsgList[i].m_type == 2)
            {
                if (messageSys.ContainsKey(1))  //GM指令发送的消息，统一作为分派消息
                {
                    messageSys[1].Add(i);
                }
                else
                {
                    messageSys.Add(1, new List<int>());
                    messageSys[1].Add(i);
                }
            }
        }

        foreach(List<int> tempList in messageSys.Values)
        {
            if(null != tempList && tempList.Count > 0)
            {
                processMsgIndex = tempList[0];
            }
        }

        return processMsgList[processMsgIndex];
    }

    /// <summary>
    /// Type 1 messages are formatted by CChatSys from the message id and its parameters. Type 2
    /// messages use the GM text with a fixed colour prefix. Both send the text, without that
    /// prefix, to the webview sync event. Any other type leaves the label unchanged and sends
    /// nothing.
    /// </summary>
    void processSystemMsg(CChatSys.CSystemChatInoItem sysInfoItem, Transform labelTrans)
    {
        if (sysInfoItem.m_type == 1)    //服务器发送的信息结构
        {
            // For message id 2 with a non-zero extra id, the equipment's quality colour is
            // prepended to the second parameter before formatting.
            if (sysInfoItem.m_msgId == 2 && sysInfoItem.m_exId != 0)
            {
                ResItem sysEquipConfig = EquipSys.GetEquipConfig(sysInfoItem.m_exId);
                sysInfoItem.m_para[1] = GetqulityColor(sysEquipConfig.quality) + sysInfoItem.m_para[1];
            }

            string msg = CChatSys.Instance.getTopShowMeg(sysInfoItem.m_msgId,
                                                        sysInfoItem.m_para);

            SetLabel(labelTrans,msg );

            

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, (int)EventData_SyncSysMsgToWebview.Type.SrcSystemMsg, msg);

        }
        else if (sysInfoItem.m_type == 2)   //GM指令的结构
        {
            // 灰白色
            SetLabel(labelTrans, "[d1ddec]" + sysInfoItem.m_gmMsg.msg);

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, (int)EventData_SyncSysMsgToWebview.Type.SrcSystemMsg, sysInfoItem.m_gmMsg.msg);
        }

    }

    bool m_isStopPlay = false;

    /// <summary>
    /// The first payload must be a boxed bool. The effect is hidden first. When the flag is true,
    /// the effect is shown after a 0.15 delay and hidden again after a further 1.0, and each timer
    /// step rechecks for null. A false flag just leaves it hidden.
    /// </summary>
    void ShowCloseWindowFX(EEventType eventId, object p1, object p2)
    {
        bool isHandleShow = (bool)p1;

        if (null != WangChengGuanObj)
        {
            SetActive(WangChengGuanObj.transform, false);
        }

        if (isHandleShow)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                if (null != WangChengGuanObj)
                {
                    SetActive(WangChengGuanObj.transform, true);
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                    {
                        if (null != WangChengGuanObj)
                        {
                            SetActive(WangChengGuanObj.transform, false);
                        }
                    }, 1.0f);
                }
            }, 0.15f);
        }
        else
        {
            if (null != WangChengGuanObj)
            {
                SetActive(WangChengGuanObj.transform, false);
            }
        }

    }

    /// <summary>
    /// Realtime of the last message start. LateUpdate waits one second from this value before
    /// popping the next message.
    /// </summary>
    float m_curShowMsgStartTime = 0f;

    /// <summary>
    /// Moves the last pooled slot to the end of the shown list and returns it, which keeps the
    /// shown list in display order. Returns null when the pool is empty.
    /// </summary>
    MsgItemData GetUnusedMsgItem()
    {
        int count = m_unusedItemList.Count;
        if (count > 0)
        {
            MsgItemData item = m_unusedItemList[count - 1];
            m_unusedItemList.RemoveAt(count - 1);
            m_usedItemList.Add(item);
            return item;
        }

        return null;
    }

    /// <summary>
    /// These asset names are used both to load each effect and to name its instantiated object.
    /// </summary>
    const string WangChengGuanName = "fx_wancheng_guan";
    const string flowerName = "fx_flowers_paomadeng";
    const string hostGiftLv2Name = "fx_bangbang_02";
    const string hostGiftLv3Name = "fx_bangbang_paomadeng";

    GameObject WangChengGuanObj;
    GameObject flowerObj;
    GameObject hostGiftLv2Fx;
    GameObject hostGiftLv3Fx;
}
