/*
 * Keeps the client copy of the packages the player owns, keyed by package id, where each id holds
 * a list of owned entries told apart by their get time. InitSys loads a server snapshot, and
 * package pushes add or change entries; for timed package definitions a timer per entry removes it
 * at get time plus timeout. Definitions with timeout -1 are stacked and reported to listeners as
 * one aggregate with get time 0 and a summed count, while timed ones are reported per entry,
 * through AddAwardData, ModifyPackDataNum and RemoveAwardData events. Package definitions live in
 * SvrPackageData, and an id with no definition there is not tracked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tortador;
using zenrelin;

public class AwardItemSys : ISystem
{
    public static AwardItemSys Instance;

    /// <summary>
    /// Key is the package id; the value lists each owned entry. A list can be left empty, so
    /// readers check Count.
    /// </summary>
    private TortaDorDictionary<int, List<getPackInfo>> m_ownPackDic = new TortaDorDictionary<int, List<getPackInfo>>();

    /// <summary>
    /// Set on the first main-city entry and not cleared by Reset, so the start popup is shown once.
    /// </summary>
    private bool m_isStartGame = false;

    /// <summary>
    /// 大厅初始化
    /// </summary>
    public override void Init()
    {
        Instance = this;
        base.Init();
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_PACKAGE_PUSH, OnAwardItemChange);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_PACKAGE_INFO_PUSH, AddPackDic);
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, CheckPopupWindowAtStart);
        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        base.Reset();
    }

    /// <summary>
    /// 自然状态的更新
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    /// <summary>
    /// 初始化临时管理器
    /// </summary>
    /// <param name="msg">服务器发送的初始化数据包</param>
    public void InitSys(SCPackage msg)
    {
        // Definitions are stored first so the owned-entry loop can look them up; the owned lists
        // are then rebuilt from scratch.
        if (msg == null || msg.body == null || msg.body.packInfoRsp == null)
            return;
        if(msg.body.packInfoRsp.packs!=null)
        {
            for (int i = 0; i < msg.body.packInfoRsp.packs.Count; i++)
            {
                SvrPackageData.Instance.AddPackInfoToDic(msg.body.packInfoRsp.packs[i]);
            }
        }
        m_ownPackDic.Clear();
        List<getPackInfo> _getPackInfo = msg.body.packInfoRsp.mypacks;
        for (int i = 0; i < _getPackInfo.Count; i++)
        {
            packInfo _packInfo = SvrPackageData.Instance.GetPackInfoFromDic(_getPackInfo[i].id);
            if (_packInfo != null)
            {
                List<getPackInfo> _list;
                if (!m_ownPackDic.TryGetValue(_packInfo.id, out _list))
                {
                    _list = new List<getPackInfo>();
                    m_ownPackDic.Add(_packInfo.id, _list);
                }
                // For a timed entry with get time 1000 and timeout 600 the expiry is 1600: at
                // current time 1300 a timer is set for 1600 and the entry kept, at 1700 it is
                // skipped. Timeouts of 0, or negative values other than -1, add nothing.
                if (_packInfo.timeout > 0)
                {
                    if (_getPackInfo[i].gettime + _packInfo.timeout > TimerSys.Instance.GetCurrentDateTime())
                    {
                        // Locals are copied so each timer closure captures its own id and time
                        // rather than the shared loop index.
                        int _id = _getPackInfo[i].id;
                        int _time = _getPackInfo[i].gettime;
                        int _gettime = _getPackInfo[i].gettime + _packInfo.timeout;
                        TimerSys.Instance.AddTimerEventByDestTime(delegate() { AwardItemTimeOut(_id, _time); }, _gettime);
                        _list.Add(_getPackInfo[i]);
                    }
                }
                else if (_packInfo.timeout == -1)
                {
                    _list.Add(_getPackInfo[i]);
                }
            }
        }
    }

    /// <summary>
    /// 推送可掉落数据包数据
    /// </summary>
    /// <param name="msg"></param>
    private void AddPackDic(SCPackage msg)
    {
        // Stores one more pushed package definition; owned entries are not touched.
        if (msg == null || msg.body == null || msg.body.packInfoPush == null || msg.body.packInfoPush.info == null)
            return;
        SvrPackageData.Instance.AddPackInfoToDic(msg.body.packInfoPush.info);
    }

    /// <summary>
    /// 获取数据包获得时间
    /// </summary>
    /// <param name="id">数据包id</param>
    /// <returns>首次获得时间</returns>
    public int GetAwardItemGetTime(int id)
    {
        // Zero means nothing found yet, so the loop keeps the earliest non-zero get time, e.g. get
        // times 300, 200 and 400 give 200; an unowned id gives 0.
        int _result = 0;
        List<getPackInfo> _list;
        if (m_ownPackDic.TryGetValue(id, out _list))
        {
            for (int i = 0, count = _list.Count; i < count; i++)
            {
                if (_result == 0 || _list[i].gettime < _result)
                {
                    _result = _list[i].gettime;
                }
            }
        }
        return _result;
    }

    /// <summary>
    /// 获取数据包剩余有效时间
    /// </summary>
    /// <param name="id">数据包id</param>
    /// <returns>试用数据包剩余时间</returns>
    public int GetAwardItemLeftTime(int id)
    {
        // Returns -1 for untimed definitions, 0 for unknown ids, unowned ids or expired entries,
        // and otherwise the time left on the earliest entry, e.g. get time 200, timeout 600 and
        // current time 500 give 300.
        packInfo _info = SvrPackageData.Instance.GetPackInfoFromDic(id);
        if (_info != null)
        {
            if (_info.timeout == -1)
            {
                return -1;
            }
        }
        else
        {
            return 0;
        }

        int _gettime = GetAwardItemGetTime(id);
        if (_gettime == 0)
        {
            return 0;
        }

        int _result = (_gettime + _info.timeout) - TimerSys.Instance.GetCurrentDateTime();
        if (_result > 0)
        {
            return _result;
        }

        return 0;
    }

    /// <summary>
    /// 获取数据包冷却时间
    /// </summary>
    /// <param name="id">数据包id</param>
    /// <returns>数据包可用的时间</returns>
    public int GetAwardItemCDTime(int id)
    {
        // Starts at 0, so an id with no entries or only non-positive open times returns 0.
        int _result = 0;
        List<getPackInfo> _list;
        if (m_ownPackDic.TryGetValue(id, out _list))
        {
            for (int i = 0, count = _list.Count; i < count; i++)
            {
                // The loop finds the latest opentime, which the method returns.
                if (_list[i].opentime > _result)
                {
                    _result = _list[i].opentime;
                }
            }
        }
        return _result;
    }

    /// <summary>
    /// 验证登陆弹窗
    /// </summary>
    /// <param name="id">数据包id</param>
    /// <param name="gettime">获取时间</param>
    private void CheckPopupWindow(int id, int gettime)
    {
        // Builds a one-item reminder for EquipSys and asks it to recheck usable items.
        BagItem temp1 = new BagItem();
        temp1.id = id;
        temp1.gettime = gettime;
        temp1.num = 1;
        EquipSys.Instance.AddNeedRemindItem(temp1);
        EquipSys.Instance.CheckHasCanUseItem();
    }

    /// <summary>
    /// 检查是否开启强制弹窗
    /// </summary>
    /// <param name="eventid">事件id</param>
    /// <param name="param1">回调参数</param>
    /// <param name="param2">回调参数</param>
    private void CheckPopupWindowAtStart(EEventType eventid, object param1, object param2)
    {
        // param1 is cast to JalvoLiaStateType. Only the first main-city entry does anything, and
        // only the first non-empty list in dictionary order raises a popup, for its first entry.
        if (m_isStartGame == false && (JalvoLiaStateType)param1 == JalvoLiaStateType.MainCityState)
        {
            m_isStartGame = true;
            for (int i = 0, count = m_ownPackDic.Count; i < count; i++)
            {
                List<getPackInfo> _value = m_ownPackDic.GetValue(i);
                if (_value.Count > 0)
                {
                    CheckPopupWindow(_value[0].id, _value[0].gettime);
                    break;
                }
            }
        }
    }
    #region 事件处理

    /// <summary>
    /// 物品时间回收
    /// </summary>
    /// <param name="id">物品id</param>
    private void AwardItemTimeOut(int id, int get_time)
    {
        // The entry is removed before the events go out, so the refreshed window no longer shows
        // it.
        RemoveOwnPack(id, get_time);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_TimeLimitedItemTimeOut, id, get_time);
    }
    #endregion

    #region 协议处理

    /// <summary>
    /// 向玩家操作背包数据
    /// </summary>
    private void AddOwnPack(int id, int get_time, int open_time, int num)
    {
        // Unknown ids are ignored, and a timed entry that has already expired on arrival is
        // dropped before any timer or event.
        packInfo _info = SvrPackageData.Instance.GetPackInfoFromDic(id);
        if (_info != null)
        {
            getPackInfo _pack = new getPackInfo();
            _pack.id = id;
            _pack.gettime = get_time;
            _pack.opentime = open_time;
            _pack.num = num;
            if (_info.timeout != -1)
            {
                if (get_time + _info.timeout <= TimerSys.Instance.GetCurrentDateTime())
                {
                    return;
                }
                TimerSys.Instance.AddTimerEventByDestTime(delegate () { AwardItemTimeOut(id, get_time); }, get_time + _info.timeout);
            }
            List<getPackInfo> _list;
            if (!m_ownPackDic.TryGetValue(id, out _list))
            {
                _list = new List<getPackInfo>();
                m_ownPackDic.Add(id, _list);
            }
            // A timed entry, or the first entry of a stacked id, is announced as new; a further
            // stacked entry updates the total instead, which starts from the new count because the
            // list does not hold it yet, e.g. existing counts 2 and 3 plus a new 1 report 6.
            if (_info.timeout != -1 || _list.Count <= 0)
            {
                BagItem temp_item = new BagItem();
                temp_item.gettime = _pack.gettime;
                temp_item.id = _pack.id;
                temp_item.num = num;
                EventSys.Instance.AddEvent(EEventType.AddAwardData, temp_item);
            }
            else
            {
                BagItem temp_item = new BagItem();
                temp_item.gettime = 0;
                temp_item.id = _pack.id;
                temp_item.num = num;
                for (int i = 0, count = _list.Count; i < count; i++)
                {
                    temp_item.num += _list[i].num;
                }
                EventSys.Instance.AddEvent(EEventType.ModifyPackDataNum, temp_item);
            }
            // The open time is kept on the entry but is carried in neither event.
            _list.Add(_pack);
        }
    }

    /// <summary>
    /// 想玩家移除背包数据
    /// </summary>
    /// <param name="id">数据包id</param>
    private void RemoveOwnPack(int id, int get_time)
    {
        List<getPackInfo> _list;
        if (m_ownPackDic.TryGetValue(id, out _list))
        {
            // Removes every entry with this id and get time; an id missing from the dictionary
            // raises no event.
            _list.RemoveAll(delegate(getPackInfo x) { return x.id == id && x.gettime == get_time; });
            packInfo _info = SvrPackageData.Instance.GetPackInfoFromDic(id);
            // Unknown definitions, timed entries and stacks that became empty are announced as
            // removed, with get time 0 for a stack; a stack with entries left reports its new
            // total, e.g. removing a count of 2 from counts 2 and 3 reports 3.
            if (_info == null || _info.timeout != -1 || _list.Count <= 0)
            {
                BagItem temp_item = new BagItem();
                temp_item.gettime = (_info != null && _info.timeout == -1) ? 0 : get_time;
                temp_item.id = id;
                temp_item.num = 0;
                EventSys.Instance.AddEvent(EEventType.RemoveAwardData, temp_item);
            }
            else
            {
                BagItem temp_item = new BagItem();
                temp_item.gettime = 0;
                temp_item.id = id;
                temp_item.num = 0;
                for (int i = 0, count = _list.Count; i < count; i++)
                {
                    temp_item.num += _list[i].num;
                }
                EventSys.Instance.AddEvent(EEventType.ModifyPackDataNum, temp_item);
            }
        }
    }

    /// <summary>
    /// 向玩家操作背包数据
    /// </summary>
    private void ChangeOwnPack(int id, int get_time, int leftNum)
    {
        // A remaining count of 0 is handled as a removal.
        if (leftNum == 0)
        {
            RemoveOwnPack(id, get_time);
            return;
        }
        List<getPackInfo> _list;
        if (m_ownPackDic.TryGetValue(id, out _list))
        {
            // Only the first matching entry is updated; if none matches, nothing is raised.
            getPackInfo _pack = _list.Find(delegate(getPackInfo x) { return x.id == id && x.gettime == get_time; });
            if (_pack != null)
            {
                _pack.num = leftNum;
                packInfo _info = SvrPackageData.Instance.GetPackInfoFromDic(id);
                BagItem temp_item = new BagItem();
                temp_item.id = id;
                // Stacked ids report the summed count with get time 0; timed ids report only this
                // entry.
                if (_info != null && _info.timeout == -1)
                {
                    temp_item.gettime = 0;
                    temp_item.num = 0;
                    for (int i = 0, count = _list.Count; i < count; i++)
                    {
                        temp_item.num += _list[i].num;
                    }
                }
                else
                {
                    temp_item.gettime = _pack.gettime;
                    temp_item.num = _pack.num;
                }
                EventSys.Instance.AddEvent(EEventType.ModifyPackDataNum, temp_item);
            }
        }
    }
    /// <summary>
    /// 推送修改数据包数据
    /// </summary>
    /// <param name="msg">服务器发送的数据包</param>
    private void OnAwardItemChange(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.packPush == null)
            return;
        // cmd 1 adds an entry and then raises the reminder popup and the red-point event; cmd 2
        // changes a count; any other value changes nothing but still sets the activity request
        // below.
        if (msg.body.packPush.cmd == 1)
        {
            AddOwnPack(msg.body.packPush.pack.id, msg.body.packPush.pack.gettime, msg.body.packPush.pack.opentime, msg.body.packPush.pack.num);
            CheckPopupWindow(msg.body.packPush.pack.id, msg.body.packPush.pack.gettime);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_Act20014ShowRedPoint, msg.body.packPush.pack.id, msg.body.packPush.pack.gettime);
        }
        else if (msg.body.packPush.cmd == 2)
        {
            ChangeOwnPack(msg.body.packPush.pack.id, msg.body.packPush.pack.gettime, msg.body.packPush.pack.num);
        }
        TaskSys.Instance.SetActivityNeedRequest(true);
    }

    /// <summary>
    /// 装备面板物品表
    /// </summary>
    /// <param name="wbis"></param>
    public void GetBagItems(ref List<WeaponBagItem> wbis)
    {
        // Appends to wbis without clearing it; ids with no entries, or with missing item or
        // package data, are skipped.
        ResourceSys _res = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0, count = m_ownPackDic.Count; i < count; i++)
        {
            List<getPackInfo> _list = m_ownPackDic.GetValue(i);
            if (_list.Count > 0)
            {
                int _id = m_ownPackDic.GetKey(i);
                ResItem _res_info = SvrPackageData.Instance.GetResItem(_id);
                packInfo _info = SvrPackageData.Instance.GetPackInfoFromDic(_id);
                if (_res_info != null && _info != null)
                {
                    // A stacked id becomes one row with the summed count, the latest open time and
                    // get time 0; a timed id gives one row per entry.
                    if (_info.timeout == -1)
                    {
                        WeaponBagItem temp_item = new WeaponBagItem();
                        temp_item.m_item = _res_info;
                        temp_item.m_icon = temp_item.m_item.icon;
                        temp_item.m_quality = temp_item.m_item.quality;
                        temp_item.m_num = 0;
                        temp_item.m_type = temp_item.m_item.type;
                        temp_item.m_gettime = 0;
                        temp_item.m_openTime = 0;
                        for (int j = 0, count1 = _list.Count; j < count1; j++)
                        {
                            temp_item.m_num += _list[j].num;
                            temp_item.m_openTime = (temp_item.m_openTime < _list[j].opentime) ? _list[j].opentime : temp_item.m_openTime;
                        }
                        wbis.Add(temp_item);
                    }
                    else
                    {
                        for (int j = 0, count1 = _list.Count; j < count1; j++)
                        {
                            WeaponBagItem temp_item = new WeaponBagItem();
                            temp_item.m_item = _res_info;
                            temp_item.m_icon = temp_item.m_item.icon;
                            temp_item.m_quality = temp_item.m_item.quality;
                            temp_item.m_num = _list[j].num;
                            temp_item.m_type = temp_item.m_item.type;
                            temp_item.m_gettime = _list[j].gettime;
                            temp_item.m_openTime = _list[j].opentime;
                            wbis.Add(temp_item);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 使用数据包
    /// </summary>
    /// <param name="id">数据包id</param>
    public void SendOpenPackage(int id)
    {
        CSPackageBody _req_body = new CSPackageBody();
        CS_CMD _req_cmd = CS_CMD.CS_LOGIC_CMD_PACKAGE_OPEN;
        CSpackOpenReq _reg = new CSpackOpenReq();
        _reg.pack = new getPackInfo();
        _reg.pack.id = id;
        // The earliest get time is sent, so the oldest entry of the id is the one opened.
        _reg.pack.gettime = GetAwardItemGetTime(id);
        _req_body.packOpenReq = _reg;
        CNetSys.Instance.SendNetMsg(_req_cmd, _req_body, delegate(SCPackage msg)
        {
            // The reward list comes from the local AwardItem definition, not from the reply; an id
            // without one shows nothing.
            AwardItem _item = SvrPackageData.Instance.GetAwardItem(id);
            List<RewardItem> _list = new List<RewardItem>();
            if (_item == null)
            {
                return;
            }
            for (int i = 0; i < _item.item.Count; i++)
            {
                RewardItem temp_res = new RewardItem(_item.item[i].id, _item.item[i].num,0);
                _list.Add(temp_res);
            }
            HandleTaskResultWindow.m_cbk = null;
            // 如果之前开始过，强制刷新
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);
            // The data is stored between the close and the open so the reopened window reads the
            // new rewards.
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData,new RewardData("", _list));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
        },false,delegate(SCPackage msg)
        {
            // On failure the error number in the reply header selects the tip text.
            WindowRoot.ShowTips(TextData.GetText((int)msg.head.errno));
        });
    }
    #endregion
}
