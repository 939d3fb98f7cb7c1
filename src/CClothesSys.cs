/*
 * Keeps the local player's fashion (avatar) collection and wing state in line with server messages
 * and config tables, and answers UI queries about red points, combat value, buffs and wing models.
 * A full snapshot goes through saveNetData, which rebuilds the collection in InitAvatarData. A
 * single-avatar notification goes through WhenGetAAvatar, which ends in updateClothesStatus.
 * Expiry of time-limited items runs through TimerSys timers that raise TimeLimit_lose_avatar,
 * which the handler registered in Init handles. m_clothesDic and m_clothesIdList are meant to hold
 * the same ids, with the list carrying the display order from SortClothesID. Wing state is split
 * between the owned wing (m_curWearWingID) and the one shown (m_curUseWingID).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zenrelin;
using tortador;
using UnityEngine;

public class CClothesSys : ISystem
{
    #region 变量相关

    /// <summary>
    /// Set by Init from GameRoot and null before Init runs; the lose-avatar handler and the GM buff
    /// lookup reach this system through it.
    /// </summary>
    public static CClothesSys Instance = null;

    /// <summary>
    /// Id of the worn fashion. It is reset to 0 by Reset and set to the profession default when the
    /// server reports nothing worn or the worn item is lost.
    /// </summary>
    private int m_curWearClothesId = 0;

    /// <summary>
    /// Largest ID found in ResAvatarUpgradeList, computed once in Init; the next-level lookups stop
    /// at it.
    /// </summary>
    private int m_clothesGemMaxLevel = 0;
    //衣橱尖端时装数据
    private Dictionary<int, CClothesItem> m_clothesDic = new Dictionary<int, CClothesItem>();
    /// <summary>
    /// Expiry records from the server, one per avatar id as kept by WhenGetAAvatar; InitAvatarData
    /// and updateClothesStatus copy the matching time into each item's m_limitTime.
    /// </summary>
    private List<avatarGetTime> m_timeOut = new List<avatarGetTime>();
    /// <summary>
    /// Display order of the collection. Several loops index m_clothesDic by entries of this list,
    /// so every id added here must also be a dictionary key.
    /// </summary>
    private  List<int> m_clothesIdList = new List<int>();

    /// <summary>
    /// Overwritten by saveNetData from pos_lev and used directly as the key into
    /// ResAvatarUpgradeList.
    /// </summary>
    public int m_clothesGemLevel = 1;//默认等级为配置表中第一级

    /// <summary>
    /// Persisted to ClothRedData.bytes; its day field is compared with today's day of the month to
    /// decide the once-a-day red point.
    /// </summary>
    ClothRedData m_redData = null;

    /// <summary>
    /// Owned wing as (level, quality); quality falls back to 0 when no config row exists for the
    /// level at the current order.
    /// </summary>
    public ResWingID m_curWearWingID = new ResWingID();    //获得翅膀
    /// <summary>
    /// Wing chosen for display; the model, scale and position getters for the "use" wing read it.
    /// </summary>
    private ResWingID m_curUseWingID = new ResWingID();
    public int m_curWingOrder;             //当前翅膀阶段
    public int m_curWingExp;              //翅膀经验值
    /// <summary>
    /// Filled by ReadWingStaticData and keyed by quality, holding one row per advance stage.
    /// </summary>
    public Dictionary<int, ResWingItem> m_advanceWingItem = new Dictionary<int, ResWingItem>();  //阶到等等对应翅膀字段
    /// <summary>
    /// Both maxima only grow: ReadWingStaticData raises them and nothing resets them.
    /// </summary>
    private int m_wingdMaxLevel;
    private int m_wingMaxOrder;
    private int _m_curShowWingOrder;
    /// <summary>
    /// Hide flag for the wing; saveNetData takes it from the server and SendWingHideReq sets it
    /// ahead of the server reply.
    /// </summary>
    private bool _m_wingHide = false;
    #endregion

    #region 外部接口
    /// <summary>
    /// Must run before any other member is used: it publishes Instance, hooks the VIP and
    /// lose-avatar events and the avatar notification, loads the red point file, then computes the
    /// gem max level.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CClothesSys>();

        base.Init();

        // A VIP level-up recomputes m_isLock for every listed item from the new VIP level.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, 
            (eventId, p1, p2) => { refreshClothesDataByVipChange(); });

        // Server pushes for a single gained or updated avatar are handled by WhenGetAAvatar.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_AVATAR_NOTIFY_GET, WhenGetAAvatar);
        // Raised by the expiry timers with p1 = avatar id and p2 = -1.
        EventSys.Instance.AddHander(EEventType.TimeLimit_lose_avatar, (eventId, p1, p2) =>
        {
            if (m_curWearClothesId == (int)p1)
            {
                // The worn id moves to the profession default before the lost item is downgraded.
                m_curWearClothesId = ChooseDefaultClothes();
            }
            // With p2 = -1 the time argument is negative, so updateClothesStatus takes its first
            // branch. The item stays listed with isOwn 0, isWear 0 and activation cleared, and no
            // sort or timer work runs.
            updateClothesStatus((int)p1, (int)p2, 0, 0, false);
            // Attributes are re-applied from the remaining activated list at the current gem
            // level.
            CAttributeDataMgr.AddAvatarAttr(CPlayer.GetSelf(), Instance.GetActivatedAvatarLs(), Instance.m_clothesGemLevel);
        });
        LoadData();

        var tmpDic = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResAvatarUpgradeList>();
        // Max of the table IDs. For example, IDs 1 to 30 give 30; an empty table leaves 0, so
        // every next-level lookup then returns null.
        m_clothesGemMaxLevel = 0;
        foreach (var item in tmpDic)
        {
            ResAvatarUpgradeItem resItem = (ResAvatarUpgradeItem)item.Value;
            int itemId = resItem.ID;
            if (itemId > m_clothesGemMaxLevel)
            {
                m_clothesGemMaxLevel = itemId;
            }
        }
        m_isControlUpdate = true;
    }

    /// <summary>
    /// Clears the collection, worn id and hide flag. m_timeOut, the gem level and the wing ids are
    /// left as they are until the next saveNetData.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_clothesDic.Clear();
        m_clothesIdList.Clear();
        m_curWearClothesId = 0;
        _m_wingHide = false;
    }

    #region net
    /// <summary>
    /// First records the expiry time for the id, then, if the id has a config row, computes the new
    /// own, wear and active values and passes them to updateClothesStatus with the server's timeown
    /// as the time.
    /// </summary>
    private void WhenGetAAvatar(SCPackage msg) //通知得到
    {
        bool get = false;
        // Upsert by id: an existing entry gets the new time, otherwise one entry is appended, so
        // repeated notices never duplicate an id.
        for (int i = 0; i < m_timeOut.Count; i++)
        {
            if (m_timeOut[i].id == msg.body.avatarNotifygetRsp.id)
            {
                m_timeOut[i].time = msg.body.avatarNotifygetRsp.time;
                get = true;
                break;
            }
        }
        if (!get)
        {
            avatarGetTime time = new avatarGetTime();
            time.id = msg.body.avatarNotifygetRsp.id;
            time.time = msg.body.avatarNotifygetRsp.time;
            m_timeOut.Add(time);
        }

        // Ids without an avatar config row only update m_timeOut.
        ResAvatar avatarData= GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(msg.body.avatarNotifygetRsp.id) as ResAvatar;
        if (avatarData != null)
        {
            bool avtStatus = false;
            int wearStatus = 0;
            CClothesItem item = null;
            if (m_clothesDic.TryGetValue(msg.body.avatarNotifygetRsp.id, out item))
            {
                // The previous state counts as active only if the item was unlocked, owned and
                // activated; otherwise the update is sent as not worn and not active.
                avtStatus = item.m_isLock == 1 && item.m_isOwn == 1 && item.m_hasActivated;
                wearStatus =avtStatus ? item.m_isWear : 0;
            }

            get = false;
            for (int i = 0; i < m_timeOut.Count; i++)
            {
                if (m_timeOut[i].id == msg.body.avatarNotifygetRsp.id)
                {
                    m_timeOut[i].time = msg.body.avatarNotifygetRsp.time;
                    get = true;
                    break;
                }
            }
            if (!get)
            {
                avatarGetTime time = new avatarGetTime();
                time.id = msg.body.avatarNotifygetRsp.id;
                time.time = msg.body.avatarNotifygetRsp.time;
                m_timeOut.Add(time);
            }
            // The id is compared with the constant-table avatar after GetMatchedAvatarID maps it
            // to this character's sex and profession.
            if (msg.body.avatarNotifygetRsp.id == GetMatchedAvatarID((int)ConstantsData.GetValue(501565)))
            {
                //如果不存在则新增一个
                if (item == null)
                {
                    CClothesItem cloth = new CClothesItem(msg.body.avatarNotifygetRsp.id, 0);
                    m_clothesDic.Add(cloth.m_chothesId, cloth);
                    // A new item for this avatar goes to the front of the list; the sort inside
                    // updateClothesStatus reorders it unless it is being worn.
                    m_clothesIdList.Insert(0, cloth.m_chothesId);
                }

                // For this avatar, wear and active come straight from the message, and it counts
                // as owned only when the message time is non-zero.
                wearStatus = msg.body.avatarNotifygetRsp.is_wear ? 1 : 0;
                avtStatus = msg.body.avatarNotifygetRsp.is_active;
                updateClothesStatus(msg.body.avatarNotifygetRsp.id, msg.body.avatarNotifygetRsp.timeown, msg.body.avatarNotifygetRsp.time == 0 ? 0 : 1, wearStatus, avtStatus);
            }
            else
                updateClothesStatus(msg.body.avatarNotifygetRsp.id, msg.body.avatarNotifygetRsp.timeown, 1, wearStatus, avtStatus);
        }
    }
    /// <summary>
    /// 服务器接收到时装数据后保存数据
    /// </summary>
    /// <param name="msg"></param>
    public void saveNetData(SCAvatarGetRsp msg = null)
    {
        ///发服务器数据
        if (msg != null)
        {
            // The field now refers to the message's list, and it must be set before
            // InitAvatarData, which looks expiry times up in it.
            m_timeOut = msg.timeout;
            InitAvatarData(msg.avatar, msg.own, msg.unactive, msg.timeown);
        }
        // A call with the default null argument keeps the existing data.
        if (msg == null)
        {
            // The gem, wing and hide updates below therefore only happen for a real snapshot.
            return;
        }
        m_clothesGemLevel = msg.pos_lev;
        // Refreshes the wing max level, max order and advance dictionary for every snapshot.
        ReadWingStaticData();
        m_curWingExp = msg.wing_exp;
        // Set before SetWingCurrentLevel, which reads m_curWingOrder to choose the owned wing's
        // quality.
        m_curWingOrder = msg.wing_adv;

        // The change event fires only when the server value differs from the local one.
        if (_m_wingHide != msg.wing_hide)
        {
            _m_wingHide = msg.wing_hide;
            EventSys.Instance.AddEvent(EEventType.WING_HIHDESTATUS_CHANGE, _m_wingHide);
        }
        
        SetWingCurrentLevel(msg.wing_lev);
        // wing_use 0 shows the owned wing. Any other value is a level whose quality is level / 10;
        // for example, 35 gives quality 3, the same rule SendUseWingReq applies.
        if (msg.wing_use==0)
        {
            SetUseWing(m_curWearWingID.level, m_curWearWingID.quality);
        } else
        {
            SetUseWing(msg.wing_use, msg.wing_use / 10);
        }


    }
    // 初始化本地缓存avatar数据
    private void InitAvatarData(int avatar, List<int> own, List<int> unactive,  List<avatarGetTime> time)
    {
        // Collects starter ids that pass the profession filter but are not this profession's
        // default; they are removed only after the worn id is set.
        List<int> deleteList = new List<int>();
        //keep the default first item. but not added delete list.
        int defClothesID = ChooseDefaultClothes();

        m_clothesDic.Clear();
        m_clothesIdList.Clear();
        // Initial m_isLock is 1 when the VIP level reaches the avatar's VIPneed and 0 otherwise.
        int vipLv = GameRoot.GetGameSystem<VipSys>().GetVipLv();

        var tmpDic = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResAvatarList>();
        foreach( var item in tmpDic )
        {
            ResAvatar avatarData = (ResAvatar)item.Value;
            // Only avatars of the account's profession are listed.
            if (GameRoot.GetGameSystem<CAccMgr>().Profession != avatarData.profession)
                continue;
            // An avatar is listed if it is shown in the collection, owned, or owned but inactive;
            // a null own or unactive list lets every avatar of this profession in.
            if (avatarData.isvisual == 1 || own == null || own.Contains(avatarData.ID) 
                || unactive == null || unactive.Contains(avatarData.ID))
            {
                int chooseLimit = 0;//限时状态
                if (vipLv >= avatarData.VIPneed)
                {
                    chooseLimit = 1;
                }
                CClothesItem cloth = new CClothesItem(avatarData.ID, chooseLimit);

                // When the server reports nothing worn (avatar 0), a starter outfit is marked
                // unlocked, owned and worn so the character has an outfit.
                if (CheckIsNewPlayClothes(cloth.m_chothesId))
                {
                    //选择当前时装，但是服务器当前没穿衣服
                    if (avatar == 0)
                    {
                        cloth.m_isLock = 1;
                        cloth.m_isOwn = 1;
                        cloth.m_isWear = 1;
                        m_curWearClothesId = cloth.m_chothesId;
                    }
                    //save delete list
                    if (cloth.m_chothesId != defClothesID)
                        deleteList.Add(cloth.m_chothesId);
                }

                m_clothesDic.Add(cloth.m_chothesId, cloth);
                m_clothesIdList.Add(cloth.m_chothesId);
            }
        }
        // Owned ids become owned and activated.
        for (int i = 0; i < own.Count; i++)
        {
            if (m_clothesDic.ContainsKey(own[i]))
            {
                m_clothesDic[own[i]].m_hasActivated = true;
                m_clothesDic[own[i]].m_isOwn = 1;
            }
        }
        // Runs after the own loop, so an id in both lists ends owned but not activated.
        for (int i = 0; i < unactive.Count; i++)
        {
            if (m_clothesDic.ContainsKey(unactive[i]))
            {
                m_clothesDic[unactive[i]].m_hasActivated = false;
                m_clothesDic[unactive[i]].m_isOwn = 1;
            }
        }
        // Timed entries may name ids the table loop skipped; those are added as unlocked items
        // whose ownership comes from the own list.
        for (int i = 0; i < time.Count; i++)
        {
            CClothesItem tItem;
            if (!m_clothesDic.TryGetValue(time[i].id, out tItem))
            {
                tItem = new CClothesItem(time[i].id, 0);
                tItem.m_hasActivated = own.Contains(time[i].id);
                tItem.m_isOwn = own.Contains(time[i].id) ? 1 : 0;
                tItem.m_isLock = 1;
                tItem.m_totalTime = time[i].time;
                m_clothesDic.Add(time[i].id, tItem);
                m_clothesIdList.Add(time[i].id);
            }
            else
                tItem.m_totalTime = time[i].time;

            // Only config rows with a non-zero timelimit get an expiry taken from m_timeOut.
            ResAvatar data = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(time[i].id) as ResAvatar;
            if (data != null && data.timelimit != 0)
            {
                for (int j = 0; j < m_timeOut.Count; j++)
                {
                    if (m_timeOut[j].id == time[i].id)
                    {
                        tItem.m_limitTime = m_timeOut[j].time;
                        // Copied to a local so the timer callback raises the event for this id.
                        int tid = time[i].id;
                        // The old timer is removed first so each item has at most one pending
                        // expiry timer.
                        TimerSys.Instance.RemoveTimerEvt(tItem.m_loseTimer);
                        // A negative expiry means permanent, so no timer is set.
                        if (tItem.m_limitTime < 0)                   //永久
                        {
                            break;
                        }
                        // At the expiry time the timer raises TimeLimit_lose_avatar with (id, -1),
                        // which the Init handler turns into a downgrade.
                        tItem.m_loseTimer = TimerSys.Instance.AddTimerEventByDestTime(
                            () =>
                            {
                                EventSys.Instance.AddEvent(EEventType.TimeLimit_lose_avatar, tid, -1);
                            }, tItem.m_limitTime);
                        break;
                    }
                }
            }
        }


        // The server's worn id must be a key here; otherwise the indexer throws.
        if (avatar != 0)
        {
            m_curWearClothesId = avatar;
            m_clothesDic[m_curWearClothesId].m_isWear = 1;
        }
        else
        {
            m_curWearClothesId = ChooseDefaultClothes();   //default cloth
            m_clothesDic[m_curWearClothesId].m_isWear = 1;
        }

        // Removal happens after the worn id is settled, so a removed starter can no longer be
        // marked worn.
        for (int i = 0; i < deleteList.Count; i++)
        {
            m_clothesDic.Remove(deleteList[i]);
            m_clothesIdList.Remove(deleteList[i]);
        }

        SortClothesID();
    }

    /// <summary>
    /// Builds an avatar id from the character and the hundreds and tens digits of original_id. For
    /// example, original 1234 for sex 2 and profession 3 gives 2000 + 200 + 30 + 2 = 2232; the
    /// thousands and units digits of the input are dropped.
    /// </summary>
    public int GetMatchedAvatarID(int original_id)
    {
        int result = 0;
        if (CAccMgr.Instance.Sex == 2)
            result += 2000;
        else
            result += 1000;
        result += (original_id % 1000 / 100) * 100;
        result += (original_id % 100 / 10) * 10;
        if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
            result += 2;
        else
            result += 1;
        return result;
    }

    /// <summary>
    /// 检测是否新的游戏时装
    /// </summary>
    private bool CheckIsNewPlayClothes(int id)
    {
        // The four ids are exactly the values ChooseDefaultClothes can return.
        switch (id)
        {
            case 1101:
            case 2101:
            case 1102:
            case 2102:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// 选择默认的时装
    /// </summary>
    /// <returns></returns>
    private int ChooseDefaultClothes()
    {
        // Professions 1 to 4 map to their starter outfit, and any other profession falls back to
        // 1101.
        int clothesId = 1101;
        switch (CAccMgr.Instance.Profession)
        {
            case 1:
                clothesId = 1101;
                break;
            case 2:
                clothesId = 2101;
                break;
            case 3:
                clothesId = 1102;
                break;
            case 4:
                clothesId = 2102;
                break;
        }
        return clothesId;
    }

    #endregion
    #region data save
    //红点数据相关
    private void LoadData()
    {
        // A missing or unreadable file yields a fresh record with day 0. Since a day of the month
        // is never 0, the daily red point shows on first check.
        m_redData = tortador.TortaDorTools.LoadFile<ClothRedData>("ClothRedData.bytes");
        if (m_redData == null)
        {
            m_redData = new ClothRedData();
            m_redData.day = 0;
        }
    }

    private void SavaData()
    {
        if(m_redData ==null)
        {
            return;
        }
        tortador.TortaDorTools.SaveFile<ClothRedData>("ClothRedData.bytes",m_redData);
    }

    /// <summary>
    /// Marks today as seen, saves the record, and asks the main UI to refresh its red point.
    /// </summary>
    public void ReadData()
    {
        if (m_redData == null)
        {
            m_redData = new ClothRedData();
        }
        m_redData.day = System.DateTime.Now.Day;
        SavaData();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint, null);
    }
    #endregion

    #region function for redpoint and lock update

    /// <summary>
    /// 检查（或）增加新的时装
    /// </summary>
    public bool CheckHasRedPoint()
    {
        //优化：只要有一件未拥有的即可提示红点
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            // An owned but not yet activated item is enough to show the red point.
            if ((1 == m_clothesDic[m_clothesIdList[i]].m_isOwn) && (!m_clothesDic[m_clothesIdList[i]].m_hasActivated))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 检查（或）增加新的时装
    /// </summary>
    public bool CheckRedPoint()
    {
        //获取拥有的最大时装ID
        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
        bool first = false;
        if (m_redData != null)
        {
            // Only the day of the month is compared, so the same day in a later month counts as
            // already seen.
            first = m_redData.day != System.DateTime.Now.Day;
        }

        //获取拥有的最大时装ID
        int maxAvt = 0;
        // maxAvt is the highest owned id, 0 if nothing is owned.
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            if (1 == m_clothesDic[m_clothesIdList[i]].m_isOwn)
            {
                if (m_clothesIdList[i] > maxAvt)
                    maxAvt = m_clothesIdList[i];
            }
        }

        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            // Unlocked, unowned items qualify only on the first check of the day, when the bag
            // holds at least itemnum of their item and their id is above every owned id.
            if (1 == m_clothesDic[m_clothesIdList[i]].m_isLock && 1 != m_clothesDic[m_clothesIdList[i]].m_isOwn)
            {
                ResAvatar avtr = rsys.GetEntry<ResAvatarList>(m_clothesIdList[i]) as ResAvatar;
                if (avtr == null)
                    continue;

                BagItem item = PackSys.CreateInstance().GetItemByID(avtr.itemid);
                if (item == null)
                    continue;

                if (item.num >= avtr.itemnum && first)
                {
                    if (m_clothesIdList[i] > maxAvt)
                    {
                        return true;
                    }
                }
            }
            //如果前面的时装没有被拥有但是后面的时装拥有了 也要显示红点
            if (m_clothesDic[m_clothesIdList[i]].m_isOwn == 1 && m_curWearClothesId < m_clothesIdList[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same rules as CheckRedPoint for one id, without the daily gate. An owned item lights when
    /// its id exceeds the worn id; an unowned one lights when its bag item suffices and its id
    /// exceeds the highest owned id.
    /// </summary>
    public bool CheckAvatarRedPoint(int avatarid)
    {
        if (!m_clothesDic.ContainsKey(avatarid))
            return false;
        if (m_clothesDic[avatarid].m_isOwn == 1)
        {
            return avatarid > m_curWearClothesId;
        }

        int maxAvt = 0;
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            if (1 == m_clothesDic[m_clothesIdList[i]].m_isOwn)
            {
                if (m_clothesIdList[i] > maxAvt)
                    maxAvt = m_clothesIdList[i];
            }
        }

        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
        ResAvatar avt = rsys.GetEntry<ResAvatarList>(avatarid) as ResAvatar;
        if (avt == null)
            return false;
        BagItem item = PackSys.CreateInstance().GetItemByID(avt.itemid);
        if (item == null)
            return false;

        if (item.num >= avt.itemnum && avatarid > maxAvt)
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// 获取拥有的时装数量
    /// </summary>
    /// <returns></returns>
    public int GetOwnAvatarNum()
    {
        int ownedCount = 0;
        foreach (CClothesItem item in m_clothesDic.Values)
        {
            if (item.m_isOwn == 1)
                ownedCount++;
        }
        return ownedCount;
    }

    /// <summary>
    /// 获取时装性别
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetSexByAvatar(int id)
    {
        // Falls back to sex 1 when the id has no config row.
        ResAvatar avt = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id) as ResAvatar;
        if (avt != null)
        {
            return avt.sex;
        }
        return 1;
    }

    public int GetProfessionByAvatar(int id)
    {
        // Falls back to profession 0 when the id has no config row.
        ResAvatar avt = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id) as ResAvatar;
        if (avt != null)
        {
            return avt.profession;
        }
        return 0;
    }

    /// <summary>
    /// vip等级变化 刷新时装界面
    /// </summary>
    public void refreshClothesDataByVipChange()
    {
        // m_isLock is recomputed from the VIP level alone for every listed id, replacing values
        // that ownership updates had set.
        int vipLv = GameRoot.GetGameSystem<VipSys>().GetVipLv();
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            ResAvatar avatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_clothesIdList[i]) as ResAvatar;
            int chooseLimit = 0;
            if (vipLv >= avatarData.VIPneed)
            {
                chooseLimit = 1;
            }
            m_clothesDic[m_clothesIdList[i]].m_isLock = chooseLimit;
        }
    }

    #endregion

    /// <summary>
    /// Returns the live dictionary, so changes made by callers change this system's state.
    /// </summary>
    public Dictionary<int, CClothesItem> getClothesDic()
    {
        return m_clothesDic;
    }
    public List<int> getClothesIdList()
    {
        return m_clothesIdList;
    }

    /// <summary>
    /// 获得已经激活的时装的id
    /// 用于加gm
    /// </summary>
    /// <returns></returns>
    public List<int> GetActivatedAvatarLs()
    {
        List<int> ls = new List<int>();
        foreach (KeyValuePair<int, CClothesItem> kvp in m_clothesDic)
        {
            // Counts only items that are owned, unlocked and activated; these drive attributes,
            // combat value and buffs.
            if (kvp.Value.m_isOwn == 1 && kvp.Value.m_isLock == 1 && kvp.Value.m_hasActivated == true)
            {
                ls.Add(kvp.Value.m_chothesId);
            }
        }
        return ls;
    }

    /// <summary>
    /// 获得装备时装的ID
    /// </summary>
    /// <returns></returns>
    public int getCurClothesId()
    {
        return m_curWearClothesId;
    }

    public ResAvatar getCurClothesItem()
    {
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curWearClothesId) as ResAvatar;
    }
    /// <summary>
    /// 目前都算在第一件衣服的属性上
    /// </summary>
    /// <returns></returns>
    public ResAvatar GetCurAttrClothoesItem()
    {
        // Looks up the avatar whose id ConstantsData stores under 801000, independent of what is
        // worn.
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>((int)ConstantsData.GetValue(801000)) as ResAvatar;
    }

    public string getCurClothesModelName()
    {
        return getClothesModelName(m_curWearClothesId);
    }

    public int getCurClothesModelAddPower()
    {
        return CaculateAvatarSysCombatValue(CAccMgr.Instance.Level,
            m_clothesGemLevel, m_curWearClothesId, GetActivatedAvatarLs());
    }

    /// <summary>
    /// Returns 0 when avatarId is 0 or the player is below the clothes unlock level. Otherwise the
    /// base is the constant avatar's score scaled per mille by the gem level's score, plus the
    /// score of each id in idLs. For example, 500 * 1200 / 1000 = 600, then a listed avatar with
    /// score 80 gives 680. The division is integer division.
    /// </summary>
    public int CaculateAvatarSysCombatValue(int playerLv, int AvatarLv, int avatarId, List<int> idLs)
    {
        if (avatarId != 0 && playerLv >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
        {
            int avtGlobalId = (int)ConstantsData.GetValue(801000);
            ResAvatar globalAvt = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avtGlobalId) as ResAvatar;
            ResAvatarUpgradeItem upgradeItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(AvatarLv) as ResAvatarUpgradeItem;

            // avatar level influence buff.
            int finalValue = globalAvt.score * upgradeItem.score / 1000;
            // avatar itself influence buff. 
            for (int i = 0; i < idLs.Count; i++)
            {
                ResAvatar resOne = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(idLs[i]) as ResAvatar;
                if (null != resOne)
                    finalValue += resOne.score;
            }
            return finalValue;
        }
        return 0;
    }

    /// <summary>
    /// 排序
    /// 1.限时优先显示
    /// 2.其余普通时装
    /// 3.已激活未使用
    /// 4.已使用
    /// 5.图鉴
    /// </summary>
    public void SortClothesID()
    {
        // An empty or missing collection is left as is.
        if (m_clothesDic == null || m_clothesDic.Count <= 0 || m_clothesIdList == null || m_clothesIdList.Count <= 0)
            return;
        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
        // Order: time-limited before normal, activated before not, owned before not. Normal items
        // then go by ascending score, and two time-limited items by descending score. Pairs
        // lacking a config row compare equal, and ties on score return 1.
        m_clothesIdList.Sort((x, y) =>
        {
            ResAvatar avatarX = rsys.GetEntry<ResAvatarList>(x) as ResAvatar;
            ResAvatar avatarY = rsys.GetEntry<ResAvatarList>(y) as ResAvatar;

            if (avatarX == null || avatarY == null)
                return 0;

            if (avatarX.timelimit != 0 && avatarY.timelimit == 0)
            {
                return -1;
            }
            else if (avatarY.timelimit != 0 && avatarX.timelimit == 0)
            {
                return 1;
            }
            else if(m_clothesDic.ContainsKey(x) && m_clothesDic.ContainsKey(y))
            {
                ///时装缷装切换到图鉴
                if (m_clothesDic[x].m_hasActivated &&  !m_clothesDic[y].m_hasActivated)
                {
                    return -1;
                }
                else if (m_clothesDic[y].m_hasActivated && !m_clothesDic[x].m_hasActivated)
                {
                    return 1;
                }
                else if (m_clothesDic[x].m_isOwn == 1 && m_clothesDic[y].m_isOwn != 1)
                {
                    return -1;
                }
                else if (m_clothesDic[y].m_isOwn == 1 && m_clothesDic[x].m_isOwn != 1)
                {
                    return 1;
                }
            }

            // Reached with both items sharing timelimit status. For example, two activated normal
            // items with scores 100 and 200 put 100 first.
            if (avatarX.timelimit == 0 || avatarY.timelimit == 0)
            {
                if (avatarX.score < avatarY.score)
                {
                    return -1;
                }
                return 1;
            }
            else
            {
                if (avatarX.score > avatarY.score)
                {
                    return -1;
                }
            }
            return 1;
        });

    }

    /// <summary>
    /// A negative time only restates an existing item's flags and raises events, with no timers or
    /// sort. A time of 0 or more creates the item if needed, applies the flags, then checks its
    /// expiry: a future limit arms a timer, and a past limit other than -1 loses the item.
    /// </summary>
    public void updateClothesStatus(int clothesId, int time = -1, int isOwn = 1, int isWear = 0, bool activite = true)
    {
        if (time < 0)
        {
            if (!m_clothesDic.ContainsKey(clothesId))
            {
                // Unknown ids are ignored in this branch.
                return;
            }
            m_clothesDic[clothesId].m_isOwn = isOwn;
            if (isWear == 1)
            {
                // Wearing one item clears the worn flag on the previously worn item.
                if (m_curWearClothesId != 0 && m_clothesDic.ContainsKey(m_curWearClothesId))
                {
                    m_clothesDic[m_curWearClothesId].m_isWear = 0;
                }
                m_curWearClothesId = clothesId;
            }
            m_clothesDic[clothesId].m_isLock = 1;
            m_clothesDic[clothesId].m_isWear = isWear;
            m_clothesDic[clothesId].m_hasActivated = activite;
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ClothesSys);
            EventSys.Instance.AddEventNow(EEventType.TimeLimit_refresh_avatar_window);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 0);
            return;
        }

        ResAvatar data = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId) as ResAvatar;
        CClothesItem tItem;
        //添加一件时装
        if (!m_clothesDic.TryGetValue(clothesId, out tItem))
        {
            tItem = new CClothesItem(clothesId, 0);
            m_clothesDic.Add(clothesId, tItem);
            m_clothesIdList.Add(clothesId);
        }
        if (isWear == 1)
        {
            if (m_curWearClothesId != 0 && m_clothesDic.ContainsKey(m_curWearClothesId))
            {
                m_clothesDic[m_curWearClothesId].m_isWear = 0;
            }
            m_curWearClothesId = clothesId;
        }
        tItem.m_isOwn = isOwn;
        tItem.m_isLock = 1;
        tItem.m_isWear = isWear;
        tItem.m_totalTime = time;
        tItem.m_hasActivated = activite;

        for (int i = 0; i < m_timeOut.Count; i++)
        {
            // The last matching m_timeOut entry wins.
            if (m_timeOut[i].id == clothesId)
            {
                tItem.m_limitTime = m_timeOut[i].time;
            }
        }
        ///CV:最晚过期时计时器
        if (tItem.m_limitTime>TimerSys.Instance.GetCurrentDateTimeLong())
        {
            TimerSys.Instance.RemoveTimerEvt(tItem.m_loseTimer);
            tItem.m_loseTimer = TimerSys.Instance.AddTimerEventByDestTime(
                                        () =>
                                        {
                                            EventSys.Instance.AddEventNow(EEventType.TimeLimit_lose_avatar, clothesId, -1);
                                        }, tItem.m_limitTime);
        }
        else
        {
            // m_limitTime -1 means no expiry, so the item keeps its state.
            if (tItem.m_limitTime != -1)
            {
                // Items shown in the collection stay listed but unowned; others are removed
                // outright. Either way a worn item hands the wear flag to the profession default,
                // which must be present in the dictionary.
                if (data.isvisual == 1)    //如果是图鉴可见 只丢失穿戴权
                {
                    tItem.m_isLock = 1;
                    tItem.m_isOwn = 0;
                    //if loss fashion cloth, default fashion must be weared.
                    if (m_curWearClothesId == clothesId)
                    {
                        m_curWearClothesId = ChooseDefaultClothes();   //default cloth
                        m_clothesDic[m_curWearClothesId].m_isWear = 1;
                    }
                }
                else  //去掉
                {
                    m_clothesDic.Remove(clothesId);
                    m_clothesIdList.Remove(clothesId);
                    if (m_curWearClothesId == clothesId)
                    {
                        m_curWearClothesId = ChooseDefaultClothes();   //default cloth
                        m_clothesDic[m_curWearClothesId].m_isWear = 1;
                    }
                }
            }
        }
        // Wearing alone keeps the current order; gaining or losing an item re-sorts.
        if (isWear != 1)   //只有买和时间到时需要重新排序
        {
            SortClothesID();
        }

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
            CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.ClothesSys);
        EventSys.Instance.AddEventNow(EEventType.TimeLimit_refresh_avatar_window);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 0);
    }

    public static string getClothesModelName(int model)
    {
        // Id 0 or an id without a config row maps to GameRoot.DefalutClothesName.
        if (model == 0)
        {
            return GameRoot.DefalutClothesName;
        }
        ResAvatar avatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(model) as ResAvatar;
        if (avatarData == null)
        {
            return GameRoot.DefalutClothesName;
        }
        return avatarData.prefeb;
    }
    public static ResAvatar getClothesItem(int model)
    {
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(model) as ResAvatar;
    }

    public static int GetAvatarProfession(int model)
    {

        // Falls back to profession 1 for id 0 or an unknown id.
        if (model != 0)
        {
            var data = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(model) as ResAvatar;
            if (data != null)
            {
                return data.profession;
            }
        }
        return 1;
    }
    #endregion

    #region 宝石相关
    /// <summary>
    /// 获取已激活时装属性buff加成  －　gemtable
    /// </summary>
    /// <returns>The avatar upgrade info cur level.</returns>
    public ResAvatarUpgradeItem GetAvatarUpgradeInfoCurLevel()
    {
		return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(m_clothesGemLevel) as ResAvatarUpgradeItem;
    }

    /// <summary>
    /// Scans levels above the current one, up to the max, for the first whose addbuff equals the
    /// current level's nextbuff. For example, level 3 with nextbuff 50 returns the first higher
    /// level adding buff 50, or null if none does.
    /// </summary>
    public ResAvatarUpgradeItem GetAvatarUpgradeInfoNextBuffUnlcok()
    {
        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();

        ResAvatarUpgradeItem resIdxCurLevel = rsys.GetEntry<ResAvatarUpgradeList>(m_clothesGemLevel) as ResAvatarUpgradeItem;
        for (int i = m_clothesGemLevel + 1; i <= m_clothesGemMaxLevel; i++)
        {
            ResAvatarUpgradeItem resNextIdx = rsys.GetEntry<ResAvatarUpgradeList>(i) as ResAvatarUpgradeItem;
            if (resNextIdx.addbuff == resIdxCurLevel.nextbuff)
            {
                return resNextIdx;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取下一级增加属性buff加成  －　gemtable
    /// </summary>
    /// <returns>The avatar upgrade info next level.</returns>
    public ResAvatarUpgradeItem GetAvatarUpgradeInfoNextLevel()
    {
        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
        // Returns null at the max level; saveNetData's pos_lev can still set any level.
        if ((m_clothesGemLevel + 1) > m_clothesGemMaxLevel)
        {
            return null; //max level reached.
        }
        return rsys.GetEntry<ResAvatarUpgradeList>(m_clothesGemLevel + 1) as ResAvatarUpgradeItem;
    }

    public void AddGemStrongLevel()
    {
        // Only a local increment; the next snapshot's pos_lev overwrites it.
        m_clothesGemLevel++;
    }

    public int GetGemStrongLevel()
    {
        return m_clothesGemLevel;
    }

    public bool CheckClothesCanLevelUp()
    {
        ResAvatarUpgradeItem nextLevelInfo = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextLevel();
        if (null == nextLevelInfo || m_clothesGemLevel >= m_clothesGemMaxLevel)
        {
            return false;
        }
        // Every cost line must be covered by the bag count of its item.
        for (int i = 0; i < nextLevelInfo.strongcost.Count; i++)
        {
            // A cost item that is not in the bag counts as not enough.
            BagItem costItem = PackSys.CreateInstance().GetItemByID(nextLevelInfo.strongcost[i].id);
            if (costItem == null || costItem.num < nextLevelInfo.strongcost[i].num)
            {
                return false;
            }
        }
        return true;
    }

    public bool CheckClothesTabRedPoint()
    {
        // Below the clothes unlock level no red point is shown.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
        {
            return false;
        }
        bool bClothesRed = CheckHasRedPoint();
        bool bClothesLevelUp = CheckClothesCanLevelUp();
        return bClothesRed || bClothesLevelUp;
    }

    #endregion
    #region GM相关
    public List<int> GetWingAndClothesAddBuffID()
    {
        return GetWingAndClothesAddBuffID(m_clothesGemLevel
            , m_curWearClothesId
            , m_curWearWingID, GetActivatedAvatarLs());
    }
    /// <summary>
    /// Gathers the gem level's buff and each listed avatar's buffs, skipping ids missing from
    /// ResBuffList and keeping duplicates.
    /// </summary>
    public List<int> GetClothesAddAllBuffID(int clothesLevel, List<int> avatarList)
    {        
        List<int> resGmList = new List<int>();
        ResAvatarUpgradeItem resUpgradeItem = ResourceSys.Instance.GetEntry<ResAvatarUpgradeList>(clothesLevel) as ResAvatarUpgradeItem;
        if (null != resUpgradeItem)
        {
            ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(resUpgradeItem.addbuff) as ResBuff;
            if (null != resBuff)
            {
                resGmList.Add(resBuff.ID);
            }
        }
        if (null != avatarList)
        {
            for (int i = 0; i < avatarList.Count; i++)
            {
                ResAvatar resDetail = ResourceSys.Instance.GetEntry<ResAvatarList>(avatarList[i]) as ResAvatar;
                for (int n = 0; n < resDetail.buffid.Count; n++)
                {
                    ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(resDetail.buffid[n]) as ResBuff;
                    if (null != resBuff)
                    {
                        resGmList.Add(resBuff.ID);
                    }
                }
            }
        }
        
        return resGmList;
    }
    public List<int> GetClothesAddBuffID(int clothesLevel, int clothesId)
    {
        List<int> resGmList = new List<int>();
        ResAvatarUpgradeItem resUpgradeItem = ResourceSys.Instance.GetEntry<ResAvatarUpgradeList>(clothesLevel) as ResAvatarUpgradeItem;
        if (null != resUpgradeItem)
        {
            ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(resUpgradeItem.addbuff) as ResBuff;
            if (null != resBuff)
            {
                resGmList.Add(resBuff.ID);
            }
        }
        ResAvatar resDetail = ResourceSys.Instance.GetEntry<ResAvatarList>(clothesId) as ResAvatar;
        if (null != resDetail)
        {
            for (int n = 0; n < resDetail.buffid.Count; n++)
            {
                ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(resDetail.buffid[n]) as ResBuff;
                if (null != resBuff)
                {
                    resGmList.Add(resBuff.ID);
                }
            }
        }
        return resGmList;
    }
    /// <summary>
    /// The clothes buffs come from the stored gem level and avatarList. Wing buffs are added only
    /// from the wing unlock level on, after the wing id's quality is normalised to 0 when its row
    /// is missing.
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID(int clothesLevel, int clothesId
        , ResWingID wingID, List<int> avatarList)
    {
        List<int> resGmList = new List<int>();

        resGmList.AddRange(GetClothesAddAllBuffID(GetGemStrongLevel(), avatarList));

        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            ResWingID id = GetConfigWingIDByLvAndOrder(wingID.level, wingID.quality);
            ResWingItem item = Instance.GetWingItemInfo(id.level, id.quality);

            if (item != null)
            {
                for (int i = 0; i < item.buffid.Count; i++)
                {
                    ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(item.buffid[i]) as ResBuff;
                    if (buff != null)
                    {
                        resGmList.Add(buff.ID);
                    }
                }
            }			
        }


        return resGmList;
    }
    #endregion
    #region Wing Function
    public class CAttributeLabelData
    {
        public int m_curValue;
        public int m_nextValue;
        public string m_attriName = "";
        public CAttributeLabelData(string attriName, int curValue, int nextValue)
        {
            m_attriName = attriName;
            m_curValue = curValue;
            m_nextValue = nextValue;
        }
    }
    #region 公共接口
    public int wingMaxLevel
    {
        get { return m_wingdMaxLevel; }
    }
    public int wingMaxOrder
    {
        get { return m_wingMaxOrder; }
    }

    /// <summary>
    /// Reports 0 while no config row exists for the shown level and stored order, so an unactivated
    /// wing shows the base icon.
    /// </summary>
    public int m_curShowWingOrder
    {
        //初始化显示0级翅膀的图标如未激活
        get
        {
            if (GetWingItemInfo(m_curShowWingLevel, _m_curShowWingOrder) == null)
            {
                return 0;
            }

            return _m_curShowWingOrder; 
        }

        set { _m_curShowWingOrder = value; }
    }
    public int m_curShowWingLevel
    {
        // Derived from the order. For example, order 2 gives level 30 and order 0 gives level 10.
        get { return _m_curShowWingOrder * 10 + 10; }
    }
    public bool m_wingHide
    {
        get { return _m_wingHide; }
    }

    /// <summary>
    /// 根据等级以及阶数获得翅膀配置表
    /// </summary>
    /// <param name="level"></param>
    /// <param name="quality"></param>
    public ResWingItem GetWingItemInfo(int level, int quality)
    {
        // Returns null when the (level, quality) pair has no config row.
        ResWingID wingID = new ResWingID(level, quality);
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWingList>(wingID) as ResWingItem;
    }
    #endregion

    /// <summary>
    /// 获取翅膀进阶静态数据
    /// </summary>
    public void ReadWingStaticData()
    {
        // Keeps rows with quality above 0 or level 1, keyed by quality. Dictionary.Add throws on a
        // repeated key, so the kept rows need distinct qualities; the table is re-read on each
        // snapshot after the dictionary is cleared.
        Dictionary<object, ProtoBuf.IExtensible> tDic = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResWingList>();
        m_advanceWingItem.Clear();
        foreach (var item in tDic)
        {
            ResWingItem tWingItem = (ResWingItem)item.Value;
            if (tWingItem.ID.quality > 0 || tWingItem.ID.level == 1)
            {
                m_advanceWingItem.Add(tWingItem.ID.quality, tWingItem);
            }

            if (tWingItem.ID.level > m_wingdMaxLevel)
            {
                m_wingdMaxLevel = tWingItem.ID.level;
            }
            if (tWingItem.ID.quality > m_wingMaxOrder)
            {
                m_wingMaxOrder = tWingItem.ID.quality;
            }
        }
    }

    public Dictionary<int, ResWingItem> GetWingAdvanceDic()
    {
        return m_advanceWingItem;
    }

    public int GetUseWingIndex()
    {
        // When the use wing is at the owned level the index is level / 10 (35 gives 3); otherwise
        // it is the stored quality.
        if (m_curWearWingID.level == m_curUseWingID.level)
            return m_curUseWingID.level / 10;
        else
            return m_curUseWingID.quality;
    }


    public void SetUseWing(int level, int quality)
    {
        m_curUseWingID.level = level;
        m_curUseWingID.quality = quality;
    }

    public ResWingID GetUseWing()
    {
        return m_curUseWingID;
    }
    public ResWingItem GetUseWingItem()
    {
        return GetWingItemInfo(m_curUseWingID.level, m_curUseWingID.quality);
    }

    public void SetWingCurrentLevel(int level)
    {
        m_curWearWingID.level = level;

        // The quality is the current order if a row exists for it at this level, else 0.
        if (GetWingItemInfo(level, m_curWingOrder) == null)
        {
            m_curWearWingID.quality = 0;
        }
        else
        {
            m_curWearWingID.quality = m_curWingOrder;
        }
    }



    /// <summary>
    /// 通过等级和软阶获取来表示一个翅膀 如果软阶没有 表示是基础软阶
    /// </summary>
    /// <returns></returns>
    public ResWingID GetConfigWingIDByLvAndOrder(int level, int order)
    {
        // Same fallback as SetWingCurrentLevel, without touching state.
        ResWingID id = new ResWingID(level, order);
        if (GetWingItemInfo(level, order) == null)
        {
            id.quality = 0;
        }
        return id;
    }

    /// <summary>
    /// 根据翅膀等级和阶级获取翅膀数据
    /// 0 - 9 级是零阶
    /// </summary>
    /// <returns></returns>
    public ResWingItem GetCurrentWingItem()
    {
        return GetWingItemInfo(m_curWearWingID.level, m_curWearWingID.quality);
    }

    public int GetWingAddPower()
    {
        ResWingItem data = GetWingItemInfo(m_curWearWingID.level, m_curWearWingID.quality);
        // Combat value counts only from the wing unlock level on.
        if (data != null && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            return data.score;
        }
        return 0;
    }

    public ResWingItem GetWingItemByIDAndAdv(int level, int adv)
    {
        ResWingItem wingItem = null;
        wingItem = GetWingItemInfo(level, adv);
        if (wingItem == null)
        {
            return GetWingItemInfo(level, 0);
        }
        return wingItem;
    }

    public ResWingItem GetNextWingItem()
    {
        ResWingItem wingItem = null;
        //currently has wingid ,get it by level and nextadv
        wingItem = GetWingItemInfo(m_curWearWingID.level, m_curWingOrder + 1);
        if (wingItem == null)
        {
            //get the next level 
            wingItem = GetWingItemInfo(m_curWearWingID.level + 1, m_curWingOrder);
            if (wingItem == null)
            {
                wingItem = GetWingItemInfo(m_curWearWingID.level + 1, 0);
            }
        }
        return wingItem;
    }

    public ResWingItem GetNextWingItemByID(int level, int order)
    {
        ResWingItem wingItem = null;
        //currently has wingid ,get it by level and nextadv
        wingItem = GetWingItemInfo(level, order + 1);
        if (wingItem == null)
        {
            //get the next level 
            wingItem = GetWingItemInfo(level + 1, order);
            if (wingItem == null)
            {
                wingItem = GetWingItemInfo(level + 1, 0);
            }
        }
        return wingItem;
    }

    public float GetWingScaleForSex(int wingLevel, int quality, int profession)
    {
        float scale = 1f;
        ResWingItem wingItem;
        // A level of 0 or below, no row, a missing scale list or a profession outside 1 to 4
        // leaves the scale at 1. Otherwise PlayerScale holds per-mille values per profession; for
        // example, 1200 gives 1.2.
        if (wingLevel > 0)
        {
            wingItem = GetWingItemInfo(wingLevel, quality);
            if (wingItem == null)
            {
                wingItem = GetWingItemInfo(wingLevel, 0);
            }
            if ((wingItem != null) && (wingItem.PlayerScale != null) && (profession >= 1) && (profession <= 4) && (wingItem.PlayerScale.Count >= profession))
            {
                scale = wingItem.PlayerScale[profession - 1] / 1000f;
            }
        }

        return scale;
    }

    public float GetOwnWingScaleForSex()
    {

        return GetWingScaleForSex(m_curWearWingID.level,
            m_curWearWingID.quality,
            CAccMgr.Instance.Profession);
    }

    public float GetUseWingScaleForSex()
    {

        return GetWingScaleForSex(m_curUseWingID.level,
           m_curUseWingID.quality,
           CAccMgr.Instance.Profession);
    }

    /// <summary>
    /// Returns zero for level 0 or below or when no row exists; otherwise femalePos is scaled by
    /// Constants.VALUE_RATIO, falling back to quality 0.
    /// </summary>
    public Vector3 GetWingPosForSex(int wingLevel, int quality)
    {
        if (wingLevel <= 0)
            return Vector3.zero;
        Vector3 pos = Vector3.zero;
        ResWingItem wingItem = GetWingItemInfo(wingLevel, quality);

        if (wingItem == null)
        {
            wingItem = GetWingItemInfo(wingLevel, 0);
        }
        if (wingItem != null)
        {
            pos.x = wingItem.femalePos.X * Constants.VALUE_RATIO;
            pos.y = wingItem.femalePos.Y * Constants.VALUE_RATIO;
            pos.z = wingItem.femalePos.Z * Constants.VALUE_RATIO;
        }
        return pos;
    }

    public Vector3 GetOwnWingPosForSex()
    {
        return GetWingPosForSex(m_curUseWingID.level, m_curUseWingID.quality);
    }

    public string GetOwnUsingWingModelName()
    {
        ResWingItem wingItem = GetWingItemInfo(m_curUseWingID.level, m_curUseWingID.quality);
        // Empty string when the use wing has no row or the player is below the wing unlock level.
        if (wingItem != null && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            return wingItem.wingmodel;
        }
        return "";
    }

    public float GetOwnUseWingScaleForSex()
    {
        return GetWingScaleForSex(m_curUseWingID.level,
            m_curUseWingID.quality,
            CAccMgr.Instance.Profession);
    }

    public string GetOwnUseWingModelName()
    {
        ResWingItem wingItem = GetWingItemInfo(m_curUseWingID.level, m_curUseWingID.quality);
        if (wingItem != null && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            return wingItem.wingmodel;
        }
        return "";
    }

    /// <summary>
    /// Falls back to quality 0 and then to an empty string, with no unlock check.
    /// </summary>
    public string GetWingModel(int lev, int adv)
    {
        ResWingItem wingItem = GetWingItemInfo(lev, adv);
        if (wingItem != null)
            return wingItem.wingmodel;
        wingItem = GetWingItemInfo(lev, 0);
        if (wingItem != null)
            return wingItem.wingmodel;
        return "";
    }

    public bool CheckWingCanAdvOrLvUp()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
            return false;
        if (m_curWearWingID == null)
            return false;
        // Nothing is left to raise once both level and order are at the table maxima.
        if (m_curWearWingID != null && m_curWearWingID.level >= m_wingdMaxLevel && m_curWingOrder >= m_wingMaxOrder)
        {
            return false;
        }
        ResWingItem item = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        if (item == null)
            return false;
        // A cost item that is not in the bag counts as not enough.
        BagItem costItem = PackSys.CreateInstance().GetItemByID(item.costid);
        if (costItem == null || costItem.num < item.neednum)
            return false;
        return true;
    }
    #endregion

    #region 发服务器
    /// <summary>
    /// Applies the flag locally before the reply and raises the change events only when it actually
    /// changes. The first callback keeps the requested value; the second restores the value held
    /// before the call and re-raises the events if it differs.
    /// </summary>
    public void SendWingHideReq(bool wingHide)
    {
        CSPackageBody body = new CSPackageBody();
        body.avatarWingHideReq = new CSAvatarWingHideReq();
        body.avatarWingHideReq.hide = wingHide;
        bool lastWingHide = _m_wingHide;
        //各种进入界面和发包回包情况 由于界面传过来的参数和状态值相同，导致cachefailCallback时不发事件 导致相应界面状态不对。。

        if (_m_wingHide != wingHide)
        {
            _m_wingHide = wingHide;
            EventSys.Instance.AddEventNow(EEventType.WING_HIHDESTATUS_CHANGE, _m_wingHide);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 1);
        }

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_AVATAR_WING_HIDE, body, (msg) =>
       {
           _m_wingHide = wingHide;
       }, false, (msg) =>
       {
           if (_m_wingHide != lastWingHide)
           {
               _m_wingHide = lastWingHide;
               EventSys.Instance.AddEventNow(EEventType.WING_HIHDESTATUS_CHANGE, _m_wingHide);
               EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 1);
           }
       }, true, false, null, true, false, null);
    }

    /// <summary>
    /// Updates the displayed wing before sending. The owned level copies the owned quality, and any
    /// other level gets quality level / 10, so 42 gives quality 4.
    /// </summary>
    public void SendUseWingReq(int wingID_level)
    {
        CSPackageBody req = new CSPackageBody();
        req.avatarWingUseReq = new CSAvatarWingUseReq();
        req.avatarWingUseReq.use = wingID_level;
        if (wingID_level == m_curWearWingID.level)
        {
            m_curUseWingID.level = m_curWearWingID.level;
            m_curUseWingID.quality = m_curWearWingID.quality;
        }
        else
        {
            m_curUseWingID.level = wingID_level;
            m_curUseWingID.quality = wingID_level / 10;
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 1);

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_AVATAR_WING_USE, req, (msg) =>
       {
       }, null, true, false, null, true);
    }
    #endregion

    /// <summary>
    /// Per-item state. m_isLock, m_isOwn and m_isWear hold 0 or 1, m_loseTimer is -1 until a timer
    /// is armed, and m_limitTime -1 is read by updateClothesStatus as no expiry.
    /// </summary>
    public class CClothesItem
    {
        public int m_chothesId;
        public int m_isLock;
        public int m_isWear;
        public int m_isOwn;
        public int m_totalTime;
        public int m_loseTimer;
        public bool m_hasActivated;
        public long m_limitTime = -1;

        public CClothesItem(int id, int isLock)
        {
            m_chothesId = id;
            m_isLock = isLock;
            m_isWear = 0;
            m_isOwn = 0;
            m_totalTime = 0;
            m_loseTimer = -1;
            m_hasActivated = false;
        }
    }
}
