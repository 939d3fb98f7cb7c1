/*
 * Keeps the client's copy of the player's equipment in m_equipDatas, a map from slot number to
 * list. Slot 0 (Unequiped) holds every bag item; slots 1 to SecondaryWeapon each hold one worn
 * item at index 0. Each Req method builds a CSPackageBody and sends it through CNetSys, and its On
 * counterpart applies the server's reply to the map, sets m_dataUpdate so red points are
 * recomputed, and raises EventSys events. Reminder queues of better gear and new bag items feed
 * coroutines that wait for blocking windows to close before opening the new-weapon window, one at
 * a time. Static helpers derive exp, money, sell prices, suit buffs and compose availability from
 * resource tables. Init must run before anything else, and OnReqEquipData must fill m_equipDatas
 * before the many methods that index it directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using tortador;
using zenrelin;

public class EquipSys : ISystem {
    /// <summary>
    /// Exposes the same value as WeaponBagItem.EQUIP, so bag item kinds can be compared through
    /// this class.
    /// </summary>
    public const int EQUIP_TYPE = WeaponBagItem.EQUIP;

    /// <summary>Weapon set of the equip buttons; GetCurMainWeaponSet answers 0 when none is worn.</summary>
    public class EnmueEquipBtnType
    {
        public const int EEBT_None = 0;
    }

    /// <summary>Open states of the equip tips window.</summary>
    public enum EquipTipsState
    {
        SetSuitTips = 2,
    }

    #region public
    /// <summary>
    /// Set in Init. Static and instance helpers such as GetSelfEquipSuitBuffItem, GetEquipedEquip
    /// calls through Instance and InitMountEquipCompse read it, so they depend on Init having run.
    /// </summary>
    public static EquipSys Instance;

    /// <summary>
    /// Promotion level and rate given to the placeholder entries that OnReqEquipData creates for
    /// worn slots the server did not report.
    /// </summary>
    public const int PROMONTION_INIT_LEVEL = 1;
    public const int PROMONTION_INIT_RATES = 200;
    public const int PROMONTION_MAX_LEVEL = 6;
    /// <summary>
    /// Used by CheckCheckCanUpLevelInConfig when realCanUp is false: equipment of table quality 7
    /// or higher passes.
    /// </summary>
    public const int PROMONTION_MIN_QUALITY = 7;
    /// <summary>
    /// In IsCanInherit, when both the worn and the new item have quality at or above this value,
    /// inheritance is allowed even if the worn item has the higher quality.
    /// </summary>
    public const int INHERIT_EXC_MIN_QUALITY = 5;
    /// <summary>
    /// Default of 3 is replaced in Init by the EC_EquipUpgradeRed constant from the constants
    /// table.
    /// </summary>
    public int RedRefineStart = 3;
    #endregion

    #region Common    
    /// <summary>
    /// Key 0 holds the bag list, which can grow to many entries; keys 1 to SecondaryWeapon hold
    /// worn slots that use only index 0. Created in OnReqEquipData. Many methods index it with [0]
    /// or [pos] without a null or key check, so they need a loaded snapshot.
    /// </summary>
    private TortaDorDictionary<int, TortaDorList<EquipData>> m_equipDatas;
    /// <summary>
    /// Unlocked weapon set types, filled from the server's active_weapon list and extended by
    /// OnReqOpenWeapon. It stays null until the first equip data reply, and CheckHasUnlockWeapon
    /// treats null as nothing unlocked.
    /// </summary>
    private List<int> m_activedWeapons;
    /// <summary>
    /// Keyed by the int value of WeaponSwapType, true when main and secondary are swapped for that
    /// mode. A missing key reads as false in GetSwapedWeapon.
    /// </summary>
    private Dictionary<int, bool> m_swapedWeapons;
    /// <summary>
    /// Dirty flag for CheckRedPoint. Every handler that changes equipment data sets it, and
    /// CheckRedPoint clears it when it recomputes.
    /// </summary>
    public bool m_dataUpdate = true;
    /// <summary>
    /// Set by OnNetError when it starts a resync and cleared when the equip data reply arrives, so
    /// repeated COMMON_ERROR replies during that time start only one ReqEquipData.
    /// </summary>
    private bool m_netError;
    /// <summary>
    /// FIFO queue of equipment to prompt about. Index 0 is the head that CheckHasBetterEquip
    /// inspects and RemoveNeedRemindEquip drops.
    /// </summary>
    private List<EquipData> m_remindEquipDatas;
    /// <summary>
    /// FIFO queue of bag items to prompt about, kept free of duplicate ids by AddNeedRemindItem.
    /// </summary>
    private List<BagItem> m_remindBagItemDatas;
    /// <summary>
    /// True while a ShowNewWeaponGetUIWindow coroutine is waiting for blocking windows. Both
    /// overloads share it, so a second coroutine started meanwhile exits at once without touching
    /// the queues.
    /// </summary>
    private bool m_hasNewWeaponWindowWait;
    public static int m_clickedComposeBtnGroup;
    /// <summary>
    /// Reset to 0 in both Init and Reset.
    /// </summary>
    public static int m_clickedUpgrade = 0;

    private int _m_strength_quality;
    /// <summary>
    /// Assigning through the property also sends the new value to the server. OnReqEquipData writes
    /// the backing field directly, so loading the server's value does not send a request back.
    /// </summary>
    public int m_strength_quality
    {
        get { return _m_strength_quality; }
        set { _m_strength_quality = value; SetStrengthQuality(); }
    }

    private int _m_sell_quality;
    /// <summary>
    /// Same protocol as m_strength_quality: the setter sends SetSellQuality, and loading from the
    /// server writes the backing field.
    /// </summary>
    public int m_sell_quality
    {
        get { return _m_sell_quality; }
        set { _m_sell_quality = value; SetSellQuality(); }
    }
    #endregion

    #region red point
    /// <summary>
    /// Cached answer of CheckRedPoint, returned as is while neither m_dataUpdate nor m_levelUpdate
    /// is set.
    /// </summary>
    private bool m_hasRedPoint = false;
    /// <summary>
    /// Public flag that others can set to ask CheckRedPoint for a fresh check.
    /// </summary>
    public bool m_levelUpdate = false;
    #endregion

    /// <summary>
    /// Predicate over item types that GetBagItems uses to choose bag entries. CheckTypeIsDebrisItem
    /// is the one passed in this class.
    /// </summary>
    public delegate bool CheckBagItemType(ITEM_TYPE type);

    /// <summary>
    /// Returns the live dictionary, so anything a caller changes changes this system's state.
    /// </summary>
    public TortaDorDictionary<int, TortaDorList<EquipData>> GetEquipDatas()
    {
        return m_equipDatas;
    }
    /// <summary>
    /// Handlers for the new-equipment push and the equipment-info push, two state events, the
    /// compose menus and the mount compose lists are set up here.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        base.Init();

        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, OnGetNewEquip);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_EQUIP_INFO_PUSH, OnPushEquipInfo);
        // OnChangeState runs reminders on entering the main city or the country border. The
        // GameStateEnter handler undoes an in-battle weapon swap.
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, OnChangeState);
        EventSys.Instance.AddHander(EEventType.GameStateEnter, delegate (EEventType eventID, object p1, object p2) {
            CheckSwitchWeaponInBattle();
        });

        m_clickedUpgrade = 0;

        // InitCompse must run before InitMountEquipCompse, because InitEquipMakeMenus inside it
        // fills MountEquipMenus, which the mount method reads.
        InitCompse();

        InitMountEquipCompse();
        m_isControlUpdate = true;

        RedRefineStart = (int)ConstantsData.GetValue((int)EnumConstants.EC_EquipUpgradeRed);
    }

    /// <summary>
    /// 国战中
    /// </summary>
    /// <returns></returns>
    private bool IsCountryState()
    {
        // False when RealTimePVPSys has no instance, so this can be called before that system
        // exists.
        return null != RealTimePVPSys.Instance && RealTimePVPSys.Instance.CheckIsCountryBorder();
    }

    /// <summary>
    /// param1 carries the new state. On the main city state or the country border, an equipment
    /// reminder is tried first, and the item reminder only runs when none was shown, so one state
    /// change opens at most one of the two. The in-battle weapon swap is then undone.
    /// </summary>
    private void OnChangeState(EEventType eventId, object param1, object param2)
    {
        JalvoLiaStateType state = (JalvoLiaStateType)param1;
        if (state == JalvoLiaStateType.MainCityState || IsCountryState())
        {

            if (!CheckHasBetterEquip())
            {
                CheckHasCanUseItem();
            }
            CheckSwitchWeaponInBattle();
        }
    }

    /// <summary>
    /// When the InBattle swap flag is set, SwitchWeaponInBattle(false) flips it back and swaps the
    /// two weapon slots again, without raising WeaponChange.
    /// </summary>
    private void CheckSwitchWeaponInBattle()
    {
        if (GetSwapedWeapon(WeaponSwapType.InBattle))
            SwitchWeaponInBattle(false);
    }

    public bool IsEligible()
    {
        return true;
    }

    /// <summary>
    /// Clears per-account state but keeps the m_equipDatas dictionary and its slot lists, along
    /// with the compose menus built in Init.
    /// </summary>
    public override void Reset()
    {
        ResetEquipDatas();

        if (m_activedWeapons != null)
            m_activedWeapons.Clear();

        // Clearing this makes every swap mode read as not swapped.
        if (m_swapedWeapons != null)
            m_swapedWeapons.Clear();

        if (m_remindEquipDatas != null)
            m_remindEquipDatas.Clear();
        if (m_remindBagItemDatas != null)
            m_remindBagItemDatas.Clear();

        m_hasNewWeaponWindowWait = false;

        m_clickedUpgrade = 0;

        m_dataUpdate = false;

        m_levelUpdate = false;
        m_hasRedPoint = false;
        m_hasComposeRedPoint = false;
        m_composeDataUpdate = false;
        m_composeLevelUpdate = false;
    }

    /// <summary>
    /// The bag list is emptied, but worn slot entries are reset in place rather than removed. Each
    /// slot list therefore keeps its one entry, so GetMainWeapon and the other [0] lookups still
    /// find an object. For key 0 the inner loop runs zero times after Clear.
    /// </summary>
    private void ResetEquipDatas()
    {
        if (m_equipDatas != null)
        {
            for (int i = 0; i < m_equipDatas.Count; ++i)
            {
                int pos = m_equipDatas.GetKey(i);
                TortaDorList<EquipData> list = m_equipDatas[pos];
                if (pos == 0)
                {
                    list.Clear();
                }
                for (int j = 0; j < list.Count; ++j)
                {
                    list[j].Reset();
                }
            }
        }
    }

    #region 网络信息
    /// <summary>
    /// Each pushed item becomes a new EquipData. A clone goes into the bag and the object itself is
    /// offered to the reminder queue.
    /// </summary>
    public void OnGetNewEquip(SCPackage msg)
    {
        m_dataUpdate = true;
        for (int i = 0; i < msg.body.equipGetPush.items.Count; ++i)
        {
            EquipItem ei = msg.body.equipGetPush.items[i];
            EquipData ed = new EquipData(ei.equip_id, ei.case_id, ei.refine);
            AddUnEquipedEquip(ed);
            AddNeedRemindEquip(ed);
        }
        // During combat, outside the country border, the queued entries wait until OnChangeState
        // reaches the main city or the border state.
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState || RealTimePVPSys.Instance.CheckIsCountryBorder()) // 修改为战斗结束检测
        {
            CheckHasBetterEquip();
        }

        // Asks the main UI to refresh its red points.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint, null);
    }

    /// <summary>
    /// Sets the dirty flag even when the list is null. Items are queued one by one, and the prompt
    /// check follows the same combat rule as OnGetNewEquip.
    /// </summary>
    public void OnGetNewItem(List<BagItem> bis)
    {
        m_dataUpdate = true;
        if (bis == null)
        {
            return;
        }
        for (int i = 0; i < bis.Count; ++i)
        {
            BagItem bi = bis[i];
            if (bi == null)
            {
                return;
            }
            AddNeedRemindItem(bi);
        }
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState || IsCountryState()) // 修改为战斗结束检测
        {
            CheckHasCanUseItem();
        }
    }

    /// <summary>
    /// Duplicates are found by table ID, not case id, so two copies of the same equipment queue
    /// only once. An item is added only if no bag item of the same type and set has a higher table
    /// score and it beats the worn gear in CheckIsBetter.
    /// </summary>
    private void AddNeedRemindEquip(EquipData ed)
    {
        if (m_remindEquipDatas == null)
            m_remindEquipDatas = new List<EquipData>();

        for (int i = 0; i < m_remindEquipDatas.Count; ++i)
        {
            if (ed.m_tableData.ID == m_remindEquipDatas[i].m_tableData.ID)
            {
                return;
            }
        }
        if (CheckIsBestInBag(ed) && CheckIsBetter(ed))
            m_remindEquipDatas.Add(ed);
    }

    /// <summary>
    /// Drops the queue head; does nothing on an empty or missing queue.
    /// </summary>
    private void RemoveNeedRemindEquip()
    {
        if (m_remindEquipDatas == null || m_remindEquipDatas.Count <= 0)
            return;

        m_remindEquipDatas.RemoveAt(0);
    }

    /// <summary>
    /// Used when the player's level is below a reminder threshold, so nothing queued earlier pops
    /// up later.
    /// </summary>
    public void ClearNeedRemindItem()
    {
        if (m_remindEquipDatas != null)
            m_remindEquipDatas.Clear();
        if (m_remindBagItemDatas != null)
            m_remindBagItemDatas.Clear();
    }

    /// <summary>
    /// Skips the item the new-weapon window is already showing and any id already queued, so each
    /// id waits in the queue at most once.
    /// </summary>
    public void AddNeedRemindItem(BagItem bi)
    {
        if (m_remindBagItemDatas == null)
            m_remindBagItemDatas = new List<BagItem>();

        BagItem itemSelect = NewWeaponGetUIWindow.GetBagItem();
        if (itemSelect != null)
        {
            if (bi.id == itemSelect.id)
            {
                return;
            }
        }

        for (int i = 0; i < m_remindBagItemDatas.Count; ++i)
        {
            if (bi.id == m_remindBagItemDatas[i].id)
            {
                return;
            }
        }

        m_remindBagItemDatas.Add(bi);
    }

    /// <summary>
    /// Removes only the first entry with this id.
    /// </summary>
    public void DelNeedRemindItem(int id)
    {
        if (m_remindBagItemDatas == null)
            return;

        for (int i = 0; i < m_remindBagItemDatas.Count; ++i)
        {
            if (id == m_remindBagItemDatas[i].id)
            {
                m_remindBagItemDatas.RemoveAt(i);
                return;
            }
        }
    }

    private void RemoveNeedRemindItem()
    {
        if (m_remindBagItemDatas == null || m_remindBagItemDatas.Count <= 0)
            return;

        m_remindBagItemDatas.RemoveAt(0);
    }

    /// <summary>
    /// Requests the full equipment snapshot. On success it clears the resync guard, applies the
    /// reply through OnReqEquipData, then calls onSend. Errors go to OnNetError.
    /// </summary>
    public void ReqEquipData(NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_DATA, body, delegate(SCPackage msg)
        {
            m_netError = false;
            OnReqEquipData(msg);
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }

    /// <summary>
    /// Rebuilds local state from a full snapshot. The order is: quality settings, reset, worn
    /// items, origin equipment, bag items, then placeholders so that every slot key from 0 to
    /// SecondaryWeapon exists, then unlocked weapons and swap flags. Returns without change when
    /// any part of the reply is null.
    /// </summary>
    public void OnReqEquipData(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.equipInfoRsp == null)
            return;

        // Writes the backing fields so the property setters do not send the values back to the
        // server.
        _m_strength_quality = msg.body.equipInfoRsp.strength_quality;
        _m_sell_quality = msg.body.equipInfoRsp.sell_quality;

        if (m_equipDatas == null)
        {
            m_equipDatas = new TortaDorDictionary<int, TortaDorList<EquipData>>();
        }
        ResetEquipDatas();
        TortaDorList<EquipData> ezList;

        for (int i = 0; i < msg.body.equipInfoRsp.equips.Count; ++i)
        {
            AddEquipedEquip(msg.body.equipInfoRsp.equips[i]);
        }
        for (int i = 0; i < msg.body.equipInfoRsp.o_equips.Count; ++i)
        {
            AddOEquip(msg.body.equipInfoRsp.o_equips[i]);
        }
        for (int i = 0; i < msg.body.equipInfoRsp.unequips.Count; ++i)
        {
            AddUnEquipedEquip(msg.body.equipInfoRsp.unequips[i]);
        }
        // Slot 0 must exist even with an empty bag, because DelUnEquipedEquip,
        // GetUnEquipedEquipNum and others index [0] directly.
        if (!m_equipDatas.TryGetValue(0, out ezList))
        {
            ezList = new TortaDorList<EquipData>(OnEquipData_Add, OnEquipData_Remove);
            m_equipDatas.Add(0, ezList);
        }

        // Each empty worn slot gets an entry with equip_id 0. CheckEquipAvailable treats it as
        // empty, while [0] lookups on the slot still succeed.
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            if (!m_equipDatas.ContainsKey(i))
                AddEquipedEquip(0, i, 0, 0, PROMONTION_INIT_LEVEL, PROMONTION_INIT_RATES, 0);
        }

        if (m_activedWeapons == null)
        {
            m_activedWeapons = new List<int>();
        }
        m_activedWeapons.Clear();
        for (int i = 0; i < msg.body.equipInfoRsp.active_weapon.Count; ++i)
        {
            m_activedWeapons.Add(msg.body.equipInfoRsp.active_weapon[i]);
        }
        // The in-battle swap is client-only and starts unswapped after every reload; PVP and
        // Snatch come from the server's swaps list.
        SetSwapedWeapon(WeaponSwapType.InBattle, false);
        SetSwapedWeapon(WeaponSwapType.PVP, msg.body.equipInfoRsp.swaps.Contains((int)WeaponSwapType.PVP));
        SetSwapedWeapon(WeaponSwapType.Snatch, msg.body.equipInfoRsp.swaps.Contains((int)WeaponSwapType.Snatch));
        m_dataUpdate = true;
    }

    /// <summary>
    /// Handed to each slot list as its add callback; it raises AddEquipData carrying the item.
    /// </summary>
    private void OnEquipData_Add(EquipData value)
    {
        EventSys.Instance.AddEvent(EEventType.AddEquipData, value);
    }

    /// <summary>
    /// Remove counterpart of OnEquipData_Add; it raises RemoveEquipData carrying the item.
    /// </summary>
    private void OnEquipData_Remove(EquipData value)
    {
        EventSys.Instance.AddEvent(EEventType.RemoveEquipData, value);
    }

    /// <summary>
    /// Only adds the pushed bag items. Unlike OnGetNewEquip it queues no reminders and does not
    /// check for entries already in the bag.
    /// </summary>
    public void OnPushEquipInfo(SCPackage msg)
    {
        m_dataUpdate = true;
        for (int i = 0; i < msg.body.equipInfoPush.unequips.Count; ++i)
        {
            AddUnEquipedEquip(msg.body.equipInfoPush.unequips[i]);
        }
    }

    /// <summary>
    /// Only COMMON_ERROR starts a full resync, and only while none is pending. When the resync
    /// reply arrives, ReConnect_Equip is raised so open views can rebuild. Other error codes are
    /// ignored here.
    /// </summary>
    private void OnNetError(SCPackage msg)
    {
        if (msg.head.errno == CS_ERRNO.COMMON_ERROR && !m_netError)
        {
            m_netError = true;
            ReqEquipData(delegate (SCPackage msg1)
            {
                EventSys.Instance.AddEvent(EEventType.ReConnect_Equip);
            });
        }
    }

    /// <summary>
    /// Sends the current strength quality setting; the reply is ignored because the local value is
    /// already set.
    /// </summary>
    public void SetStrengthQuality()
    {
        CSPackageBody body = new CSPackageBody();
        body.equipSetQualityReq = new CSEquipSetQualityReq();
        body.equipSetQualityReq.quality = m_strength_quality;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_STRENGTH_QUALITY, body, delegate (SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Sends the current sell quality setting; the reply is ignored as in SetStrengthQuality.
    /// </summary>
    public void SetSellQuality()
    {
        CSPackageBody body = new CSPackageBody();
        body.equipSetQualityReq = new CSEquipSetQualityReq();
        body.equipSetQualityReq.quality = m_sell_quality;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_SELL_QUALITY, body, delegate (SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Creates the map on first use, then inserts or overwrites the flag for this mode.
    /// </summary>
    private void SetSwapedWeapon(WeaponSwapType type, bool value)
    {
        if (m_swapedWeapons == null)
        {
            m_swapedWeapons = new Dictionary<int, bool>();
        }
        int itype = (int)type;
        if (m_swapedWeapons.ContainsKey(itype))
        {
            m_swapedWeapons[itype] = value;
        }
        else
        {
            m_swapedWeapons.Add(itype, value);
        }
    }

    /// <summary>
    /// Defaults to false when the map or the key is missing.
    /// </summary>
    public bool GetSwapedWeapon(WeaponSwapType type)
    {
        if (m_swapedWeapons == null)
        {
            return false;
        }
        bool value;
        if (m_swapedWeapons.TryGetValue((int)type, out value))
        {
            return value;
        }
        return false;
    }

    /// <summary>
    /// 强化
    /// </summary>
    public void ReqStrengthEquip(EquipData equip, List<EquipData> matEquips, List<BagItem> matItems, NetMsgCallBack onSend = null)
    {
        // Materials with case_id -1 are origin copies made by AddOEquip and go out as item counts
        // grouped by id; the others go out as equipment ids. For example, three origin copies of
        // id 5001 become one BagItem {id 5001, num 3}. Extra matItems are appended after that.
        CSPackageBody body = new CSPackageBody();
        body.equipStrengthReq = new CSEquipStrengthReq();
        body.equipStrengthReq.equip_id = equip.m_equipID.equip_id;
        body.equipStrengthReq.case_id = equip.m_equipID.case_id;
        for (int i = 0; i < matEquips.Count; ++i)
        {
            EquipData ed = matEquips[i];
            if (ed.m_equipID.case_id == -1)
            {
                bool isFound = false;
                for (int j = 0; j < body.equipStrengthReq.items.Count; ++j)
                {
                    BagItem bi = body.equipStrengthReq.items[j];
                    if (bi.id == ed.m_equipID.equip_id)
                    {
                        bi.num++;
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    BagItem bi = new BagItem();
                    bi.id = ed.m_equipID.equip_id;
                    bi.num = 1;
                    body.equipStrengthReq.items.Add(bi);
                }
            }
            else
            {
                body.equipStrengthReq.equips.Add(ed.m_equipID);
            }
        }
        for (int i = 0; i < matItems.Count; ++i)
        {
            body.equipStrengthReq.items.Add(matItems[i]);
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_STRENGTH, body, delegate(SCPackage msg)
        {
            OnReqStrengthEquip(equip, matEquips, matItems, msg);
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }

    /// <summary>
    /// Takes the level, exp and case id from the server reply, then removes each material equipment
    /// from the bag by id, case and identifier. Bag item counts for matItems are not changed here.
    /// </summary>
    public void OnReqStrengthEquip(EquipData equip, List<EquipData> matEquips, List<BagItem> matItems, SCPackage msg)
    {
        m_dataUpdate = true;
        equip.SetStrengthLv(msg.body.equipStrengthRsp.level);
        equip.m_exp = msg.body.equipStrengthRsp.exp;
        equip.m_equipID.case_id = msg.body.equipStrengthRsp.case_id;

        for (int i = 0; i < matEquips.Count; ++i)
        {
            DelUnEquipedEquip(matEquips[i].m_equipID, matEquips[i].m_identifier);
        }

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
    }

    /// <summary>
    /// 升阶
    /// </summary>
    public void ReqAwakeEquip(EquipData equip, NetMsgCallBack onSend = null, NetMsgCallBack onFailed = null)
    {
        // The failure path forwards to OnNetError, so a COMMON_ERROR here also starts a resync.
        CSPackageBody body = new CSPackageBody();
        body.equipAwakeReq = new CSEquipAwakeReq();
        body.equipAwakeReq.id = equip.m_equipID;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_AWAKE, body, delegate(SCPackage msg)
        {
            OnReqAwakeEquip(equip, msg);
            if (onSend != null)
                onSend(msg);
        }, true, delegate (SCPackage msg)
        {
            OnNetError(msg);
        });
    }

    /// <summary>
    /// The table's getequip is the id the item becomes. The item is changed in place to that id
    /// with the server's new case id, and consumed equipment is removed from the bag by id and
    /// case, first match. Refine attributes are replaced only when the server sends some and the
    /// item already had some.
    /// </summary>
    public void OnReqAwakeEquip(EquipData equip, SCPackage msg)
    {
        if (equip.m_tableData == null)
            return;
        m_dataUpdate = true;
        if (msg.body.equipAwakeRsp.refine != null && msg.body.equipAwakeRsp.refine.Count > 0 && equip.m_attrAdv != null && equip.m_attrAdv.Count > 0)
        {
            equip.m_attrAdv = msg.body.equipAwakeRsp.refine;
        }

        equip.SetEquipID(equip.m_tableData.getequip);
        equip.m_equipID.case_id = msg.body.equipAwakeRsp.case_id;
        for (int i = 0; i < msg.body.equipAwakeRsp.del_equips.Count; ++i)
        {
            DelUnEquipedEquip(msg.body.equipAwakeRsp.del_equips[i]);
        }
      
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
    }

    /// <summary>
    /// justeQuipUp goes both to the server and to OnReqWearEquip, where it picks how stats move
    /// between the old and new item. After the local update, the suit check runs on a 0.5 second
    /// timer. At the country border, worn weapons are preloaded with the current clothes.
    /// </summary>
    public void ReqWearEquip(EquipData equip, EquipPos pos, NetMsgCallBack onSend = null, int justeQuipUp = 0)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipEquipsReq = new CSEquipEquipsReq();
        body.equipEquipsReq.id = equip.m_equipID;
        body.equipEquipsReq.pos = (int)pos;
        body.equipEquipsReq.justequipUp = justeQuipUp;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_CLOTH, body, delegate(SCPackage msg)
        {
            OnReqWearEquip(equip, pos, msg, justeQuipUp);
            if (onSend != null)
                onSend(msg);
            TimerSys.Instance.AddTimerEventByLeftTime(delegate () {
                EquipSys.Instance.CheckNeedShowSuitActive();
            }, 0.5f);

            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                if (pos == EquipPos.MainWeapon || pos == EquipPos.SecondaryWeapon)
                {
                    CPreloadSys.Instance.PreloadCountryBorderWeaopon(equip.m_tableData.ID, CClothesSys.Instance.getCurClothesId());
                }
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// The worn item is copied to oldCloneEquip before it changes, so the new item can still read
    /// its original stats. With justeQuipUp 1 the two items trade stats so that the worn one keeps
    /// the higher strength, promotion and two-digit equip_id suffix. Example: new 130302 replacing
    /// old 120305 leaves 120302 in the bag and wears 130305, and m_awake moves with the suffix.
    /// Otherwise the server's inheritance result is applied.
    /// </summary>
    public void OnReqWearEquip(EquipData equip, EquipPos pos, SCPackage msg, int justeQuipUp)
    {
        m_dataUpdate = true;
        CFuWenSys.Instance.DataUpdate = true;
        EquipData oldEquip = GetEquipedEquip((int)pos);
        EquipData oldCloneEquip = new EquipData(oldEquip);
        if (CheckEquipAvailable(oldEquip))
        {
            oldEquip.m_equipID.case_id = msg.body.equipCaseIdRsp.case_id;
            if (justeQuipUp == 1)
            {
                if (equip.m_strengthLv < oldEquip.m_strengthLv)
                {
                    oldEquip.m_strengthLv = equip.m_strengthLv;
                    oldEquip.m_exp = equip.m_exp;
                }
                if (equip.m_promotionLv < oldEquip.m_promotionLv)
                {
                    oldEquip.m_promotionLv = equip.m_promotionLv;
                    oldEquip.m_promotionRate = equip.m_promotionRate;
                }
                // The last two decimal digits of equip_id are compared and moved together with
                // m_awake; the rest of the id stays with its item.
                if (equip.m_equipID.equip_id % 100 < oldEquip.m_equipID.equip_id % 100)
                {
                    oldEquip.m_awake = equip.m_awake;
                    oldEquip.SetEquipID((oldEquip.m_equipID.equip_id - (oldEquip.m_equipID.equip_id % 100)) + (equip.m_equipID.equip_id % 100));
                }
            }
            else
            {
                RefreshInheritOldEquipData(oldEquip, msg.body.equipCaseIdRsp.baccept != 0);

            }
            // AddUnEquipedEquip stores a clone, so it must run before DelEquipedEquip resets the
            // slot object in place. In the other order the bag copy would already be reset.
            AddUnEquipedEquip(oldEquip);
            DelEquipedEquip(oldEquip.m_pos);
        }
        // Removes the bag copy matching the new item's id, case and identifier. The equip object
        // itself is then cloned into the slot with case_id 0.
        DelUnEquipedEquip(equip);
        if (justeQuipUp == 1)
        {
            if (msg.body.equipCaseIdRsp.refine != null && msg.body.equipCaseIdRsp.refine.Count > 0)
            {
                equip.m_attrAdv = msg.body.equipCaseIdRsp.refine;
            }
            if (oldCloneEquip.m_strengthLv > equip.m_strengthLv)
            {
                equip.m_strengthLv = oldCloneEquip.m_strengthLv;
                equip.m_exp = oldCloneEquip.m_exp;
            }
            if (oldCloneEquip.m_promotionLv > equip.m_promotionLv)
            {
                equip.m_promotionLv = oldCloneEquip.m_promotionLv;
                equip.m_promotionRate = oldCloneEquip.m_promotionRate;
            }
            if (oldCloneEquip.m_equipID.equip_id % 100 > equip.m_equipID.equip_id % 100)
            {
                equip.m_awake = oldCloneEquip.m_awake;
                equip.SetEquipID(equip.m_equipID.equip_id - (equip.m_equipID.equip_id % 100) + (oldCloneEquip.m_equipID.equip_id % 100));
            }
        }
        else
        {
            RefreshInheritEquipData(equip, msg);
        }       
        AddEquipedEquip(equip, pos);
    }

    /// <summary>
    /// When the server accepted inheritance (baccept nonzero), the item going back to the bag loses
    /// its strength level and exp.
    /// </summary>
    private void RefreshInheritOldEquipData(EquipData equip, bool isInherit)
    {
        if (equip == null || !isInherit) return;
        equip.m_exp = 0;
        equip.SetStrengthLv(0);
    }
  
    /// <summary>
    /// Applies the server's exp and level only when the reply names the same equip_id, so a reply
    /// about another item changes nothing.
    /// </summary>
    private void RefreshInheritEquipData(EquipData equip, SCPackage msg)
    {
        if (!CheckEquipAvailable(equip)) return;
        if (msg == null || msg.body == null || msg.body.equipCaseIdRsp == null) return;
        if (equip.m_equipID.equip_id != msg.body.equipCaseIdRsp.equip_id)
            return;
        equip.m_exp = msg.body.equipCaseIdRsp.exp;
        equip.SetStrengthLv(msg.body.equipCaseIdRsp.level);
    }

    /// <summary>
    /// 装备升级
    /// </summary>
    public void ReqComposeEquip(int equipID, NetMsgCallBack onSend = null)
    {
        // Asks the server to craft the equipment whose compose id is equipID.
        CSPackageBody body = new CSPackageBody();
        body.equipComposeReq = new CSEquipComposeReq();
        body.equipComposeReq.equip_id = equipID;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_COMPOSE, body, delegate(SCPackage msg)
        {
            OnReqComposeEquip(equipID, msg);
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }

    /// <summary>
    /// Adds the crafted item to the bag under the server's case id, and only when the compose table
    /// knows equipID. Materials are not removed here.
    /// </summary>
    public void OnReqComposeEquip(int equipID, SCPackage msg)
    {
        Compose ce = ResourceSys.Instance.GetEntry<ResComposeList>(equipID) as Compose;
        if (ce == null)
            return;

        m_dataUpdate = true;
        EquipData newEquip = new EquipData(equipID, msg.body.equipCaseIdRsp.case_id);
        AddUnEquipedEquip(newEquip);
    }

    /// <summary>
    /// 武器解锁
    /// </summary>
    public void ReqOpenWeapon(EquipWeaponType type, NetMsgCallBack onSend = null)
    {
        // Asks the server to unlock a weapon set.
        CSPackageBody body = new CSPackageBody();
        body.equipWeaponActiveReq = new CSEquipWeaponActiveReq();
        body.equipWeaponActiveReq.weapon_type = (int)type;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_ACTIVE, body, delegate(SCPackage msg)
        {
            OnReqOpenWeapon(type, msg);
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }

    /// <summary>
    /// Records the set once and checks whether a bag weapon of that set should be suggested. Needs
    /// m_activedWeapons, which the equip data reply creates.
    /// </summary>
    public void OnReqOpenWeapon(EquipWeaponType type, SCPackage msg)
    {
        m_dataUpdate = true;
        if (!m_activedWeapons.Contains((int)type))
        {
            m_activedWeapons.Add((int)type);
            CheckNeedRemindOpenedWeapon(type);
        }
    }

    /// <summary>
    /// Picks the bag item of this set with the highest m_score. Because bestScore starts at 0, an
    /// item scoring 0 is never chosen. The item is queued when it outscores the main weapon and
    /// differs from the main weapon's set, or when the same holds for the secondary. Example: main
    /// scores 800 in set 1, no secondary, and the best of the new set scores 500. Then 500 &gt; 0
    /// on the secondary side, so the item is queued.
    /// </summary>
    private void CheckNeedRemindOpenedWeapon(EquipWeaponType type)
    {
        int bestScore = 0;
        EquipData bestEquip = null;

        EquipData mainWeapon = GetMainWeapon(WeaponSwapType.Normal, true);
        int mainScore = 0;
        if (mainWeapon != null && CheckEquipAvailable(mainWeapon))
            mainScore = mainWeapon.m_score;

        EquipData secondaryWeapon = GetSecondaryWeapon(WeaponSwapType.Normal);
        int secondaryScore = 0;
        if (secondaryWeapon != null && CheckEquipAvailable(secondaryWeapon))
            secondaryScore = secondaryWeapon.m_score;
        // This assumes m_equipDatas[0] exists, which OnReqEquipData ensures. Like
        // AddNeedRemindEquip, this path creates m_remindEquipDatas when needed.
        for (int i = 0; i < m_equipDatas[(int)EquipPos.Unequiped].Count; ++i)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.Unequiped][i];
            if (ed == null || !CheckEquipAvailable(ed) || ed.m_tableData == null)
                continue;
            if (ed.m_tableData.set == (int)type && ed.m_score > bestScore)
            {
                bestScore = ed.m_score;
                bestEquip = ed;
            }
        }
        if (bestEquip == null || !CheckEquipAvailable(bestEquip) || bestEquip.m_tableData == null)
            return;

        if ((bestEquip.m_score > mainScore && (mainWeapon == null || !CheckEquipAvailable(mainWeapon) || mainWeapon.m_tableData == null || bestEquip.m_tableData.set != mainWeapon.m_tableData.set)) ||
            (bestEquip.m_score > secondaryScore && (secondaryWeapon == null || !CheckEquipAvailable(secondaryWeapon) || secondaryWeapon.m_tableData == null || bestEquip.m_tableData.set != secondaryWeapon.m_tableData.set)))
        {
            if (m_remindEquipDatas == null)
                m_remindEquipDatas = new List<EquipData>();
            m_remindEquipDatas.Add(bestEquip);
            CheckHasBetterEquip();
        }
    }

    /// <summary>
    /// 卸载装备
    /// </summary>
    public void ReqTakeoffEquip(EquipPos pos, NetMsgCallBack onSend = null)
    {
        // Asks the server to clear one worn slot.
        CSPackageBody body = new CSPackageBody();
        body.equipDownReq = new CSEquipDownReq();
        body.equipDownReq.pos = (int)pos;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_DOWN, body, delegate(SCPackage msg)
        {
            OnReqTakeoffEquip(pos, msg);
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }

    /// <summary>
    /// The worn object is cloned into the bag with the server's case id and m_pos 0, then the slot
    /// object is reset in place, so the slot keeps an empty entry.
    /// </summary>
    public void OnReqTakeoffEquip(EquipPos pos, SCPackage msg)
    {
        m_dataUpdate = true;
        CFuWenSys.Instance.DataUpdate = true;
        EquipData equip = GetEquipedEquip((int)pos);
        equip.m_equipID.case_id = msg.body.equipCaseIdRsp.case_id;
        equip.m_pos = 0;
        AddUnEquipedEquip(equip);
        DelEquipedEquip((int)pos);

        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
    }

    /// <summary>
    /// 装备出售
    /// </summary>
    public void ReqSell(List<EquipData> equips, NetMsgCallBack onSend = null)
    {
        // Sends every item's full EquipId in one request.
        CSPackageBody body = new CSPackageBody();
        body.equipSellReq = new CSEquipSellReq();
        for (int i = 0; i < equips.Count; ++i)
        {
            body.equipSellReq.id.Add(equips[i].m_equipID);
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_SELL, body, delegate(SCPackage msg)
        {
            OnReqSell(equips, msg);
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }

    /// <summary>
    /// Removes each sold item from the bag by id, case and identifier.
    /// </summary>
    public void OnReqSell(List<EquipData> equips, SCPackage msg)
    {
        m_dataUpdate = true;
        for (int i = 0; i < equips.Count; ++i)
        {
            DelUnEquipedEquip(equips[i]);
        }
    }

    /// <summary>
    /// A Normal swap sends an empty body; other modes put the mode into opponent_source.
    /// </summary>
    public void ReqSwapWeapon(WeaponSwapType type, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();

        if (type != WeaponSwapType.Normal)
        {
            body.equipWeaponSwapReq = new CSEquipWeaponSwapReq();
            body.equipWeaponSwapReq.opponent_source = (int)type;
        }

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_SWAP_WEAPON, body, delegate (SCPackage msg)
        {
            OnReqSwapWeapon(type, msg);
            if (onSend != null)
                onSend(msg);
        }, false, OnNetError, false);
    }

    /// <summary>
    /// Only a Normal swap moves local data. Both slot objects are read before either write, because
    /// AddEquipedEquip replaces index 0 with a clone while ed and ed1 still refer to the old
    /// objects. PVP and Snatch only flip a flag in SwapWeapon's callback.
    /// </summary>
    public void OnReqSwapWeapon(WeaponSwapType type, SCPackage msg)
    {
        if (type == WeaponSwapType.Normal)
        {
            EquipData ed = GetEquipedEquip((int)EquipPos.MainWeapon);
            EquipData ed1 = GetEquipedEquip((int)EquipPos.SecondaryWeapon);

            AddEquipedEquip(ed, EquipPos.SecondaryWeapon);
            AddEquipedEquip(ed1, EquipPos.MainWeapon);
        }
    }
    #endregion

    #region 装备数据操作
    private void AddOEquip(OriginEquip oequip)
    {
        // Each copy gets case_id -1, which ReqStrengthEquip uses to send these as stacked item
        // counts.
        for (int i = 0; i < oequip.num; ++i)
        {
            if (i >= 1000) break;//超过1000的数量放弃
            EquipData ed = new EquipData(oequip.id, -1);
            AddUnEquipedEquip(ed);
        }
    }

    /// <summary>
    /// Converts a server bag record into the field-list overload.
    /// </summary>
    public void AddUnEquipedEquip(UEquip ue)
    {
        AddUnEquipedEquip(ue.equip_id, ue.case_id, ue.strength_level, ue.exp,ue.awake, ue.promotion_lev, ue.promotion_radio, ue.refine);
    }

    /// <summary>
    /// Builds the bag item with m_pos set to Unequiped before storing it.
    /// </summary>
    public void AddUnEquipedEquip(int equipID, int caseID, int strengthLevel, int exp,int _awake, int promontionLv, int promontionRate, List<AttrAdv> attrAdv = null)
    {
        EquipData ed = new EquipData(equipID, caseID, strengthLevel, exp, (int)EquipPos.Unequiped, promontionLv, promontionRate, _awake, attrAdv);
        AddUnEquipedEquip(ed);
    }

    /// <summary>
    /// Creates the bag list if missing, so it needs m_equipDatas to exist. A clone is stored, so
    /// later changes to ue do not reach the bag entry.
    /// </summary>
    public void AddUnEquipedEquip(EquipData ue)
    {
        TortaDorList<EquipData> ezList;
        if (!m_equipDatas.TryGetValue(0, out ezList))
        {
            ezList = new TortaDorList<EquipData>(OnEquipData_Add, OnEquipData_Remove);
            m_equipDatas.Add(0, ezList);
        }
        EquipData cloneEquip = new EquipData(ue);
        cloneEquip.m_pos = (int)EquipPos.Unequiped;
        ezList.Add(cloneEquip);
    }

    /// <summary>
    /// Converts a server worn-item record; case id becomes 0 in the next overload.
    /// </summary>
    public void AddEquipedEquip(Equip e)
    {
        AddEquipedEquip(e.equip_id, e.pos, e.strength_level, e.exp, e.promotion_lev, e.promotion_radio, e.awake, e.refine);
    }

    public void AddEquipedEquip(int equipID, int pos, int strengthLevel, int exp,  int promontionLv, int promontionRate,int _awake = 0, List<AttrAdv> attrAdv = null)
    {
        EquipData ed = new EquipData(equipID, 0, strengthLevel, exp, pos, promontionLv, promontionRate, _awake, attrAdv);
        AddEquipedEquip(ed, (EquipPos)pos);
    }

    /// <summary>
    /// Does nothing before the first snapshot. It stores a clone with case_id forced to 0, the worn
    /// marker that GetEquip and CheckHasWearEquip test, and replaces index 0 rather than adding, so
    /// the slot stays at one entry.
    /// </summary>
    public void AddEquipedEquip(EquipData e, EquipPos pos)
    {
        if (m_equipDatas == null)
        {
            return;
        }

        TortaDorList<EquipData> ezList;
        if (!m_equipDatas.TryGetValue((int)pos, out ezList))
        {
            ezList = new TortaDorList<EquipData>(OnEquipData_Add, OnEquipData_Remove);
            m_equipDatas.Add((int)pos, ezList);
        }

        EquipData cloneEquip = new EquipData(e);
        cloneEquip.m_pos = (int)pos;
        cloneEquip.m_equipID.case_id = 0;

        if (ezList.Count > 0)
        {
            ezList[0] = cloneEquip;
        }
        else
        {
            ezList.Add(cloneEquip);
        }
    }

    public bool DelEquipedEquip(Equip e)
    {
        return DelEquipedEquip(e.pos);
    }

    /// <summary>
    /// The slot entry stays in place but is reset, and m_pos is written again afterwards so the
    /// empty entry still knows its slot. Returns false only when the slot has no entry.
    /// </summary>
    public bool DelEquipedEquip(int pos)
    {
        EquipData ed = GetEquipedEquip(pos);
        if (ed == null)
        {
            return false;
        }
        ed.Reset();
        ed.m_pos = pos;
        return true;
    }

    /// <summary>
    /// Matches on id, case and the item's own identifier.
    /// </summary>
    public bool DelUnEquipedEquip(EquipData equip)
    {
        return DelUnEquipedEquip(equip.m_equipID, equip.m_identifier);
    }

    /// <summary>
    /// Identifier -1 removes the first entry with this id and case.
    /// </summary>
    public bool DelUnEquipedEquip(EquipId equipID)
    {
        return DelUnEquipedEquip(equipID.equip_id, equipID.case_id, -1);
    }

    public bool DelUnEquipedEquip(EquipId equipID, int identifier)
    {
        return DelUnEquipedEquip(equipID.equip_id, equipID.case_id, identifier);
    }

    /// <summary>
    /// Removes at most one entry. Origin copies share an id and case -1, so a real identifier is
    /// what tells them apart. Returns false when nothing matches.
    /// </summary>
    public bool DelUnEquipedEquip(int equipID, int caseID, int identifier = -1)
    {
        TortaDorList<EquipData> ezList = m_equipDatas[0];
        if (ezList == null)
        {
            return false;
        }

        for (int i = 0; i < ezList.Count; ++i)
        {
            if (ezList[i].m_equipID.equip_id == equipID && ezList[i].m_equipID.case_id == caseID)
            {
                if (identifier == -1)
                {
                    ezList.RemoveAt(i);
                    return true;
                }
                else
                {
                    if (ezList[i].m_identifier == identifier)
                    {
                        ezList.RemoveAt(i);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Counts bag entries with this equip_id, skipping the one equal to except by id, case and
    /// identifier. CheckCanAwake uses this so the item being awakened is not counted as its own
    /// material.
    /// </summary>
    public int GetUnEquipedEquipNum(int equipID, EquipData except = null)
    {
        int value = 0;

        TortaDorList<EquipData> ezList = m_equipDatas[0];
        if (ezList == null)
        {
            return 0;
        }

        for (int i = 0; i < ezList.Count; ++i)
        {
            EquipData ed = ezList[i];
            if (ed.m_equipID.equip_id == equipID)
            {
                if (except == null || !CheckEquipEqual(ed, except))
                {
                    ++value;
                }
            }
        }
        return value;
    }

    public bool CheckHasUnEquipedEquipByEquipID(int equipID)
    {
        return false;
    }

    public bool CheckHasUnEquipedEquipByCaseID(int caseID)
    {
        return false;
    }

    /// <summary>
    /// True when the pack holds any strong-material item, or the bag holds usable equipment of
    /// table quality below 3, the same threshold CheckCanUpgradeLevelUp uses for equipment fed as
    /// exp.
    /// </summary>
    public bool CheckHasUpgradeMaterial()
    {
        TortaDorList<ResItem> datas = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < datas.Count; ++i)
        {
            if (CheckTypeIsUpgradeMaterial((ITEM_TYPE)datas[i].type))
                return true;
        }
        TortaDorList<EquipData> ed = m_equipDatas[0];
        for (int i = 0; i < ed.Count; ++i)
        {
            EquipData equip = ed[i];
            if (CheckEquipAvailable(equip) && equip.m_tableData.quality < 3)
                return true;
        }
        return false;
    }

    public static bool CheckTypeIsUpgradeMaterial(int type)
    {
        return CheckTypeIsUpgradeMaterial((ITEM_TYPE)type);
    }

    public static bool CheckTypeIsUpgradeMaterial(ITEM_TYPE type)
    {
        if (type == ITEM_TYPE.TYPE_StrongMaterial)
            return true;
        return false;
    }

    public static bool CheckTypeIsItem(int type)
    {
        return CheckTypeIsItem((ITEM_TYPE)type);
    }

    /// <summary>
    /// Accepts every type that CheckTypeIsOtherItem accepts plus the two that CheckTypeIsDebrisItem
    /// accepts, WeaponDebris and TYPE_17. The separate switches behave like one list.
    /// </summary>
    public static bool CheckTypeIsItem(ITEM_TYPE type)
    {
        switch (type)
        {
            case ITEM_TYPE.TYPE_WeaponMaterial: return true;
            case ITEM_TYPE.TYPE_Exp: return true;
            case ITEM_TYPE.TYPE_StrongMaterial: return true;
            default: break;
        }
        switch (type)
        {
            case ITEM_TYPE.TYPE_StoreGive: return true;
            case ITEM_TYPE.TYPE_FixBag: return true;
            default: break;
        }
        switch (type)
        {
            case ITEM_TYPE.TYPE_RandomBag: return true;
            case ITEM_TYPE.TYPE_ChunjieHongbao: return true;
            default: break;
        }
        switch (type)
        {
            case ITEM_TYPE.TYPE_ForUse: return true;
            case ITEM_TYPE.TYPE_WeaponDebris: return true;
            default: break;
        }
        switch (type)
        {
            case ITEM_TYPE.TYPE_17: return true;
            case ITEM_TYPE.TYPE_WeaPonSLBag: return true;
            case ITEM_TYPE.TYPE_TimeLimitAward: return true;
            case ITEM_TYPE.TYPE_AcceptTask: return true;
            case ITEM_TYPE.TYPE_Pet: return true;
            case ITEM_TYPE.TYPE_PetSkill: return true;
            case ITEM_TYPE.TYPE_TreasureMap: return true;
            default: break;
        }
        return false;
    }

    public static bool CheckTypeIsOtherItem(int type)
    {
        return CheckTypeIsOtherItem((ITEM_TYPE)type);
    }

    /// <summary>
    /// Same list as CheckTypeIsItem without the two debris types.
    /// </summary>
    public static bool CheckTypeIsOtherItem(ITEM_TYPE type)
    {
        switch (type)
        {
            case ITEM_TYPE.TYPE_WeaponMaterial: return true;
            case ITEM_TYPE.TYPE_Exp: return true;
            case ITEM_TYPE.TYPE_StrongMaterial: return true;
            default: break;
        }
        switch (type)
        {
            case ITEM_TYPE.TYPE_StoreGive: return true;
            case ITEM_TYPE.TYPE_FixBag: return true;
            case ITEM_TYPE.TYPE_ChunjieHongbao: return true;
            default: break;
        }
        switch (type)
        {
            case ITEM_TYPE.TYPE_RandomBag: return true;
            case ITEM_TYPE.TYPE_ForUse: return true;
            case ITEM_TYPE.TYPE_WeaPonSLBag: return true;
            case ITEM_TYPE.TYPE_TimeLimitAward: return true;
            case ITEM_TYPE.TYPE_AcceptTask: return true;
            case ITEM_TYPE.TYPE_Pet: return true;
            case ITEM_TYPE.TYPE_PetSkill: return true;
            case ITEM_TYPE.TYPE_TreasureMap: return true;
            default: break;
        }
        return false;
    }

    public static bool CheckTypeIsDebrisItem(int type)
    {
        return CheckTypeIsDebrisItem((ITEM_TYPE)type);
    }

    /// <summary>
    /// Debris types are the ones GetBagItems collects for the compose red point.
    /// </summary>
    public static bool CheckTypeIsDebrisItem(ITEM_TYPE type)
    {
        switch (type)
        {
            case ITEM_TYPE.TYPE_WeaponDebris: return true;
            case ITEM_TYPE.TYPE_17: return true;
            default: break;
        }
        return false;
    }

    /// <summary>
    /// Looks only at index 0 of each worn slot and skips the bag key.
    /// </summary>
    public bool CheckHasEquipedEquipByEquipID(int equipID)
    {
        bool haveEquiped = false;
        for (int i = 0; i < m_equipDatas.Count; ++i)
        {
            int key = m_equipDatas.GetKey(i);
            TortaDorList<EquipData> value = m_equipDatas.GetValue(i);
            if (key == (int)EquipPos.Unequiped)
                continue;
            if (value.Count > 0 && value[0].m_equipID.equip_id == equipID)
            {
                haveEquiped = true;
                break;
            }
        }
        return haveEquiped;
    }

    /// <summary>
    /// Same scan, but compares the whole EquipId instead of equip_id alone.
    /// </summary>
    public bool CheckHasEquipedEquipByEquipID(EquipId equipID)
    {
        bool haveEquiped = false;
        for (int i = 0; i < m_equipDatas.Count; ++i)
        {
            int key = m_equipDatas.GetKey(i);
            TortaDorList<EquipData> value = m_equipDatas.GetValue(i);
            if (key == (int)EquipPos.Unequiped)
                continue;
            if (value.Count > 0 && value[0].m_equipID == equipID)
            {
                haveEquiped = true;
                break;
            }
        }
        return haveEquiped;
    }

    /// <summary>
    /// For empty slots this returns the placeholder entry rather than null, so callers check it
    /// with CheckEquipAvailable.
    /// </summary>
    public EquipData GetEquipedEquip(int pos)
    {
        if (m_equipDatas == null)
        {
            return null;
        }

        TortaDorList<EquipData> list;
        if (!m_equipDatas.TryGetValue(pos, out list))
        {
            return null;
        }
        if (list.Count <= 0)
        {
            return null;
        }
        return list[0];
    }

    /// <summary>
    /// Same lookup over a dictionary passed in, such as one built from another player's detail
    /// info.
    /// </summary>
    public EquipData GetEquipedEquip(int pos, TortaDorDictionary<int, TortaDorList<EquipData>> equipDatas)
    {
        if (equipDatas == null)
        {
            return null;
        }

        TortaDorList<EquipData> list;
        if (!equipDatas.TryGetValue(pos, out list))
        {
            return null;
        }
        if (list.Count <= 0)
        {
            return null;
        }
        return list[0];
    }

    /// <summary>
    /// First bag entry matching id and case; identifiers are ignored.
    /// </summary>
    public EquipData GetUnEquipedEquip(EquipId equipID)
    {
        TortaDorList<EquipData> ezList = m_equipDatas[0];
        if (ezList == null)
        {
            return null;
        }

        for (int i = 0; i < ezList.Count; ++i)
        {
            EquipData ed = ezList[i];
            if (ed.m_equipID.equip_id == equipID.equip_id && ed.m_equipID.case_id == equipID.case_id)
            {
                return ed;
            }
        }
        return null;
    }

    /// <summary>
    /// case_id 0 marks a worn item, since AddEquipedEquip zeroes it, so worn slots are searched by
    /// equip_id only. Any other case id is looked up in the bag.
    /// </summary>
    public EquipData GetEquip(EquipId equipID)
    {
        if (equipID.case_id == 0)
        {
            //已装备
            for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
            {
                EquipData equip = GetEquipedEquip(i);
                if (equip != null && equip.m_equipID.equip_id == equipID.equip_id)
                {
                    return equip;
                }
            }
        }
        else
        {
            //未装备
            return GetUnEquipedEquip(equipID);
        }
        return null;
    }

    /// <summary>
    /// Searches worn slots first, then the bag, by equip_id alone.
    /// </summary>
    public bool CheckEquipExist(int id)
    {
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            EquipData equip = GetEquipedEquip(i);
            if (equip != null && equip.m_equipID.equip_id == id)
            {
                return true;
            }
        }
        TortaDorList<EquipData> equips = m_equipDatas[0];
        if (equips == null)
        {
            return false;
        }
        for (int i = 0; i < equips.Count; ++i)
        {
            if (equips[i].m_equipID.equip_id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Relies on AddEquipedEquip setting case_id to 0 for worn items.
    /// </summary>
    public bool CheckHasWearEquip(EquipData ed)
    {
        return ed.m_equipID.case_id == 0;
    }

    /// <summary>
    /// Visits bag entries and worn entries, placeholders included. The loops index by position, so
    /// removing entries inside action would shift them and skip items.
    /// </summary>
    public void ForeachEquip(System.Action<EquipData> action)
    {
        if (m_equipDatas == null)
        {
            return;
        }

        for (int i = 0; i < m_equipDatas.Count; ++i)
        {
            TortaDorList<EquipData> list = m_equipDatas.GetValue(i);

            for (int j = 0; j < list.Count; ++j)
            {
                action(list[j]);
            }
        }
    }

    /// <summary>
    /// Appends without clearing the list. Only usable worn items are added, and the one matching
    /// except by id and case is skipped.
    /// </summary>
    public void GetEquipedEquips(ref List<EquipData> equips, EquipData except = null)
    {
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            TortaDorList<EquipData> ezList;
            if (m_equipDatas.TryGetValue(i, out ezList))
            {
                if (ezList != null && ezList.Count > 0)
                {
                    EquipData ed = ezList[0];
                    if (EquipSys.CheckEquipAvailable(ed))
                    {
                        if (except == null || ed.m_equipID.equip_id != except.m_equipID.equip_id || ed.m_equipID.case_id != except.m_equipID.case_id)
                            equips.Add(ed);
                    }
                }
            }
        }
    }
    #endregion

    #region 装备相关操作     
    /// <summary>
    /// Items with table data are wearable unless they are weapons, which need their set unlocked. A
    /// weapon checked for the secondary slot also needs the level gate and a set different from the
    /// main weapon. With pos None, the unlock check alone decides.
    /// </summary>
    public bool CheckCanWearEquip(EquipData ed, EquipPos pos = EquipPos.None)
    {
        ResItem rit = ed.m_tableData;
        if (rit == null)
        {
            return false;
        }
        if (rit.pos == (int)EquipPos.MainWeapon)
        {
            if (!CheckHasUnlockWeapon((EquipWeaponType)rit.set))
                return false;
            if (pos == EquipPos.MainWeapon)
                return true;
            else if (pos == EquipPos.SecondaryWeapon)
            {
                return CheckCanWearSecondaryWeapon(ed);
            }
        }
        return true;
    }

    /// <summary>
    /// False only when a secondary is worn and has the same set.
    /// </summary>
    public bool CheckCanWearMainWeapon(EquipData ed)
    {
        if (!CheckHasWearSecondaryWeapon())
            return true;

        return GetSecondaryWeapon().m_tableData.set != ed.m_tableData.set;
    }

    /// <summary>
    /// Needs the secondary-weapon level gate, and a set different from a worn main weapon.
    /// </summary>
    public bool CheckCanWearSecondaryWeapon(EquipData ed)
    {
        if (!CheckCanWearSecondaryWeapon())
            return false;
        if (!CheckHasWearMainWeapon())
            return true;

        return GetMainWeapon().m_tableData.set != ed.m_tableData.set;
    }

    /// <summary>
    /// Compares the account level with the unlock level of the SecondWeapon function.
    /// </summary>
    public static bool CheckCanWearSecondaryWeapon()
    {
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon);
    }

    /// <summary>
    /// 检测武器是否解锁
    /// </summary>
    public bool CheckHasUnlockWeapon(EquipData ed)
    {
        return CheckHasUnlockWeapon(ed.m_tableData.set);
    }

    public bool CheckHasUnlockWeapon(EquipWeaponType type)
    {
        return CheckHasUnlockWeapon((int)type);
    }

    /// <summary>
    /// False before the first equip data reply, because the list is still null then.
    /// </summary>
    public bool CheckHasUnlockWeapon(int type)
    {
        if (m_activedWeapons == null)
        {
            return false;
        }
        return m_activedWeapons.Contains(type);
    }

    public int CheckActivedWeaponNum()
    {
        if (m_activedWeapons == null)
        {
            return 0;
        }
        return m_activedWeapons.Count;
    }

    /// <summary>
    /// Indexes the main weapon slot directly, relying on the placeholder that OnReqEquipData
    /// creates.
    /// </summary>
    public bool CheckHasWearMainWeapon()
    {
        if (m_equipDatas == null)
        {
            return false;
        }
        return CheckEquipAvailable(m_equipDatas[(int)EquipPos.MainWeapon][0]);
    }

    public bool CheckHasWearSecondaryWeapon()
    {
        return CheckEquipAvailable(GetSecondaryWeapon());
    }

    public float GetdiscountInfo(int set)
    {         
        float value = 1.0f;
        return value;
    }
    /// <summary>
    /// 获取主武器的套装类型
    /// </summary>
    /// <returns></returns>
    public int GetMainWeaponSet()
    {
        // Falls back to EWT_Katana. GetMainWeapon may already have substituted the profession's
        // default weapon in some game states.
        EquipData ed = this.GetMainWeapon();
        if (!CheckEquipAvailable(ed))
        {
            return (int)EquipWeaponType.EWT_Katana;
        }
        return ed.m_tableData.set;
    }
    /// <summary>
    /// 获取当前主武器的套装类型
    /// </summary>
    /// <returns></returns>
    public int GetCurMainWeaponSet()
    {
        // With no usable main weapon this returns the cutscene's weapon set during a cutscene, or
        // 0 otherwise.
        EquipData ed = this.GetMainWeapon();
        if (!CheckEquipAvailable(ed))
        {
            if (CutSceneSys.Instance.CheckIsInCutScene())
            {
                return CutSceneSys.Instance.m_curWeaponSet;
            }
            return 0;
        }
        return ed.m_tableData.set;
    }
    /// <summary>
    /// 获取当前已经装备的副武器的套装类型
    /// </summary>
    /// <returns></returns>
    public int GetCurSecondaryWeaponSet()
    {
        EquipData ed = this.GetSecondaryWeapon();
        if (!CheckEquipAvailable(ed))
        {
            return 0;
        }
        return ed.m_tableData.set;
    }

    /// <summary>
    /// False for an empty slot before any material check.
    /// </summary>
    public bool CheckCanAwake(EquipPos pos)
    {
        EquipData ed = GetEquipedEquip((int)pos);
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }
        return CheckCanAwake(ed);
    }

    public bool CheckHasEquipInPos(EquipPos pos)
    {
        EquipData ed = GetEquipedEquip((int)pos);
        return CheckEquipAvailable(ed);
    }

    /// <summary>
    /// The table's equip list names the awakening materials. Equipment is counted in the bag
    /// without the item itself, and other items are counted in the pack. Entries with num 0 or an
    /// unknown id are skipped, and an empty list returns false. Example: needing 2 of equipment
    /// 7001 with 3 copies in the bag, one of them ed, gives haveNum 2, which passes.
    /// </summary>
    public bool CheckCanAwake(EquipData ed)
    {
        if (!CheckCanAwakeInConfig(ed))
        {
            return false;
        }
        ResItem rEquip = ed.m_tableData;
        PackSys.CreateInstance().GetResItemList();

        for (int i = 0; i < rEquip.equip.Count; ++i)
        {
            int haveNum = 0;
            int needID = rEquip.equip[i].id;
            int needNum = rEquip.equip[i].num;
            ResItem config = GetEquipConfig(needID);
            if (needNum == 0 || config == null)
                continue;
            if (config.type == (int)ITEM_TYPE.TYPE_Equip)
            {
                haveNum = GetUnEquipedEquipNum(config.ID, ed);
            }
            else
            {
                haveNum = PackSys.CreateInstance().GetItemByID(config.ID).num;
            }
            if (haveNum < needNum)
            {
                return false;
            }
        }
        if (rEquip.equip.Count <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Needs a usable item whose table row names a next equipment in getequip.
    /// </summary>
    public static bool CheckCanAwakeInConfig(EquipData ed)
    {
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }
        return ed.m_tableData.getequip > 0;
    }

    /// <summary>
    /// Compares table scores, not m_score. Only a bag item of the same type and set with a strictly
    /// higher score makes this false, so equal scores pass. Without a bag list the answer is true.
    /// </summary>
    public bool CheckIsBestInBag(EquipData ed)
    {
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }
        if (m_equipDatas == null || !m_equipDatas.ContainsKey((int)EquipPos.Unequiped))
        {
            return true;
        }
        TortaDorList<EquipData> ezList = m_equipDatas[0];
        for (int i = 0; i < ezList.Count; ++i)
        {
            if (CheckEquipAvailable(ezList[i]) && ed.m_tableData.type == ezList[i].m_tableData.type && ed.m_tableData.set == ezList[i].m_tableData.set && ed.m_tableData.score < ezList[i].m_tableData.score)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// After the table, level and unlock checks, weapons with pos None are compared against the
    /// worn weapon of the same set, or against both when neither matches. Example: main set 1,
    /// secondary set 2, ed set 3: better if it beats either. With only a main weapon worn in a
    /// different set, it counts as better once the secondary slot is open. Armour is compared with
    /// its table slot, and an empty slot list means better. Cases that reach the end return false.
    /// </summary>
    public bool CheckIsBetter(EquipData ed, EquipPos pos = EquipPos.None)
    {
        if (ed == null || ed.m_tableData == null)
        {
            return false;
        }
        if (ed.m_tableData.equiplevel > CAccMgr.Instance.Level)
        {
            return false;
        }
        if (!CheckCanWearEquip(ed, EquipPos.None))
        {
            return false;
        }

        int oldCombatV = 0, newCombatV = 0;
        if (pos == EquipPos.None)
        {
            if (ed.m_tableData.pos == (int)EquipPos.MainWeapon)
            {
                if (CheckHasWearMainWeapon())
                {
                    EquipData mainWeapon = GetMainWeapon();
                    if (CheckHasWearSecondaryWeapon())
                    {
                        EquipData secondaryWeapon = GetSecondaryWeapon();
                        if (ed.m_tableData.set == mainWeapon.m_tableData.set)
                            return CheckEquipCombat(ed, mainWeapon.m_pos, ref oldCombatV, ref newCombatV);
                        else if (ed.m_tableData.set == secondaryWeapon.m_tableData.set)
                            return CheckEquipCombat(ed, secondaryWeapon.m_pos, ref oldCombatV, ref newCombatV);
                        return CheckEquipCombat(ed, mainWeapon.m_pos, ref oldCombatV, ref newCombatV) || CheckEquipCombat(ed, secondaryWeapon.m_pos, ref oldCombatV, ref newCombatV);
                    }
                    else
                    {
                        if (ed.m_tableData.set == mainWeapon.m_tableData.set)
                            return CheckEquipCombat(ed, mainWeapon.m_pos, ref oldCombatV, ref newCombatV);
                        else if (CheckCanWearSecondaryWeapon())
                            return true;
                    }
                }
                else
                {
                    if (CheckHasWearSecondaryWeapon())
                    {
                        EquipData secondaryWeapon = GetSecondaryWeapon();
                        if (ed.m_tableData.set != secondaryWeapon.m_tableData.set)
                            return true;
                        return CheckEquipCombat(ed, secondaryWeapon.m_pos, ref oldCombatV, ref newCombatV);
                    }
                    return true;
                }
            }
            else
            {
                TortaDorList<EquipData> list = m_equipDatas[ed.m_tableData.pos];
                if (list == null || list.Count <= 0)
                {
                    return true;
                }

                return CheckEquipCombat(ed, ed.m_tableData.pos, ref oldCombatV, ref newCombatV);
            }
        }
        else if (pos == EquipPos.MainWeapon)
        {
            if (CheckHasWearSecondaryWeapon())
            {
                EquipData secondaryWeapon = GetSecondaryWeapon();
                if (ed.m_tableData.set != secondaryWeapon.m_tableData.set)
                {
                    EquipData mainWeapon = GetMainWeapon();
                    return CheckEquipCombat(ed, mainWeapon.m_pos, ref oldCombatV, ref newCombatV);
                }
            }
            else
            {
                EquipData mainWeapon = GetMainWeapon();
                return CheckEquipCombat(ed, mainWeapon.m_pos, ref oldCombatV, ref newCombatV);
            }
        }
        else if (pos == EquipPos.SecondaryWeapon)
        {
            if (CheckCanWearSecondaryWeapon())
            {
                if (CheckHasWearMainWeapon())
                {
                    EquipData mainWeapon = GetMainWeapon();
                    if (ed.m_tableData.set != mainWeapon.m_tableData.set)
                    {
                        EquipData secondaryWeapon = GetSecondaryWeapon();
                        return CheckEquipCombat(ed, secondaryWeapon.m_pos, ref oldCombatV, ref newCombatV);
                    }
                }
                else
                {
                    EquipData secondaryWeapon = GetSecondaryWeapon();
                    return CheckEquipCombat(ed, secondaryWeapon.m_pos, ref oldCombatV, ref newCombatV);
                }
            }
        }
        else
        {
            TortaDorList<EquipData> list = m_equipDatas[(int)pos];
            if (list == null || list.Count <= 0)
            {
                return true;
            }
            return CheckEquipCombat(ed, ed.m_tableData.pos, ref oldCombatV, ref newCombatV);
        }
        return false;
    }
    /// <summary>
    /// Follows the same branches as CheckIsBetter but returns the worn item that ed would be
    /// compared with, or null. With only a main weapon worn and ed of another set, it returns the
    /// main weapon once the secondary slot is open.
    /// </summary>
    public EquipData GetLower(EquipData ed, EquipPos pos = EquipPos.None)
    {
        if (ed == null || ed.m_tableData == null)
        {
            return null;
        }
        if (pos == EquipPos.None)
        {
            if (ed.m_tableData.pos == (int)EquipPos.MainWeapon)
            {
                if (CheckHasWearMainWeapon())
                {
                    EquipData mainWeapon = GetMainWeapon();
                    if (CheckHasWearSecondaryWeapon())
                    {
                        EquipData secondaryWeapon = GetSecondaryWeapon();
                        if (ed.m_tableData.set == mainWeapon.m_tableData.set)
                            return mainWeapon;
                        else if (ed.m_tableData.set == secondaryWeapon.m_tableData.set)
                            return secondaryWeapon;
                        return null;
                    }
                    else
                    {
                        if (ed.m_tableData.set == mainWeapon.m_tableData.set)
                            return mainWeapon;
                        else if (CheckCanWearSecondaryWeapon())
                            return mainWeapon;
                    }
                }
                else
                {
                    if (CheckHasWearSecondaryWeapon())
                    {
                        EquipData secondaryWeapon = GetSecondaryWeapon();
                        return secondaryWeapon;
                    }
                    return null;
                }
            }
            else
            {
                TortaDorList<EquipData> list = m_equipDatas[ed.m_tableData.pos];
                if (list == null || list.Count <= 0)
                {
                    return null;
                }
                return list[0];
            }
        }
        else if (pos == EquipPos.MainWeapon)
        {
            if (CheckHasWearSecondaryWeapon())
            {
                EquipData secondaryWeapon = GetSecondaryWeapon();
                if (ed.m_tableData.set != secondaryWeapon.m_tableData.set)
                {
                    return GetMainWeapon();
                }
            }
            else
            {
                return GetMainWeapon();
            }
        }
        else if (pos == EquipPos.SecondaryWeapon)
        {
            if (CheckCanWearSecondaryWeapon())
            {
                if (CheckHasWearMainWeapon())
                {
                    EquipData mainWeapon = GetMainWeapon();
                    if (ed.m_tableData.set != mainWeapon.m_tableData.set)
                    {
                        return GetSecondaryWeapon();
                    }
                }
                else
                {
                    return GetSecondaryWeapon();
                }
            }
        }
        else
        {
            TortaDorList<EquipData> list = m_equipDatas[(int)pos];
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }

        return null;
    }

    /// <summary>
    /// Below the reminder level both queues are cleared. Nothing shows while the weapon main window
    /// is open. The queue head is handled first: an unusable head is dropped; armour is shown if
    /// still better, else dropped. A weapon head is shown at the slot from GetBetterWeaponPos.
    /// Without returning, the method then scans each slot for the best bag item not yet reminded
    /// and shows the first one found.
    /// </summary>
    public bool CheckHasBetterEquip()
    {
        if (CAccMgr.Instance.Level < ConstantsData.GetValue((int)EnumConstants.EC_NewWeaponRedOpenLevel)){
            ClearNeedRemindItem();
            return false;
        }

        WindowRoot wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (wr != null && wr.m_currentWindowEnum == TortaDorWindowEnum.weapon_main_ui_window)
            return false;
        if (m_remindEquipDatas != null && m_remindEquipDatas.Count > 0)
        {
            EquipData ed = m_remindEquipDatas[0];
            if (ed == null || !CheckEquipAvailable(ed))
            {
                RemoveNeedRemindEquip();
                return false;
            }

            // Table positions from 1 up to but not including MainWeapon are armour slots; weapons
            // go to the else branch.
            if (ed.m_tableData.pos >= 1 && ed.m_tableData.pos < (int)EquipPos.MainWeapon)
            {
                if (CheckIsBetter(ed, (EquipPos)ed.m_tableData.pos))
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(ed, (EquipPos)ed.m_tableData.pos));
                    return true;
                }
                else
                {
                    RemoveNeedRemindEquip();
                }
            }
            else
            {
                EquipPos pos = GetBetterWeaponPos(ed);
                if (pos != EquipPos.None)
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(ed, pos));
                }
            }
        }
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            EquipData ed = CheckHasBetterEquip((EquipPos)i);

            if (ed != null && CheckEquipAvailable(ed) && ed.m_remind == false)
            {
                if (i == (int)EquipPos.SecondaryWeapon)
                {
                    if (CheckCanWearEquip(ed, EquipPos.SecondaryWeapon))
                    {
                        StartCoroutine(ShowNewWeaponGetUIWindow(ed, (EquipPos)i));
                        return true;
                    }
                }
                else
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(ed, (EquipPos)i));
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Without a main weapon, Main is suggested. With a secondary worn, an item of another set is
    /// checked against the main slot. An item sharing the secondary's set is checked against the
    /// secondary slot, provided its set differs from the main's. With no secondary, any other set
    /// is suggested for the secondary slot without a score check.
    /// </summary>
    public EquipPos GetBetterWeaponPos(EquipData ed)
    {
        if (!CheckHasWearMainWeapon())
        {
            return EquipPos.MainWeapon;
        }

        EquipData secondaryWeapon = GetSecondaryWeapon();
        if (CheckEquipAvailable(secondaryWeapon))
        {
            if (secondaryWeapon.m_tableData.set != ed.m_tableData.set)
            {
                if (CheckIsBetter(ed, EquipPos.MainWeapon))
                {
                    return EquipPos.MainWeapon;
                }
            }
            else
            {
                EquipData mainWeapon = GetMainWeapon();
                if (mainWeapon.m_tableData.set != ed.m_tableData.set)
                {
                    if (CheckIsBetter(ed, EquipPos.SecondaryWeapon))
                    {
                        return EquipPos.SecondaryWeapon;
                    }
                }
            }
        }
        else
        {
            EquipData mainWeapon = GetMainWeapon();
            if (mainWeapon.m_tableData.set != ed.m_tableData.set)
            {
                return EquipPos.SecondaryWeapon;
            }
        }
        return EquipPos.None;
    }

    /// <summary>
    /// The level threshold of 6 is fixed here. While the weapon main window is open the head item
    /// is dropped instead of shown.
    /// </summary>
    public bool CheckHasCanUseItem()
    {
        if (CAccMgr.Instance.Level < 6)
        {
            ClearNeedRemindItem();
            return false;
        }
        
        if (m_remindBagItemDatas == null || m_remindBagItemDatas.Count <= 0)
            return false;

        WindowRoot wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (wr != null && wr.m_currentWindowEnum == TortaDorWindowEnum.weapon_main_ui_window)
        {
            RemoveNeedRemindItem();
            return false;
        }
        BagItem bi = m_remindBagItemDatas[0];

        StartCoroutine(ShowNewWeaponGetUIWindow(bi));
        return true;
    }

    /// <summary>
    /// Only bag items are shown; a worn one drops the queue head. The coroutine waits at least one
    /// frame, then polls each frame until the top window is none of the listed pop-ups. After that
    /// it checks again that the item is better and that IsInheritOverflow returns 0. The window
    /// opens only outside pre-publish and in the main city, guild territory or country border.
    /// m_remind marks the item so the slot scan in CheckHasBetterEquip skips it.
    /// </summary>
    public IEnumerator ShowNewWeaponGetUIWindow(EquipData ed, EquipPos pos)
    {
        if (ed.m_pos != (int)EquipPos.Unequiped)
        {
            RemoveNeedRemindEquip();
            yield break;
        }
        if (m_hasNewWeaponWindowWait)
        {
            yield break;
        }
        m_hasNewWeaponWindowWait = true;

        yield return new WaitForEndOfFrame();


        WindowRoot wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (null != wr)
        {
            while (wr.m_currentWindowEnum == TortaDorWindowEnum.lotteryResult_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.cardGet_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.lottery_sec_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.guide_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.new_weapon_get_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.weapon_unlock_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.equipGet_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.wancheng_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.ToolTips_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.show_saodang_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.tip_lvlup_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.act_pop_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.plot_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.main_chat_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.task_npc_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.tip_unlock_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.guide_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.error_ui_window ||
                wr.m_currentWindowEnum == TortaDorWindowEnum.dazaochenggong_ui_window ||
                wr.m_luaWindowName == "zhuanpan_ui_window")
            {
                yield return new WaitForEndOfFrame();
                wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            }
        }

        if (CheckEquipAvailable(ed))
        {
            if (CheckIsBetter(ed, pos) && IsInheritOverflow((int)pos, ed) == 0)
            {
                NewWeaponGetUIWindow.SetEquipData(ed, pos);
                if (!LocalSys.Instance.CheckIsPrePublish())
                {
                    if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState || RealTimePVPSys.Instance.CheckIsCountryBorder())
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_weapon_get_ui_window, true);
                    }
                }
            }
            ed.m_remind = true;
        }
        // The wait flag is cleared whether or not the window was shown, so later pop-ups are not
        // blocked.
        m_hasNewWeaponWindowWait = false;
        RemoveNeedRemindEquip();
    }

    /// <summary>
    /// Same waiting protocol for bag items with its own list of blocking windows, which also
    /// includes an open lua activity window. It opens only in the main city or at the country
    /// border. The head item is removed before the wait flag is cleared.
    /// </summary>
    public IEnumerator ShowNewWeaponGetUIWindow(BagItem bi)
    {
        if (m_hasNewWeaponWindowWait)
        {
            yield break;
        }
        m_hasNewWeaponWindowWait = true;

        yield return new WaitForEndOfFrame();


        WindowRoot wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        while (wr.m_currentWindowEnum == TortaDorWindowEnum.lotteryResult_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.cardGet_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.lottery_sec_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.guide_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.new_weapon_get_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.weapon_unlock_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.equipGet_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.wancheng_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.ToolTips_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.show_saodang_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.secret_case_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.price_select_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.pricebag_ui_window ||
            wr.m_currentWindowEnum == TortaDorWindowEnum.vipcharge_third_ui_window ||
            wr.m_luaWindowName == "zhuanpan_ui_window" ||
            TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_base_ui_window"))
        {
            yield return new WaitForEndOfFrame();
            wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        }

        NewWeaponGetUIWindow.SetBagItem(bi);
        if (!LocalSys.Instance.CheckIsPrePublish())
        {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_weapon_get_ui_window, true);
            }
        }

        RemoveNeedRemindItem();
        m_hasNewWeaponWindowWait = false;
    }

    /// <summary>
    /// Weapon table entries use the main weapon position, so the secondary slot also searches
    /// main-weapon items. After sorting by m_score, highest first, the best candidate is returned.
    /// Example: scores 300, 900, 500 give 900. Returns null when nothing qualifies.
    /// </summary>
    public EquipData CheckHasBetterEquip(EquipPos pos)
    {
        TortaDorList<EquipData> equips = m_equipDatas[(int)pos];
        EquipPos realPos = pos;
        if (pos == EquipPos.SecondaryWeapon)
            realPos = EquipPos.MainWeapon;
        if (equips.Count > 0)
        {
            List<EquipData> bestEds = new List<EquipData>();
            for (int i = 0; i < m_equipDatas[(int)EquipPos.Unequiped].Count; ++i)
            {
                EquipData ed = m_equipDatas[(int)EquipPos.Unequiped][i];
                if (ed == null || ed.m_tableData == null || ed.m_tableData.pos == (int)realPos)
                {
                    if (CheckIsBetter(ed, pos))
                    {
                        bestEds.Add(ed);
                    }
                }
            }
            bestEds.Sort(delegate(EquipData e1, EquipData e2) { return e2.m_score - e1.m_score; });
            if (bestEds.Count > 0)
                return bestEds[0];
        }
        else
        {
            List<EquipData> bestEds = new List<EquipData>();
            for (int i = 0; i < m_equipDatas[(int)EquipPos.Unequiped].Count; ++i)
            {
                EquipData cur = m_equipDatas[(int)EquipPos.Unequiped][i];
                if (cur.m_tableData.pos == (int)realPos && CheckIsBetter(cur, pos))
                {
                    bestEds.Add(cur);
                }
            }
            bestEds.Sort(delegate(EquipData e1, EquipData e2) { return e2.m_score - e1.m_score; });
            if (bestEds.Count > 0)
                return bestEds[0];
        }
        return null;
    }

    /// <summary>
    /// PVP and Snatch return the secondary slot when their swap flag is set. With needDefault, in
    /// game, main city, PVP or guild territory states, an unusable main weapon is replaced by the
    /// default weapon data of the player's profession, an object this system does not store.
    /// </summary>
    public EquipData GetMainWeapon(WeaponSwapType type = WeaponSwapType.Normal, bool needDefault = true)
    {
        if (m_equipDatas == null)
        {
            return null;
        }

        EquipData main = null;
        if (type == WeaponSwapType.Normal || type == WeaponSwapType.InBattle)
        {
            main = m_equipDatas[(int)EquipPos.MainWeapon][0];
        }
        else if (type == WeaponSwapType.PVP)
        {
            if (GetSwapedWeapon(type))
            {
                main = GetSecondaryWeapon();
            }
            else
            {
                main = m_equipDatas[(int)EquipPos.MainWeapon][0];
            }
        }
        else if (type == WeaponSwapType.Snatch)
        {
            if (GetSwapedWeapon(type))
            {
                main = GetSecondaryWeapon();
            }
            else
            {
                main = m_equipDatas[(int)EquipPos.MainWeapon][0];
            }
        }
        if (needDefault)
        {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState
                || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState
                || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState
                || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
            {
                if (!CheckEquipAvailable(main))
                {
                    int id = CAccMgr.Instance.Profession;
                    main = AuthCharacter.Instance.GetCharacterData(id).m_equipData;
                }
            }
        }
       
        return main;
    }

    /// <summary>
    /// A swapped PVP or Snatch mode returns the main weapon, defaults included. While the weapon
    /// main window is open the raw slot is returned. In a fight, an empty secondary is filled with
    /// the profession's default weapon only when that set differs from the main weapon's.
    /// </summary>
    public EquipData GetSecondaryWeapon(WeaponSwapType type = WeaponSwapType.Normal)
    {
        if (m_equipDatas == null)
        {
            return null;
        }

        EquipData second = null;
        if (type == WeaponSwapType.Normal || type == WeaponSwapType.InBattle)
        {
            second = m_equipDatas[(int)EquipPos.SecondaryWeapon][0];
        }
        else if (type == WeaponSwapType.PVP)
        {
            if (GetSwapedWeapon(type))
            {
                second = GetMainWeapon();
            }
            else
            {
                second = m_equipDatas[(int)EquipPos.SecondaryWeapon][0];
            }
        }
        else if (type == WeaponSwapType.Snatch)
        {
            if (GetSwapedWeapon(type))
            {
                second = GetMainWeapon();
            }
            else
            {
                second = m_equipDatas[(int)EquipPos.SecondaryWeapon][0];
            }
        }
        
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.weapon_main_ui_window))
            return second;

        if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.getFightType() != FIGHT_TYPE.FT_NONE)
        { 
            if(!CheckEquipAvailable(second))
            {
                int id = CAccMgr.Instance.Profession;
                CharacterData cData = AuthCharacter.Instance.GetCharacterData(id);

                if(GetMainWeapon().m_tableData.set != cData.m_equipData.m_tableData.set)
                    second = cData.m_equipData;
            }
        }

        return second;
    }

    /// <summary>
    /// Cutscenes force close range. Otherwise the main weapon's table damage type is used, and
    /// normal when it has no table data.
    /// </summary>
    public int GetCurrentDamageType()
    {
        if (m_equipDatas == null)
        {
            return (int)EquipDamType.normal;
        }

        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return (int)EquipDamType.closeRange;
        }
        EquipData weapon = GetMainWeapon();
        if (weapon.m_tableData != null)
        {
            return weapon.m_tableData.damtype;
        }
        return (int)EquipDamType.normal;
    }

    /// <summary>
    /// This filters on the table position, because AddUnEquipedEquip sets m_pos to Unequiped for
    /// every bag item.
    /// </summary>
    public void GetUnequipedWeaponsBySet(ref List<EquipData> weapons, int set)
    {
        if (m_equipDatas[(int)EquipPos.Unequiped].Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_equipDatas[(int)EquipPos.Unequiped].Count; ++i)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.Unequiped][i];
            if (ed == null)
                continue;
            if (ed.m_tableData != null && (ed.m_tableData.pos == (int)EquipPos.MainWeapon || ed.m_tableData.pos == (int)EquipPos.SecondaryWeapon))
            {
                if (ed.m_tableData.set == set)
                    weapons.Add(ed);
            }
        }
    }

    /// <summary>
    /// Appends every bag item whose table slot is a weapon slot, of any set.
    /// </summary>
    public void GetUnequipedWeapon(ref List<EquipData> weapons)
    {
        for (int i = 0; i < m_equipDatas[(int)EquipPos.Unequiped].Count; ++i)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.Unequiped][i];
            if (ed == null)
                continue;
            if (ed.m_tableData != null && (ed.m_tableData.pos == (int)EquipPos.MainWeapon || ed.m_tableData.pos == (int)EquipPos.SecondaryWeapon))
                weapons.Add(ed);
        }
    }

    

    /// <summary>
    /// Flips the InBattle flag and swaps the two weapon slots locally, with no server message.
    /// Calling it twice restores the original layout, which CheckSwitchWeaponInBattle relies on.
    /// isNeedSend only controls the WeaponChange event.
    /// </summary>
    public void SwitchWeaponInBattle(bool isNeedSend = true)
    {
        SwapWeapon(WeaponSwapType.InBattle, isNeedSend);
        EquipData mainWeapon = GetEquipedEquip((int)EquipPos.MainWeapon);
        EquipData secondaryWeapon = GetEquipedEquip((int)EquipPos.SecondaryWeapon);
        AddEquipedEquip(mainWeapon, EquipPos.SecondaryWeapon);
        AddEquipedEquip(secondaryWeapon, EquipPos.MainWeapon);
    }

    /// <summary>
    /// 武器交换
    /// </summary>
    /// <param name="type"></param>
    public void SwapWeapon(WeaponSwapType type, bool isNeedSend = true)
    {
        // PVP and Snatch flip their flag only after the server replies, raise SwapWeapon and skip
        // WeaponChange. Normal and InBattle flip at once and do not move slot data here.
        if (type == WeaponSwapType.PVP || type == WeaponSwapType.Snatch)
        {
            ReqSwapWeapon(type, delegate(SCPackage msg)
            {
                SetSwapedWeapon(type, !GetSwapedWeapon(type));
                EventSys.Instance.AddEvent(EEventType.SwapWeapon, type);
            });
            return;
        }
        else
        {
            SetSwapedWeapon(type, !GetSwapedWeapon(type));
        }

        if (isNeedSend)
        {
            EventSys.Instance.AddEvent(EEventType.WeaponChange);
        }
    }
    #endregion

    #region red point
    /// <summary>
    /// With nothing dirty the cached answer is returned. A level-only change keeps an existing red
    /// point without recomputing. Otherwise both flags are cleared and the checks run in order,
    /// upgrade or awake, then better gear, then compose, stopping at the first hit.
    /// </summary>
    public bool CheckRedPoint()
    {
        if (!m_dataUpdate && !m_levelUpdate)
            return m_hasRedPoint;
        if (m_levelUpdate && !m_dataUpdate && m_hasRedPoint)
        {
            m_levelUpdate = false;
            return m_hasRedPoint;
        }
        m_dataUpdate = false;
        m_levelUpdate = false;
        m_hasRedPoint = false;

        if (CheckUpgradeAndAwakeRedPoint())
        {
            m_hasRedPoint = true;
            return m_hasRedPoint;
        }
        if (CheckBetterRedPoint())
        {
            m_hasRedPoint = true;
            return m_hasRedPoint;
        }

        if (CheckComposeRedPoint())
        {
            m_hasRedPoint = true;
            return m_hasRedPoint;
        }
        return m_hasRedPoint;
    }

    /// <summary>
    /// Adds red points from clothes, wings, WeaponSys and titles to this system's own.
    /// </summary>
    public bool CheckRoleRedPoint()
    {
        if (CheckRedPoint() || CClothesSys.Instance.CheckClothesTabRedPoint() || CClothesSys.Instance.CheckWingCanAdvOrLvUp() || WeaponSys.CreateInstance().CheckEquipCanBetter()
            || CPlayerTitleSys.Instance.CheckAllTitleRedPoint()) return true;
        return false;
    }

    /// <summary>
    /// Indexes every worn slot directly, so it needs a loaded snapshot. True when any usable worn
    /// item can gain strength, awaken or level up.
    /// </summary>
    public bool CheckUpgradeAndAwakeRedPoint()
    {
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            if (m_equipDatas[i].Count > 0)
            {
                EquipData ed = m_equipDatas[i][0];
                if (CheckEquipAvailable(ed))
                {
                    if (CheckCanUpgradeLevelUp(ed) || CheckCanAwake(ed) || CheckCanUpLevel(ed))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when any usable bag item beats the worn gear by CheckIsBetter.
    /// </summary>
    public bool CheckBetterRedPoint()
    {
        TortaDorList<EquipData> list = m_equipDatas[0];
        for (int i = 0; i < list.Count; ++i)
        {
            EquipData ed = list[i];
            if (CheckEquipAvailable(ed) && CheckIsBetter(ed))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Collects debris items in the pack and asks whether any of them can be compounded.
    /// </summary>
    public bool CheckComposeRedPoint()
    {
        List<WeaponBagItem> wbis = new List<WeaponBagItem>();
        GetBagItems(ref wbis, CheckTypeIsDebrisItem);
        return CheckCanCompound(wbis);
    }
    #endregion

    /// <summary>
    /// 根据武器类型（EquipWeaponType）得到武器的攻击距离
    /// </summary>
    /// <returns></returns>
    public float GetCurrentWeaponAttackDistance()
    {
        // A cutscene without a main weapon set uses the Katana distance.
        int set = GetCurMainWeaponSet();
        if (set == 0 && CutSceneSys.Instance.CheckIsInCutScene())
            set = (int)EquipWeaponType.EWT_Katana;
        return GetAttackDistanceByWeaponSet(set);
    }

    /// <summary>
    /// Each known set reads its distance constant; an unknown set gives 0.
    /// </summary>
    public static float GetAttackDistanceByWeaponSet(int curWeaponSet)
    {
        float dis = 0;
        switch (curWeaponSet)
        {
            case (int)EquipWeaponType.EWT_Katana: dis = ConstantsData.GetValue((int)EnumConstants.EC_KnifeChargeMaxDis); break;
            case (int)EquipWeaponType.EWT_Fan: dis = ConstantsData.GetValue((int)EnumConstants.EC_FanAttackDis); break;
            case (int)EquipWeaponType.EWT_Double: dis = ConstantsData.GetValue((int)EnumConstants.EC_DoubleKnifeMaxDis); break;
            case (int)EquipWeaponType.EWT_Bow: dis = ConstantsData.GetValue((int)EnumConstants.EC_ArcherMaxAttDis); break;
            case (int)EquipWeaponType.EWT_Gloves: dis = ConstantsData.GetValue((int)EnumConstants.EC_GloveChargeMaxDis); break;
            case (int)EquipWeaponType.EWT_Gun: dis = ConstantsData.GetValue((int)EnumConstants.EC_GunAttackDic); break;
            default: break;
        }
        return dis;
    }

    /// <summary>
    /// 获取所有装备评分总和
    /// </summary>
    /// <returns></returns>
    public int GetCurCombatValue()
    {
        // Recalculates each worn slot's score before adding it, placeholders included.
        if (m_equipDatas == null)
        {
            return 0;
        }

        int value = 0;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            TortaDorList<EquipData> list = m_equipDatas[i];
            if (list.Count > 0)
            {
                EquipData ed = list[0];
                ed.CalcScore();
                value += ed.m_score;
            }
        }
        return value;
    }

    /// <summary>
    /// 强化达到多少星的装备数量
    /// </summary>
    /// <param name="starLevel"></param>
    /// <returns></returns>
    public int GetReachSpecialStarNumEquipNum(int starLevel)
    {
        // Counts usable worn items whose table star is at least starLevel.
        int count = 0;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = this.GetEquipedEquip(i);
            if (CheckEquipAvailable(ed) && ed.m_tableData.star >= starLevel)
            {
                ++count;
            }
        }
        return count;
    }
    /// <summary>
    /// 装备所有的星级总和
    /// </summary>
    /// <returns></returns>
    public int GetAllEquipStars()
    {
        // Skips slots without table data.
        int allEquipStar = 0;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = this.GetEquipedEquip(i);
            if (ed != null && ed.m_tableData != null)
            {
                allEquipStar += ed.m_tableData.star;
            }
        }
        return allEquipStar;
    }

    /// <summary>
    /// 获取强化最低的装备
    /// </summary>
    /// <returns></returns>
    public EquipData GetLowLvEquip()
    {
        // Only a strictly lower strength level replaces the pick, so ties keep the lowest slot
        // number. Example: levels 5, 3, 3 pick slot 2. Returns null when no slot is usable.
        int pos = -1;
        int level = int.MaxValue;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            TortaDorList<EquipData> datas = m_equipDatas[i];
            if (datas.Count > 0 && CheckEquipAvailable(datas[0]) && Math.Min(level, datas[0].m_strengthLv) < level)
            {
                pos = i;
                level = datas[0].m_strengthLv;
            }
        }
        if (pos == -1)
            return null;
        return m_equipDatas[pos][0];
    }
    /// <summary>
    /// 获取最低分的可以进阶的装备数据
    /// </summary>
    /// <returns></returns>
    public EquipData GetCanAwakeLowScoreEquipData()
    {
        // Sorts ascending by score, recalculated inside the comparer, so index 0 is the
        // lowest-scoring worn item that can awaken now.
        List<EquipData> eds = new List<EquipData>();
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            if (m_equipDatas[i].Count > 0 && CheckCanAwake(m_equipDatas[i][0]))
            {
                eds.Add(m_equipDatas[i][0]);
            }
        }
        if (eds.Count == 0)
            return null;
        eds.Sort(delegate(EquipData d_1, EquipData d_2)
        {
            d_1.CalcScore();
            d_2.CalcScore();
            return d_1.m_score.CompareTo(d_2.m_score);
        });
        return eds[0];
    }

    /// <summary>
    /// 获取最低分的可以进阶的装备数据
    /// </summary>
    /// <returns></returns>
    public EquipData GetEquipCanAwakeLowScoreEquipData()
    {
        // Same as GetCanAwakeLowScoreEquipData, but only checks that the table allows awakening,
        // not that materials are there.
        List<EquipData> eds = new List<EquipData>();
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            if (m_equipDatas[i].Count > 0 && CheckCanAwakeInConfig(m_equipDatas[i][0]))
            {
                eds.Add(m_equipDatas[i][0]);
            }
        }
        if (eds.Count == 0)
            return null;
        eds.Sort(delegate(EquipData d_1, EquipData d_2)
        {
            d_1.CalcScore();
            d_2.CalcScore();
            return d_1.m_score.CompareTo(d_2.m_score);
        });
        return eds[0];
    }

    public static EquipData GetEquipFromID(int weaponID)
    {
        // Builds a detached main-weapon EquipData that is not stored anywhere.
        return new EquipData(new Equip() { equip_id = weaponID, pos = (int)EquipPos.MainWeapon});
    }

    /// <summary>
    /// 根据pos获取装备信息   目前只有主武器可以使用
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="di"></param>
    /// <returns></returns>
    public static EquipData GetEquipFromDetailInfo(EquipPos pos, DetailInfo di, bool needCalAttr = true, bool needDefault = true)
    {
        // Returns the first new_equips entry at pos. For the main weapon with needDefault, an
        // unusable or missing entry becomes the avatar's default weapon. Other missing positions
        // return null.
        for (int i = 0; i < di.new_equips.Count; ++i)
        {
            Equip equip = di.new_equips[i];
            if (equip.pos == (int)pos)
            {
                EquipData ed = new EquipData(equip, needCalAttr);
                if (pos == EquipPos.MainWeapon && needDefault && !CheckEquipAvailable(ed))
                {
                    ed.SetEquipID(GetDefaultWeaponID(di.avatar));
                }
                return ed;
            }
        }
        if (pos == EquipPos.MainWeapon && needDefault)
        {
            return new EquipData(GetDefaultWeaponID(di.avatar));
        }
        return null;
    }

    private static int GetDefaultWeaponID(Avatar avatar)
    {
        return GetDefaultWeaponID(avatar.id);
    }

    /// <summary>
    /// Creates an AuthCharacter on a new GameObject when no instance exists. Returns the fixed id
    /// 809000 when the instance, the avatar row or the character data is missing.
    /// </summary>
    public static int GetDefaultWeaponID(int avatarId)
    {
        if (AuthCharacter.Instance == null)
        { 
            GameObject go = new GameObject();
            AuthCharacter authChar = go.AddComponent<AuthCharacter>();
            authChar.InitInstance();
        }
        if (null == AuthCharacter.Instance)
            return 809000;
        ResAvatar resAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarId);
        if (resAvatar == null)
            return 809000;
        CharacterData cData = AuthCharacter.Instance.GetCharacterData(resAvatar.profession);
        if (cData == null)
            return 809000;
        return cData.m_equipId;
    }

    /// <summary>
    /// An item counts as usable only with a nonzero equip_id and table data, which is why equip_id
    /// 0 placeholders read as empty slots.
    /// </summary>
    public static bool CheckEquipAvailable(EquipData ed)
    {
        return (ed != null && ed.m_equipID != null && ed.m_equipID.equip_id != 0 && ed.m_tableData != null);
    }
    
    /// <summary>
    /// Identity means equal equip_id, case_id and identifier; null on either side is false.
    /// </summary>
    public static bool CheckEquipEqual(EquipData ed1, EquipData ed2)
    {
        if (ed1 == null || ed2 == null)
        {
            return false;
        }
        return ed1.m_equipID.equip_id == ed2.m_equipID.equip_id && ed1.m_equipID.case_id == ed2.m_equipID.case_id && ed1.m_identifier == ed2.m_identifier;
    }

    /// <summary>
    /// A fresh item gives only its table exp. Otherwise the exp of every finished level is scaled
    /// by costc and the EC_QH_Percent constant, then table exp and scaled current exp are added.
    /// Example: level 2 with level exps 100 and 150, costc 1, percent 0.8, table exp 50, m_exp 20
    /// gives (int)(250*0.8) + 50 + (int)(20*0.8) = 266.
    /// </summary>
    public static int CalcExpProvide(EquipData mat)
    {
        if (mat.m_strengthLv <= 0 && mat.m_exp == 0)
        {
            return mat.m_tableData.exp;
        }

        int exp = 0;
        for(int i = 0; i < mat.m_strengthLv; ++i)
        {
            EquipUpgrade rEqui = GetEquipUpgradeConfig(i);
            if(rEqui != null)
            {
                exp += rEqui.exp;
            }
        }

        return (int)(exp * mat.m_tableData.costc * ConstantsData.GetValue((int)EnumConstants.EC_QH_Percent)) + mat.m_tableData.exp + (int)(mat.m_exp * ConstantsData.GetValue((int)EnumConstants.EC_QH_Percent));
    }

    /// <summary>
    /// Money for feeding mat into target, derived from mat's provided exp.
    /// </summary>
    public static int CalcStrengthMoney(EquipData mat, EquipData target)
    {
        return CalcStrengthMoney(CalcExpProvide(mat), target);
    }
    
    /// <summary>
    /// 强化需要消耗的游戏币
    /// </summary>
    /// <param name="exp">强化提供的经验</param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static int CalcStrengthMoney(int exp, EquipData target)
    {
        // Charges each level's cost in proportion to the exp spent in it, then multiplies by costc
        // and rounds. Example: level config exp 100, cost 1000, costc 1, m_exp 40 and 90 exp. 60
        // finishes the level for 600. The other 30 of the next level's 200 costs 300, so the total
        // is 900. A missing next level stops charging.
        if (exp <= 0 || target == null || target.m_tableData == null)
        {
            return 0;
        }
        float cost = 0;
        int lev = target.m_strengthLv;
        EquipUpgrade config = GetEquipUpgradeConfig(lev);
        if (config == null)
        {
            return 0;
        }
        int needExp = (int)(config.exp * target.m_tableData.costc + 0.5f);
        int expLeft = needExp - target.m_exp;
        if (exp > expLeft)
        {
            exp -= expLeft;
            cost = (float)expLeft / needExp * config.cost;
            while (exp > 0)
            {
                config = GetEquipUpgradeConfig(++lev);
                if (config == null)
                {
                    break;
                }
                needExp = (int)(config.exp * target.m_tableData.costc + 0.5f);
                if (exp > needExp)
                {
                    cost += config.cost;
                }
                else
                { 
                    cost += (float)exp / needExp * config.cost;
                }
                exp -= needExp;
            }
        }
        else
        {
            cost = (float)exp / needExp * config.cost;
        }
        return (int)(cost * target.m_tableData.costc + 0.5f);
    }

    /// <summary>
    /// 计算回收价格
    /// </summary>
    /// <param name="ed"></param>
    /// <param name="configPrice"></param>
    /// <returns></returns>
    public static int CalcSellPrice(EquipData ed, bool configPrice = true)
    {
        // Adds the refund share of every finished level's cost, plus the current level's cost
        // scaled by m_exp over that level's need. Example: level 1, costs 100 and 200, level-1 exp
        // 50, costc 1, percent 0.5, m_exp 25, price 30 gives 30 + 50 + 50 = 130. Unusable items
        // sell for 0.
        if (!CheckEquipAvailable(ed))
        {
            return 0;
        }
        float price = configPrice ? ed.m_tableData.price : 0;
        if (ed.m_strengthLv > 0)
        {
            for (int i = 0; i <= ed.m_strengthLv; ++i)
            {
                EquipUpgrade upgradeRes = GetEquipUpgradeConfig(i);
                if (upgradeRes != null)
                {
                    if (i == ed.m_strengthLv)
                    {
                        price += upgradeRes.cost * ed.m_tableData.costc * (float)ConstantsData.GetValue((int)EnumConstants.EC_QHHC_Percent) * ed.m_exp / (upgradeRes.exp * ed.m_tableData.costc);
                    }else
                    {
                        price += upgradeRes.cost * ed.m_tableData.costc * (float)ConstantsData.GetValue((int)EnumConstants.EC_QHHC_Percent);
                    }
                }
            }
        }
        return (int)(price + 0.5f);
    }

    /// <summary>
    /// 计算回收价格
    /// </summary>
    /// <param name="eds"></param>
    /// <param name="configPrice"></param>
    /// <returns></returns>
    public static int CalcSellPrice(List<EquipData> eds, bool configPrice = true)
    {
        // Sum of the single-item prices.
        int sellPrice = 0;
        for (int i = 0; i < eds.Count; ++i)
        {
            sellPrice += CalcSellPrice(eds[i], configPrice);
        }
        return sellPrice;
    }

    /// <summary>
    /// Gathers every exp source, pack strong materials and bag equipment below quality 3, grouped
    /// by exp per unit. It needs enough total exp to finish the current level, and the smallest
    /// unit must fit in the room left up to the player's level cap. It then adds units until the
    /// level is reached, caps the amount at just under the following level, and checks money.
    /// Example: 60 exp needed with three 25-exp units gives 75, priced with CalcStrengthMoney.
    /// </summary>
    public bool CheckCanUpgradeLevelUp(EquipData ed)
    {
        EquipUpgrade now = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv + 1);
        EquipUpgrade pre = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv);
        if (now == null || pre == null)
        {
            return false;
        }
        if (now.level > CAccMgr.Instance.Level || pre.level > CAccMgr.Instance.Level)
        {
            return false;
        }
        //装备能增加的经验最大值
        int maxExp = System.Int32.MaxValue;
        //放入经验物品后，可以提供的经验值
        int expAdd = 0;
        //经验道具格式化
        Dictionary<int, int> itemFormatDatas = new Dictionary<int, int>();
        for (int n = 0; n < PackSys.CreateInstance().m_packItemKeyList.Count; ++n)
        {
            BagItem bi = PackSys.CreateInstance().GetItemByID(PackSys.CreateInstance().m_packItemKeyList[n]);
            if (bi == null)
            {
                continue;
            }
            ResItem rit = ResourceSys.Instance.GetEntry<ResItemsList>(bi.id) as ResItem;
            if (rit != null)
            {
                if (EquipSys.CheckTypeIsUpgradeMaterial((ITEM_TYPE)rit.type))
                {
                    expAdd += rit.attr[0] * bi.num;
                    if (itemFormatDatas.ContainsKey(rit.attr[0]))
                    {
                        itemFormatDatas[rit.attr[0]] += bi.num;
                    }
                    else
                    {
                        itemFormatDatas.Add(rit.attr[0], bi.num);
                    }
                }
            }
        }
        //装备经验道具格式化
        for (int c = 0; c < m_equipDatas[(int)EquipPos.Unequiped].Count; ++c)
        {
            EquipData equip = m_equipDatas[(int)EquipPos.Unequiped][c];
            if (EquipSys.CheckEquipAvailable(equip) && equip.m_tableData.quality < 3)
            {
                int exp = EquipSys.CalcExpProvide(equip);
                expAdd += exp;
                if (itemFormatDatas.ContainsKey(exp))
                {
                    itemFormatDatas[exp] += 1;
                }
                else
                {
                    itemFormatDatas.Add(exp, 1);
                }
            }
        }

        if (itemFormatDatas.Count > 0)
        {
            //格式化后经验道具按照从小到大排序
            List<KeyValuePair<int, int>> kvs = new List<KeyValuePair<int, int>>(itemFormatDatas);
            // Rebuilt from the sorted list so the map is filled in ascending key order, and kvs[0]
            // gives the smallest unit.
            kvs.Sort(delegate (KeyValuePair<int, int> kv1, KeyValuePair<int, int> kv2) {
                return kv1.Key - kv2.Key;
            });
            itemFormatDatas.Clear();
            foreach (KeyValuePair<int, int> item in kvs)
            {
                itemFormatDatas.Add(item.Key, item.Value);
            }
            maxExp = kvs[0].Key;
        }
        //当前等级升级所需经验值
        EquipUpgrade curExpData = GetEquipUpgradeConfig(ed.m_strengthLv);
        float curLeftExp = curExpData.exp * ed.m_tableData.costc;
        //剩余未升级的exp
        float leftExp = curLeftExp - ed.m_exp;
        //下一级等级
        int nextLv = ed.m_strengthLv;
        //当前升级所需要的exp
        EquipUpgrade nextExpData = GetEquipUpgradeConfig(++nextLv);
        float nextLeftExp = nextExpData.exp * ed.m_tableData.costc;
        // Adds the exp of every later level whose player level requirement is met, giving the room
        // left before the cap.
        while (nextExpData != null && nextExpData.level <= CAccMgr.Instance.Level)
        {
            leftExp += nextExpData.exp * ed.m_tableData.costc;
            nextExpData = GetEquipUpgradeConfig(++nextLv);
        }
        if (ed.m_exp + expAdd >= curLeftExp && maxExp <= leftExp)
        {
            //理论上可升级一级
            float needExp = curLeftExp - ed.m_exp;

            //当前exp+expAdd能升级几级
            int calcExp = 0;
            foreach (KeyValuePair<int,int> kv in itemFormatDatas)
            {
                //批量加入物品
                for(int n = 0; n < kv.Value; ++n)
                {
                    calcExp += kv.Key;
                    if (calcExp >= needExp)
                    {
                        if (calcExp - needExp >= nextLeftExp)
                        {
                            // Caps the amount one below the exp that would also finish the next
                            // level.
                            calcExp = (int)needExp + (int)nextLeftExp - 1;
                        }
                        int money = PackSys.CreateInstance().GetMoney();
                        int money2 = EquipSys.CalcStrengthMoney(calcExp, ed);
                        return money >= money2;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Each config lookup returns null for a missing row or one of another type.
    /// </summary>
    public static ResItem GetEquipConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResItemsList>(id);
        if (entry == null)
        {
            return null;
        }
        return entry as ResItem;
    }

    public static EquipUpgrade GetEquipUpgradeConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResEquipUpgradeList>(id);
        if (entry == null)
        {
            return null;
        }
        return entry as EquipUpgrade;
    }

    public static ResEquipQuality GetEquipPromotionConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResEquipQualityList>(id);
        if (entry == null)
        {
            return null;
        }
        return entry as ResEquipQuality;
    }

    public static ResWeaponSeries GetWeaponUnlockConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResWeaponSeriesList>(id);
        if (entry == null)
        {
            return null;
        }
        return entry as ResWeaponSeries;
    }

    public static ResEquipLevelup GetEquipLevelUpConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResEquipLevelupList>(id);
        if (entry == null)
        {
            return null;
        }
        return entry as ResEquipLevelup;
    }

    /// <summary>
    /// 能否吃经验
    /// </summary>
    /// <param name="ed"></param>
    /// <param name="exp"></param>
    /// <returns></returns>
    public static bool CanAddExp(EquipData ed, int exp)
    {
        // Simulates spending exp level by level and checks that the level reached is allowed at
        // the player's level. Example: level 2 needs 100, m_exp 30, exp 200: 70 finishes level 2,
        // 120 finishes level 3, 10 remains in level 4, so level 4's requirement decides. Zero or
        // negative exp is true. A missing level row is false.
        if (ed == null || ed.m_tableData == null)
        {
            return false;
        }

        if (exp <= 0)
        {
            return true;
        }
        int lev = ed.m_strengthLv;
        EquipUpgrade config = EquipSys.GetEquipUpgradeConfig(lev);
        if (config == null)
        {
            return false;
        }
        float needExp = config.exp * ed.m_tableData.costc;
        int expLeft = (int)needExp - ed.m_exp;
        exp -= expLeft;
        while (exp >= 0)
        {
            config = EquipSys.GetEquipUpgradeConfig(lev + 1);
            if (config == null)
            {
                return false;
            }
            needExp = config.exp * ed.m_tableData.costc;
            exp -= (int)needExp;
            lev++;
        }
        config = EquipSys.GetEquipUpgradeConfig(lev);
        if (config == null)
        {
            return false;
        }
        return config.level <= CAccMgr.Instance.Level;
    }

    /// <summary>
    /// Compares pack money with CalcStrengthMoney for this exp.
    /// </summary>
    public static bool CheckHasEnoughMoneyStrength(int exp, EquipData ed)
    {
        int money = CalcStrengthMoney(exp, ed);
        return PackSys.CreateInstance().GetMoney() >= money;
    }

    /// <summary>
    /// Worn items have case_id 0 and cannot be sold.
    /// </summary>
    public static bool CheckCanSell(EquipData ed)
    {
        return ed.m_equipID.case_id != 0; 
    }

    /// <summary>
    /// 根据套装类型获取一件装备
    /// </summary>
    /// <param name="set"></param>
    /// <returns></returns>
    public static EquipData GetWeaponBySet(int set)
    {
        // Returns the first equipment of this set that the table enumeration yields, or null.
        foreach (var keyValue in ResourceSys.Instance.GetTable<ResItemsList>())
        {
            ResItem rit = keyValue.Value as ResItem;
            if (rit == null) continue;
            if (rit.type != (int)ITEM_TYPE.TYPE_Equip)
                continue;
            if (rit.set != set)
                continue;
            return new EquipData(rit.ID);
        }
        return null;
    }

    /// <summary>
    /// 检查是否能一键合成
    /// </summary>
    /// <param name="wbis"></param>
    /// <returns></returns>
    public static bool CheckCanCompound(List<WeaponBagItem> wbis)
    {
        // Fetches the compose table once and passes it to each per-item check.
        if (wbis == null)
        {
            return false;
        }
        Dictionary<object, IExtensible> allComposes = ResourceSys.Instance.GetTable<ResComposeList>();
        for (int i = 0; i < wbis.Count; ++i)
        {
            if (CheckCanCompound(wbis[i], wbis, allComposes))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares wbi against the debris items currently in the pack.
    /// </summary>
    public bool CheckCanCompound(WeaponBagItem wbi)
    {
        List<WeaponBagItem> wbis = new List<WeaponBagItem>();
        GetBagItems(ref wbis, CheckTypeIsDebrisItem);
        return CheckCanCompound(wbi, wbis);
    }

    /// <summary>
    /// Only item types 90, TYPE_17, ForUse and TreasureMap are considered. A recipe matches when it
    /// is marked isarrow, lists this item among its costs with a count the stack covers, and every
    /// other cost is in the pack in sufficient number.
    /// </summary>
    public static bool CheckCanCompound(WeaponBagItem wbi, List<WeaponBagItem> wbis, Dictionary<object, IExtensible> composeTable = null)
    {
        if (wbi == null)
        {
            return false;
        }
        if (wbi.m_type != 90 && wbi.m_type != (int)ITEM_TYPE.TYPE_17 && wbi.m_type != (int)ITEM_TYPE.TYPE_ForUse && wbi.m_type != (int)ITEM_TYPE.TYPE_TreasureMap)
        {
            return false;
        }
        if (composeTable == null)
        {
            composeTable = ResourceSys.Instance.GetTable<ResComposeList>();
        }
        foreach (var keyValue in composeTable)
        {
            Compose compose = keyValue.Value as Compose;
            if (compose == null) continue;

            bool thisCheck = false;
            for (int j = 0; j < compose.cost.Count; ++j)
            {
                //箭矢独立出来，可跳跃性合成
                if (compose.isarrow == 1 && compose.cost[j].id == wbi.m_item.ID && compose.cost[j].num <= wbi.m_num)
                {
                    thisCheck = true;
                    break;
                }
                thisCheck &= thisCheck;
            }
            if (!thisCheck)
                continue;

            bool enoughCost = true;
            for (int j = 0; j < compose.cost.Count; ++j)
            {
                if (compose.cost[j].id != wbi.m_item.ID && PackSys.CreateInstance().GetItemByID(compose.cost[j].id).num < compose.cost[j].num)
                {
                    enoughCost = false;
                    break;
                }
            }
            if (!enoughCost)
                continue;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取满足条件的背包道具
    /// </summary>
    /// <param name="wbis"></param>
    /// <param name="cb"></param>
	public static void GetBagItems(ref List<WeaponBagItem> wbis, CheckBagItemType cb)
    {
        // Appends, without clearing, one entry per pack resource item that has a positive count
        // and passes cb.
        if (cb == null)
        {
            return;
        }

        TortaDorList<ResItem> ld = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < ld.Count; ++i)
        {
            int type = ld[i].type;
            int count = PackSys.CreateInstance().GetItemByID(ld[i].ID).num;
            if (count > 0 && cb((ITEM_TYPE)type))
            {
                WeaponBagItem item = new WeaponBagItem();
                item.m_item = ld[i];
                item.m_icon = item.m_item.icon;
                item.m_quality = item.m_item.quality;
                item.m_num = count;
                item.m_type = item.m_item.type;
                wbis.Add(item);
            }
        }
    }
    /// <summary>
    /// 检测获得的道具是否可以加入需要提示的道具
    /// </summary>
    /// <param name="bi"></param>
    /// <returns></returns>
    public static bool CheckCanAddToRemindItems(BagItem bi)
    {
        // Only the listed item types, plus the single id 400010, can be queued; the ids 100000,
        // 100030 and 100010 are then excluded.
        ResItem rit = ResourceSys.Instance.GetEntry<ResItemsList>(bi.id) as ResItem;
        if (rit == null)
            return false;
        if (rit.type != (int)ITEM_TYPE.TYPE_NewWeaponGetUICase && rit.type != (int)ITEM_TYPE.TYPE_Bag && rit.type != (int)ITEM_TYPE.TYPE_NewWeaponGetUIHeadCase && rit.type != (int)ITEM_TYPE.TYPE_23 && bi.id != 400010)
            return false;
        if (bi.id != 100000 && bi.id != 100030 && bi.id != 100010)
            return true;
        return false;
    }

    /// <summary>
    /// 装备升阶是否可以升级
    /// </summary>
    /// <param name="ed"></param>
    /// <returns></returns>
    public static bool CheckCanUpLevel(EquipData ed)
    {
        // Needs the awakening config, a level-up row for this equip_id whose needLevel the player
        // meets, and every listed cost in the pack.
        if (!CheckCanAwakeInConfig(ed))
        {
            return false;
        }
        ResEquipLevelup rEuip = GetEquipLevelUpConfig(ed.m_equipID.equip_id);
        if (rEuip == null || rEuip.needLevel > CAccMgr.Instance.Level)
        {
            return false;
        }
        for (int i = 0; i < rEuip.cost.Count; ++i)
        {
            int id = rEuip.cost[i].id;
            int needNum = rEuip.cost[i].num;

            if (PackSys.CreateInstance().GetItemByID(id).num < needNum)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 检查时候满足升级条件
    /// </summary>
    /// <param name="ed"></param>
    /// <returns></returns>
    public static bool CheckCheckCanUpLevelInConfig(EquipData ed, bool realCanUp = true)
    {
        // realCanUp asks whether a level-up row exists; otherwise table quality at least
        // PROMONTION_MIN_QUALITY decides.
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }

        if (realCanUp)
            return GetEquipLevelUpConfig(ed.m_equipID.equip_id) != null;
        else
            return ed.m_tableData.quality >= EquipSys.PROMONTION_MIN_QUALITY;
    }

    public ResEquipSuitBuff GetSelfEquipSuitBuffItem(int pos = -1, EquipData otherED = null)
    {
        // Takes the minimum quality, star and equip level across worn slots, with otherED standing
        // in at pos for a what-if check. Any empty slot sets quality and star to 0. Quality is
        // capped at 7 and level rounded down to tens, so levels 47, 52, 60 give 40. A missing row
        // yields a blank buff, so callers can still read score.
        int starValue = int.MaxValue;
        int qualityValue = int.MaxValue;
        int levelValue = int.MaxValue;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            EquipData curEquip = pos == i ? otherED : Instance.GetEquipedEquip(i);
            if (curEquip == null || curEquip.m_tableData == null)
            {
                qualityValue = 0;
                starValue = 0;
                break;
            }
            if (curEquip.m_tableData.quality < qualityValue)
                qualityValue = curEquip.m_tableData.quality;
            if (curEquip.m_tableData.star < starValue)
                starValue = curEquip.m_tableData.star;
            if (curEquip.m_tableData.equiplevel < levelValue)
                levelValue = curEquip.m_tableData.equiplevel;
        }    

        ResEquipSuitBuffID eID = new ResEquipSuitBuffID();
        eID.quality = qualityValue;
        if (eID.quality > 7)
        {
            eID.quality = 7;
        }
        eID.star = starValue;
        eID.equiplevel = (levelValue / 10) * 10;
        ResEquipSuitBuff equipSuitBuff = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(eID);
        if (equipSuitBuff == null)
        {
            equipSuitBuff = new ResEquipSuitBuff();
        }
        return equipSuitBuff;
    }

    public void CheckNeedShowSuitActive()
    {
        // Opens the suit activation window only when the suit star passes the stored one, and
        // stores the new star first, so each new star is announced once.
        ResEquipSuitBuff esb = EquipSys.Instance.GetSelfEquipSuitBuffItem();
        if(esb == null || esb.ID == null || esb.ID.quality == 0)
        {
            return;
        }
        if(ClientDataSys.Instance.GetSuitStar() < esb.ID.star)
        {
            ClientDataSys.Instance.SetSuitStar(esb.ID.star);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.suit_activate_ui_window, true);
        }
    }

    public ResEquipSuitBuff GetEquipSuitBuffItem(TortaDorDictionary<int, TortaDorList<EquipData>> equipDatas)
    {
        // Same minimum-and-round rule as GetSelfEquipSuitBuffItem, over a dictionary passed in.
        int starValue = int.MaxValue;
        int qualityValue = int.MaxValue;
        int levelValue = int.MaxValue;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            EquipData curEquip = Instance.GetEquipedEquip(i, equipDatas);
            if (curEquip == null || curEquip.m_tableData == null)
            {
                qualityValue = 0;
                starValue = 0;
                break;
            }
            if (curEquip.m_tableData.quality < qualityValue)
                qualityValue = curEquip.m_tableData.quality;
            if (curEquip.m_tableData.star < starValue)
                starValue = curEquip.m_tableData.star;
            if (curEquip.m_tableData.equiplevel < levelValue)
                levelValue = curEquip.m_tableData.equiplevel;
        }

        ResEquipSuitBuffID eID = new ResEquipSuitBuffID();
        eID.quality = qualityValue;
        if (eID.quality > 7)
        {
            eID.quality = 7;
        }

        eID.star = starValue;
        eID.equiplevel = (levelValue / 10) * 10;
        ResEquipSuitBuff equipSuitBuff = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(eID);
        if (equipSuitBuff == null)
        {
            equipSuitBuff = new ResEquipSuitBuff();
        }
        return equipSuitBuff;

    }

    public int GetSelfEquipSuitBuffEquipCount(ResEquipSuitBuffID eID)
    {
        // Counts worn items that meet all three thresholds of the given suit row.
        int equipCount = 0;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            EquipData curEquip = Instance.GetEquipedEquip(i);
            if (curEquip == null || curEquip.m_tableData == null)
            {
                continue;
            }
            if (curEquip.m_tableData.quality >= eID.quality
                && curEquip.m_tableData.star >= eID.star
                && curEquip.m_tableData.equiplevel >= eID.equiplevel)
            {
                equipCount++;
            }
        }
        return equipCount;
    }

    public ResEquipSuitBuff GetElsePlayerEquipSuitBuffItem(DetailInfo info)
    {
        // Positions missing from the detail info add a null entry, which GetEquipedEquip returns
        // and which sets suit quality and star to 0.
        TortaDorDictionary<int, TortaDorList<EquipData>> queryEquipDatas = new TortaDorDictionary<int, TortaDorList<EquipData>>(null, null);
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            TortaDorList<EquipData> datas = new TortaDorList<EquipData>(null, null);

            EquipData equip = EquipSys.GetEquipFromDetailInfo((EquipPos)i, info);
            datas.Add(equip);
            queryEquipDatas.Add(i, datas);
        }
        return GetEquipSuitBuffItem(queryEquipDatas);
    }

    public int GetElseEquipSuitBuffEquipCount(ResEquipSuitBuffID eID, DetailInfo detailInfo)
    {
        // Same count as GetSelfEquipSuitBuffEquipCount, over another player's detail info.
        int equipCount = 0;
        for (int i = 1; i <= (int)EquipPos.SecondaryWeapon; ++i)
        {
            EquipData curEquip = EquipSys.GetEquipFromDetailInfo((EquipPos)i, detailInfo);
            if (curEquip == null || curEquip.m_tableData == null)
            {
                continue;
            }
            if (curEquip.m_tableData.quality >= eID.quality
                && curEquip.m_tableData.star >= eID.star
                && curEquip.m_tableData.equiplevel >= eID.equiplevel)
            {
                equipCount++;
            }
        }
        return equipCount;
    }

    /// <summary>
    /// Returns index 0 of the slot list with this key. For key 0 that is the first bag entry.
    /// </summary>
    public EquipData GetEquipDataByPos(int pos)
    {
        EquipData eData = null;
        for (int i = 0; i < m_equipDatas.Count; ++i)
        {
            int key = m_equipDatas.GetKey(i);
            if (key == pos && m_equipDatas[key] != null && m_equipDatas[key].Count > 0)
            {
                eData = m_equipDatas[key][0];
                break;
            }
        }
        return eData;
    }

    /// <summary>
    /// Pairs a compose recipe with the table row of the item it produces, looked up by compose.ID
    /// in InitCompse.
    /// </summary>
    public class ComposeResData
    {
        public Compose m_composeRes;
        public ResItem m_itemRes;

        public ComposeResData(Compose cmpRes, ResItem itmRes)
        {
            this.m_composeRes = cmpRes;
            this.m_itemRes = itmRes;
        }
    }

    #region 装备界面
    /// <summary>
    /// Each entry is the start of a ten-level equip band; GetComposes matches [level, level + 10).
    /// </summary>
    public List<int> EquipMenus;

    public List<int> MountEquipMenus;

    public List<int> RedEquipMenus;

    /// <summary>
    /// Keyed by menu level plus type 1 to 7. Example: menu 30 with type 3 gives key 33.
    /// </summary>
    public Dictionary<int, List<Compose>> EquipComposeMenuDic;

    /// <summary>
    /// Compose data grouped by the produced item's table slot.
    /// </summary>
    TortaDorDictionary<int, List<ComposeResData>> EquipComposeDic;

    //内部记录装制界面红点
    private bool m_hasComposeRedPoint = false;
    /// <summary>
    /// Dirty flags for CheckCanCompose, following the same protocol as m_dataUpdate and
    /// m_levelUpdate.
    /// </summary>
    public bool m_composeDataUpdate = true;
    public bool m_composeLevelUpdate = false;

    /// <summary>
    /// Reused and cleared on each GetNowBetterCompose call, so a returned map is only valid until
    /// the next call.
    /// </summary>
    private TortaDorDictionary<int, Compose> nowComposeDic;

    private TortaDorDictionary<int, List<Compose>> MountEquipComposeDic;
    /// <summary>
    /// Menus come from comma-separated text entries; empty results fall back to the fixed lists
    /// written here.
    /// </summary>
    private void InitEquipMakeMenus()
    {
        List<int> menus = GetMenusByText(2000559);
        if (menus != null && menus.Count > 0)
        {
            EquipMenus = menus;
        }else
        {
            EquipMenus = new List<int>() { 20, 30, 40, 50, 60, 70, 80 };
        }

        List<int> mountMenus = GetMenusByText(2000560);
        if (mountMenus != null && mountMenus.Count > 0)
        {
            MountEquipMenus = mountMenus;
        }else
        {
            MountEquipMenus = new List<int>() { 50 };
        }


        List<int> redMenus = GetMenusByText(2004022);
        if (redMenus != null && redMenus.Count > 0)
        {
            RedEquipMenus = redMenus;
        }
        else
        {
            RedEquipMenus = new List<int>() { 30, 40, 50, 60, 70, 80 };
        }
    }

    /// <summary>
    /// Split returns at least one element, so the length check never skips. Any segment that is not
    /// an integer, an empty text included, makes int.Parse throw.
    /// </summary>
    private List<int> GetMenusByText(int id)
    {
        string[] mountMenuTexts = TextData.GetText(id).Split(',');
        List<int> strList = new List<int>();
        if (mountMenuTexts.Length > 0)
        {
            for (int i = 0; i < mountMenuTexts.Length; i++)
            {
                strList.Add(int.Parse(mountMenuTexts[i]));
            }
        }
        return strList;
    }

    /// <summary>
    /// Groups every recipe whose product is equipment by table slot, then fills the menu map for
    /// each band and type 1 to 7.
    /// </summary>
    void InitCompse()
    {
        InitEquipMakeMenus();
        EquipComposeMenuDic = new Dictionary<int, List<Compose>>();

        EquipComposeDic = new TortaDorDictionary<int, List<ComposeResData>>();
        List<ComposeResData> composes;
        foreach (Compose compose in ResourceSys.Instance.GetTable<ResComposeList>().Values)
        {
            ResItem rEquip = EquipSys.GetEquipConfig(compose.ID);
            if (rEquip != null && rEquip.type == (int)ITEM_TYPE.TYPE_Equip)
            {
                if (!EquipComposeDic.TryGetValue(rEquip.pos, out composes))
                {
                    composes = new List<ComposeResData>();
                    EquipComposeDic.Add(rEquip.pos, composes);
                }
                composes.Add(new ComposeResData(compose, rEquip));
            }
        }
        for (int i = 0; i < EquipMenus.Count; i++)
        {
            for (int j = 1; j <= 7; j++)
            {
                EquipComposeMenuDic.Add(EquipMenus[i] + j, GetComposes(EquipMenus[i], j));
            }
        }
    }

    /// <summary>
    /// Types 1 and 2 select quality 5, types 3 and 4 quality 7, and types 5 to 7 quality 9. Odd
    /// types other than 7 list main-weapon recipes; even types and 7 list armour. Type 6 skips
    /// slots 1, 2, 5 and 6, and type 7 skips 3, 4, 7 and 8. Example: level 40, type 3 lists quality
    /// 7 weapons of equip level 40 to 49.
    /// </summary>
    private List<Compose> GetComposes(int level, int type)
    {
        int quality = 5;
        if (type > 4)
        {
            quality = 9; //传说
        }
        else if (type > 2)
        {
            quality = 7; //稀有
        }
        int isWeapon = type == 7 || type % 2 == 0 ? 0 : 1;

        List<Compose> composes = new List<Compose>();
        List<ComposeResData> ezList;
        if (isWeapon != 0)
        {
            if (EquipComposeDic.TryGetValue((int)EquipPos.MainWeapon, out ezList))
            {
                int count = ezList.Count;
                for (int i = 0; i < count; ++i)
                {
                    ResItem rEquip = ezList[i].m_itemRes;
                    if (rEquip.equiplevel >= level && rEquip.equiplevel < level + 10 && rEquip.quality == quality)
                    {
                        composes.Add(ezList[i].m_composeRes);
                    }
                }
            }
        }
        else
        {
            for (int j = 1; j < (int)EquipPos.MainWeapon; ++j)
            {
                if (type == 6)
                {
                    if (j == 1 || j == 2 || j == 5 || j == 6)
                        continue;
                }
                if (type == 7 && (j == 3 || j == 4 || j == 7 || j == 8))
                    continue;
                if (EquipComposeDic.TryGetValue(j, out ezList))
                {
                    for (int i = 0, count = ezList.Count; i < count; ++i)
                    {
                        ResItem rEquip = ezList[i].m_itemRes;
                        if (rEquip.equiplevel >= level && rEquip.equiplevel < level + 10 && rEquip.quality == quality)
                        {
                            composes.Add(ezList[i].m_composeRes);
                        }
                    }
                }
            }
        }
        return composes;
    }

    /// <summary>
    /// Same caching rule as CheckRedPoint, combining the best craftable gear with mount equipment
    /// recipes.
    /// </summary>
    public bool CheckCanCompose()
    {
        if (!m_composeDataUpdate && !m_composeLevelUpdate)
            return m_hasComposeRedPoint;
        if (m_composeLevelUpdate && !m_composeDataUpdate && m_hasComposeRedPoint)
        {
            m_composeLevelUpdate = false;
            return m_hasComposeRedPoint;
        }
        m_composeDataUpdate = false;
        m_composeLevelUpdate = false;

        m_hasComposeRedPoint = EquipSys.CheckCanCompose(GetNowBetterCompose()) || CheckMountEquipMakeRP();
        return m_hasComposeRedPoint;
    }

    /// <summary>
    /// 获取当前玩家装备制作的最佳武器
    /// </summary>
    /// <returns></returns>
    public TortaDorDictionary<int, Compose> GetNowBetterCompose()
    {
        // Recipes are tried from the end of each slot's list. For armour, the first one that does
        // not beat the worn item ends the search, and the first affordable one is chosen. For
        // weapons, main and secondary are tracked separately. state remembers the main check's
        // affordability for the same recipe, 1 affordable and -1 not. The main slot only takes the
        // main weapon's set, and the secondary its own set, or any wearable set when empty.
        if (nowComposeDic == null)
        {
            nowComposeDic = new TortaDorDictionary<int, Compose>();
        }
        nowComposeDic.Clear();
        List<ComposeResData> datas;
        EquipData ed = null;

        int oldCombatV = 0, newCombatV = 0;
        for (int i = 1; i <= (int)EquipPos.MainWeapon; ++i)
        {
            if (EquipComposeDic.TryGetValue(i, out datas))
            {
                if (i >= (int)EquipPos.MainWeapon)
                {
                    int curMainSet = GetMainWeaponSet();
                    EquipData curSecond = EquipSys.Instance.GetEquipedEquip((int)EquipPos.SecondaryWeapon);
                    bool isMainFoundGreaterScore = false, isSecondaryFoundGreaterScore = false;
                    for (int j = datas.Count - 1; j >= 0; --j)
                    {
                        int state = 0;
                        if (!isMainFoundGreaterScore)
                        {
                            ed = new EquipData(datas[j].m_composeRes.ID);
                            if (ed == null || !CheckEquipCombat(ed, (int)EquipPos.MainWeapon, ref oldCombatV, ref newCombatV))
                            {
                                isMainFoundGreaterScore = true;
                            }
                            else if (datas[j].m_itemRes.set == curMainSet)
                            {
                                if (CheckCanCompose(datas[j]))
                                {
                                    nowComposeDic.Add((int)EquipPos.MainWeapon, datas[j].m_composeRes);
                                    isMainFoundGreaterScore = true;
                                    state = 1;
                                }
                                else
                                    state = -1;
                            }
                        }
                        if (!isSecondaryFoundGreaterScore && curSecond != null)
                        {
                            ed = new EquipData(datas[j].m_composeRes.ID);
                            if (ed == null || !CheckEquipCombat(ed, (int)EquipPos.SecondaryWeapon, ref oldCombatV, ref newCombatV))
                            {
                                isSecondaryFoundGreaterScore = true;
                            }
                            else if (curSecond.m_tableData != null && datas[j].m_itemRes.set == curSecond.m_tableData.set)
                            {
                                if (state == 1 || (state == 0 && CheckCanCompose(datas[j])))
                                {
                                    nowComposeDic.Add((int)EquipPos.SecondaryWeapon, datas[j].m_composeRes);
                                    isSecondaryFoundGreaterScore = true;
                                }
                            }
                            else if (state == 1 || (state == 0 && CheckCanCompose(datas[j]) && EquipSys.Instance.CheckCanWearEquip(ed, EquipPos.SecondaryWeapon)))
                            {
                                nowComposeDic.Add((int)EquipPos.SecondaryWeapon, datas[j].m_composeRes);
                                isSecondaryFoundGreaterScore = true;
                            }
                        }
                        if (isMainFoundGreaterScore && isSecondaryFoundGreaterScore)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    for (int j = datas.Count - 1; j >= 0; j--)
                    {
                        ed = new EquipData(datas[j].m_composeRes.ID);
                        if (ed == null || !CheckEquipCombat(ed, i, ref oldCombatV, ref newCombatV))
                        {
                            break;
                        }

                        if (EquipSys.CheckCanCompose(datas[j]))
                        {
                            nowComposeDic.Add(i, datas[j].m_composeRes);
                            break;
                        }
                    }
                }
            }
        }

        return nowComposeDic;

    }

    public void InitMountEquipCompse()
    {
        // For each mount menu band, turns mount recipe rows of quality 0 within [level, level +
        // 10) into Compose objects carrying the id and costs.
        MountEquipComposeDic = new TortaDorDictionary<int, List<Compose>>();
        Dictionary<object, IExtensible> data = ResourceSys.Instance.GetTable<ResMountEquipeComposeList>();

        for (int i = 0; i < EquipSys.Instance.MountEquipMenus.Count; i++)
        {
            List<Compose> composes = new List<Compose>();
            int level = EquipSys.Instance.MountEquipMenus[i];
            foreach (var keyValue in data.Values)
            {
                ResMountEquipeCompose rMountEC = keyValue as ResMountEquipeCompose;
                if (rMountEC.level >= level && rMountEC.level < level + 10)
                {
                    if (rMountEC.quality == 0)
                    {
                        Compose compose = new Compose();
                        compose.ID = rMountEC.ID;
                        compose.cost.Clear();
                        compose.cost.AddRange(rMountEC.cost);
                        composes.Add(compose);
                    }
                }
            }
            MountEquipComposeDic.Add(level, composes);
        }
    }

    /// <summary>
    /// Returns the stored list for the band, or a new empty list when the band is unknown.
    /// </summary>
    public List<Compose> GetMountComposes(int level)
    {
        if (MountEquipComposeDic != null)
        {
            if (MountEquipComposeDic.ContainsKey(level))
                return MountEquipComposeDic[level];
        }
        return new List<Compose>();
    }

    /// <summary>
    /// True when any mount recipe in any band passes CheckMountEquipRedPoint.
    /// </summary>
    public bool CheckMountEquipMakeRP()
    {
        for (int i = 0; i < EquipSys.Instance.MountEquipMenus.Count; i++)
        {
            List<Compose> composes = GetMountComposes(EquipSys.Instance.MountEquipMenus[i]);
            for (int j = 0; j < composes.Count; j++)
            {
                if (EquipSys.CheckMountEquipRedPoint(composes[j]))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The produced item's level must not exceed the player's, and every cost must be covered; no
    /// costs means true.
    /// </summary>
    public static bool CheckCanCompose(Compose compose)
    {
        ResItem EquipItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compose.ID) as ResItem;
        if (EquipItem.equiplevel > CAccMgr.Instance.Level)
        {
            return false;
        }

        if (compose != null && compose.cost != null && compose.cost.Count > 0)
        {
            for(int i = 0; i < compose.cost.Count; ++i)
            {
                if(GetDiffCostItem(compose.cost[i]) > 0)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Same test using the item row stored alongside the recipe.
    /// </summary>
    public static bool CheckCanCompose(ComposeResData resData)
    {
        if (resData.m_itemRes.equiplevel > CAccMgr.Instance.Level)
        {
            return false;
        }

        if (resData.m_composeRes.cost != null && resData.m_composeRes.cost.Count > 0)
        {
            for (int i = 0; i < resData.m_composeRes.cost.Count; ++i)
            {
                if (GetDiffCostItem(resData.m_composeRes.cost[i]) > 0)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// True when any recipe in the map passes.
    /// </summary>
    public static bool CheckCanCompose(TortaDorDictionary<int,Compose> composes)
    {
        for (int i = 0; i < composes.Count; ++i)
        {
            if (CheckCanCompose(composes.GetValue(i)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Skipped when the mount already wears equipment at that slot of the same or higher table
    /// level. Otherwise it needs the level gate and every cost.
    /// </summary>
    public static bool CheckMountEquipRedPoint(Compose compose)
    {
        if (compose == null) return false;

        ResItem EquipItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compose.ID) as ResItem;
        if(EquipItem.equiplevel  > CAccMgr.Instance.Level)
        {
            return false;
        }

        EquipData mountEquip = MountSys.Instance.GetMunEquipDataByPos(EquipItem.pos);

        if (mountEquip != null && mountEquip.m_tableData != null && mountEquip.m_tableData.level >= EquipItem.level)
        {
            return false;
        }

        if (compose.cost != null && compose.cost.Count > 0)
        {
            for (int i = 0; i < compose.cost.Count; ++i)
            {
                if (GetDiffCostItem(compose.cost[i]) > 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 获取合成消耗道具的缺少量<=0 满足
    /// </summary>
    /// <returns></returns>
    public static int GetDiffCostItem(ComposeCost composeCost)
    {
        // Shortfall of one cost entry; zero means enough. Example: needing 5 with 2 in the pack
        // gives 3.
        int diff = 0;
        ResItem Item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(composeCost.id) as ResItem;
        BagItem bi = PackSys.CreateInstance().GetItemByID(composeCost.id);
        if (bi.num < composeCost.num)
        {
            diff = composeCost.num - bi.num;
        }
        return diff;
    }
    #endregion

    #region 国界装备红点

    /// <summary>
    /// 有无国界装备红点
    /// </summary>
    /// <returns></returns>
    public bool CheckCountryEquipRed()
    {
        // Checks GetComposes types 5 to 7 once the country build level is reached.
        if (CAccMgr.Instance.Level < CCountrySys.Instance.OpenCountryBuildLevel)
            return false;
        for (int i = 5; i <= 7; ++i)
        {
            if (CheckHasCountryEquipRed(i))
                return true;
        }
        return false;
    }

    /// <summary>
    /// 有无对应装备红点
    /// </summary>
    /// <returns></returns>
    public bool CheckHasCountryEquipRed(int type, bool needCheckFirst = true)
    {
        // Type minus 4 selects the country building and type minus 2 the first-click flag. Recipes
        // come from the player's ten-level band: level 57 uses 50.
        if (!CCountrySys.Instance.CheckCountryBuildOpen(type - 4))
            return false;

        if (needCheckFirst && !CCountrySys.Instance.CheckCountryFirstClick(type - 2))
            return false;

        int lv = CAccMgr.Instance.Level - (CAccMgr.Instance.Level) % 10;
        var composes = Instance.GetComposes(lv, type);
        for (int i = 0; i < composes.Count; ++i)
        {
            if (CheckBetterCountryEquip(composes[i]))
                return true;
        }
        return false;
    }

    /// <summary>
    /// 检测是否为当前玩家比较好的武器
    /// </summary>
    /// <returns></returns>
    public bool CheckBetterCountryEquip(Compose compose)
    {
        // The recipe counts only if its item is in the player's ten-level band and the worn item
        // at that slot does not already match it in level and quality. A bag item matching type,
        // set and slot, with table level at least the recipe's and quality at most the recipe's,
        // also rules it out. Finally the costs must be covered.
        if (compose == null) return false;

        EquipData ed = new EquipData(compose.ID);
        if (ed.m_tableData.equiplevel > CAccMgr.Instance.Level)
        {
            return false;
        }

        if (ed.m_tableData.equiplevel  /10 *10 != CAccMgr.Instance.Level / 10 * 10)
        {
            return false;
        }

        //加检查是否为当前最好的装备
        EquipData curEquip = Instance.GetEquipDataByPos(ed.m_tableData.pos);

        if (curEquip != null && curEquip.m_tableData != null && curEquip.m_tableData.level >= ed.m_tableData.level && curEquip.m_tableData.quality >= ed.m_tableData.quality)
        {
            return false;
        }

        if (m_equipDatas == null || !m_equipDatas.ContainsKey((int)EquipPos.Unequiped))
        {
            return true;
        }
        TortaDorList<EquipData> ezList = m_equipDatas[0];
        for (int i = 0; i < ezList.Count; ++i)
        {
            if (CheckEquipAvailable(ezList[i]) && ed.m_tableData.type == ezList[i].m_tableData.type && ed.m_tableData.set == ezList[i].m_tableData.set && ed.m_tableData.pos == ezList[i].m_tableData.pos && ezList[i].m_tableData != null && ezList[i].m_tableData.level >= ed.m_tableData.level && ed.m_tableData.quality >= ezList[i].m_tableData.quality)
            {
                return false;
            }
        }
        return CheckCanCompose(compose);
    }
    #endregion

    #region 装备继承
    /// <summary>
    /// Returns 0 when no inheritance applies or the old item's exp fits, 2 when both items have
    /// strength levels, and 1 when cur cannot absorb the old item's exp. ShowNewWeaponGetUIWindow
    /// only proceeds on 0.
    /// </summary>
    public int IsInheritOverflow(int pos, EquipData cur)
    {
        if (IsCanInherit(pos, cur))
        {

            if (HaveStrengLevel(pos, cur))
            {
                return 2;
            }
            int exp = CalcStrengExpProvide(GetEquipedEquip(pos));
            bool isCanAdd = CanAddExp(cur, exp);
            if (!isCanAdd)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Unlike CalcExpProvide, no table exp is added, and the percent applies to the scaled level
    /// exp plus current exp together. Example: levels 100 and 150, costc 1.2, m_exp 20, percent 0.8
    /// gives (300 + 20) * 0.8 = 256. A fresh item gives 0.
    /// </summary>
    public int CalcStrengExpProvide(EquipData mat)
    {
        if (mat.m_strengthLv <= 0 && mat.m_exp == 0)
        {
            return 0;
        }

        int exp = 0;
        for (int i = 0; i < mat.m_strengthLv; ++i)
        {
            EquipUpgrade rEqui = GetEquipUpgradeConfig(i);
            if (rEqui != null)
            {
                exp += rEqui.exp;
            }
        }

        return (int)((exp * mat.m_tableData.costc + mat.m_exp)* ConstantsData.GetValue((int)EnumConstants.EC_QH_Percent));
    }


    /// <summary>
    /// 模拟进阶与强化评分
    /// </summary>
    /// <param name="ed"></param>
    /// <param name="pos"></param>
    /// <param name="oldCombatV"></param>
    /// <param name="newCombatV"></param>
    /// <returns></returns>
    public bool CheckEquipCombat(EquipData ed, int pos, ref int oldCombatV, ref int newCombatV)
    {
        // When inheritance applies, ed is simulated at the level reachable with the old item's
        // exp, and its real level and score are then restored. Both sides add a suit buff score
        // and their set's skill combat value. Quality decides first and star second; only equal
        // ones compare the totals. Example: quality 7 against 5 wins whatever the scores.
        oldCombatV = 0;
        newCombatV = 0;
        if (ed == null || ed.m_tableData == null)
        {
            return false;
        }

        EquipData oldEd = GetEquipedEquip(pos);

        if (IsCanInherit(pos, ed))
        {
            int exp = CalcStrengExpProvide(oldEd) + ed.m_exp;

            int lv = ed.m_strengthLv;
            // Level rows are walked up to twice the player level; lv stops at the first level
            // whose need exceeds the remaining exp or whose row is missing.
            for (int i = lv; i <= CAccMgr.Instance.Level * 2; i++)
            {
                EquipUpgrade config = EquipSys.GetEquipUpgradeConfig(i);
                if (config != null)
                {
                    int needExp = Mathf.RoundToInt(config.exp * ed.m_tableData.costc);
                    if (exp >= needExp)
                    {
                        exp -= needExp;
                    }
                    else
                    {
                        lv = i;
                        break;
                    }
                }
                else
                {
                    lv = i;
                    break;
                }
            }
            if(lv > ed.m_strengthLv)
            {
                int lv2 = ed.m_strengthLv;
                int score = ed.m_score;
                ed.m_strengthLv = lv;
                ed.CalcScore();
                newCombatV = ed.m_score;
                ed.m_score = score;
                ed.m_strengthLv = lv2;
            }else
            {
                newCombatV = ed.m_score;
            }
            oldCombatV = oldEd.m_score;
        }
        else
        {
            if (CheckEquipAvailable(ed))
            {
                newCombatV = ed.m_score;
            }
            if (CheckEquipAvailable(oldEd))
            {
                oldCombatV = oldEd.m_score;
            }
        }

        ResEquipSuitBuff curSuitBuff = GetSelfEquipSuitBuffItem();
        ResEquipSuitBuff posSuitBuff = GetSelfEquipSuitBuffItem(pos, ed);
        newCombatV += posSuitBuff.score;
        newCombatV += CombatValue.GetTotalSkillCobatBySet(ed.m_tableData.set);
        oldCombatV += curSuitBuff.score;
        if (oldEd != null && oldEd.m_tableData != null)
            oldCombatV += CombatValue.GetTotalSkillCobatBySet(oldEd.m_tableData.set);
        if (oldEd != null && oldEd.m_tableData != null)
        {
            if (ed.m_tableData.quality != oldEd.m_tableData.quality)
            {
                return ed.m_tableData.quality > oldEd.m_tableData.quality;
            }
            if (ed.m_tableData.star != oldEd.m_tableData.star )
            {
                return ed.m_tableData.star > oldEd.m_tableData.star;
            }
        }
        return newCombatV > oldCombatV;
    }

    /// <summary>
    /// Both items must be usable. Inheritance applies when the new item's quality is not lower, or
    /// both are at least INHERIT_EXC_MIN_QUALITY. Example: old 6, new 5 passes; old 4, new 3 does
    /// not.
    /// </summary>
    public bool IsCanInherit(int pos, EquipData cur)
    {
        EquipData old = GetEquipedEquip(pos);
        if (!CheckEquipAvailable(old) || !CheckEquipAvailable(cur))
        {
            return false;
        }

        if (old.m_tableData.quality <= cur.m_tableData.quality || (cur.m_tableData.quality >= INHERIT_EXC_MIN_QUALITY && old.m_tableData.quality >= INHERIT_EXC_MIN_QUALITY))
        {
            return true;
        }

        return false;
    }

    public bool IsCanRedInherit(int pos, EquipData cur)
    {
        // Needs the worn item ahead in promotion level or star. It also needs the same equip level
        // and set, with a quality 9 item replacing a quality 7 one.
        EquipData old = GetEquipedEquip(pos);
        if (!CheckEquipAvailable(old) || !CheckEquipAvailable(cur))
        {
            return false;
        }
        if (old.m_promotionLv <= cur.m_promotionLv && old.m_tableData.star <= cur.m_tableData.star )
            return false;
        if (old.m_tableData.equiplevel == cur.m_tableData.equiplevel && cur.m_tableData.quality == 9 && old.m_tableData.quality == 7 && cur.m_tableData.set == old.m_tableData.set)
            return true;
        return false;
     }
    #endregion

    #region 洗涤
    public void ReqEquipRefine(EquipData fromData, EquipData toData, EquipRefineInfo fromEquip, EquipRefineInfo toEqup, NetMsgCallBack onSend = null )
    {
        // After the reply, the attribute entries named by the two propertyIds are exchanged
        // between the items and both scores recalculated. If either entry is missing nothing is
        // exchanged, but onSend still runs.
        CSPackageBody body = new CSPackageBody();
        body.equipRefineReq = new CSEquipRefineReq();
        body.equipRefineReq.from_equip = fromEquip;
        body.equipRefineReq.to_equip = toEqup;       

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_REFINE, body, delegate (SCPackage msg)
        {
            int findResultIndex2 = fromData.m_attrAdv.FindIndex(x => x.attradv_id == fromEquip.propertyId);
            AttrAdv fromAttrAdv2 = null;
            if (findResultIndex2 != -1)
            {
                fromAttrAdv2 = fromData.m_attrAdv[findResultIndex2];
            }
            int findResultIndexTwo2 = toData.m_attrAdv.FindIndex(x => x.attradv_id == toEqup.propertyId);
            AttrAdv toAttrAdv2 = null;
            if (findResultIndexTwo2 != -1)
            {
                toAttrAdv2 = toData.m_attrAdv[findResultIndexTwo2];
            }
            if (fromAttrAdv2 != null && toAttrAdv2 != null)
            {
                fromData.m_attrAdv[findResultIndex2] = toAttrAdv2;
                toData.m_attrAdv[findResultIndexTwo2] = fromAttrAdv2;
                fromData.CalcScore();
                toData.CalcScore();
            }
            
            if (onSend != null)
                onSend(msg);
        }, true, OnNetError);
    }
    #endregion

    #region 升星

    /// <summary>
    /// 是否包含强化等级
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="cur"></param>
    /// <returns></returns>
    private bool HaveStrengLevel(int pos, EquipData cur)
    {
        // True only when both usable items have a nonzero strength level.
        EquipData old = GetEquipedEquip(pos);
        if (!CheckEquipAvailable(old) || !CheckEquipAvailable(cur))
        {
            return false;
        }

         return (old.m_strengthLv != 0) && (cur.m_strengthLv != 0);
    }
    #endregion

    #region 红点（洗涤）
    /// <summary>
    /// 升级检测是否有红点
    /// </summary>
    /// <param name="preEquip"></param>
    /// <param name="nowEquip"></param>
    /// <returns></returns>
    public bool CheckJingLianRedPoint(EquipData preEquip, EquipData nowEquip)
    {
        // For each pair of a known pre attribute and a now attribute that CheckCanRefine allows,
        // an unknown now attribute is a red point. So is a higher pre score together with higher
        // quality, higher level or the same type.
        if (preEquip != null && preEquip.m_attrAdv != null && nowEquip != null && nowEquip.m_attrAdv != null)
        {
            for (var i = 0; i < preEquip.m_attrAdv.Count; i++)
            {
                ResEquipInfo resPre = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(preEquip.m_attrAdv[i].attradv_id);
                if (resPre != null)
                {
                    for (var m = 0; m < nowEquip.m_attrAdv.Count; m++)
                    {
                        if (CheckCanRefine(preEquip.m_attrAdv[i].attradv_id, preEquip, nowEquip.m_attrAdv[m].attradv_id, nowEquip))
                        {
                            ResEquipInfo resNow = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(nowEquip.m_attrAdv[m].attradv_id);
                            if (resNow == null) //当前装备不存在精炼属性--肯定有可洗涤属性
                            {
                                return true;
                            }

                            if (preEquip.m_attrAdv[i].attradv_score > nowEquip.m_attrAdv[m].attradv_score)
                            {
                                if (resPre.quality > resNow.quality)
                                {
                                    return true;
                                }
                                else if (resPre.level > resNow.level)
                                {
                                    return true;
                                }
                                else if (resPre.type == resNow.type)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }
    #endregion

    #region 洗涤技能等级
    /// <summary>
    /// hasSameAttr is whether preEquip already carries an attribute of the same type as the one it
    /// would receive. An unknown pre attribute is allowed only without such a clash. When now holds
    /// the target attribute with pre's type, that is allowed. Another attribute of pre's type on
    /// now blocks it when there is no clash.
    /// </summary>
    public bool CheckCanRefine(int preAtrdvId, EquipData preEquip, int nowAtrdvId, EquipData nowEquip)
    {
        if (preEquip == null || nowEquip == null)
            return false;

        //判断洗涤和替换的属性是不是有 相同的属性
        bool hasSameAttr = CheckHasRefine(nowAtrdvId, preEquip);

        ResEquipInfo preTabelData = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(preAtrdvId);

        if (preTabelData == null)
        {
            return !hasSameAttr;
        }

        //当前装备
        ResEquipInfo nowTableData = null;
        for (int i = 0; i < nowEquip.m_attrAdv.Count; i++)
        {
            nowTableData = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(nowEquip.m_attrAdv[i].attradv_id);
            if (nowTableData != null)
            {
                //如果有要替换的属性，则可洗涤
                if (nowEquip.m_attrAdv[i].attradv_id == nowAtrdvId && nowTableData.type == preTabelData.type)
                    return true;

                if (nowTableData.type == preTabelData.type && !hasSameAttr)
                    return false;

            }
        }

        return !hasSameAttr;
    }
    /// <summary>
    /// 在目标属性list中 查找有没有相同的属性
    /// </summary>
    /// <param name="attradv_id"></param>
    /// <returns></returns>
    private bool CheckHasRefine(int attradv_id, EquipData nowEquip)
    {
        // True when any attribute on the given item shares a type with attradv_id's table row; an
        // unknown id gives false.
        ResEquipInfo preTabelData = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(attradv_id);
        ResEquipInfo nowTableData = null;
        for (int i = 0; i < nowEquip.m_attrAdv.Count; i++)
        {
            nowTableData = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(nowEquip.m_attrAdv[i].attradv_id);
            if ( nowTableData != null && preTabelData != null &&  preTabelData.type == nowTableData.type)
                return true;
        }

        return false;
    }
    #endregion

    public string GetAttrAdvText(AttrAdv attrAdv, bool showEm = true, bool showLevel = false)
    {
        // Id -1 with showEm shows a placeholder text in the lowest quality colour. A buff
        // attribute shows the buff's remark. A stat attribute joins its positive stats in the
        // fixed order below. An unknown attribute row gives an empty string.
        string detailStr = "";
        if (attrAdv != null)
        {
            if (attrAdv.attradv_id == -1 && showEm)
            {
                detailStr = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality((int)EnumQuality.EQ_Insignificant), detailStr, TextData.GetText(2000554));
            }
            else
            {
                ResEquipInfo tabEquipInfo = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(attrAdv.attradv_id);
                if (tabEquipInfo != null)
                {
                    if (tabEquipInfo.buffid != 0)
                    {
                        ResBuff resBuff = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(tabEquipInfo.buffid);
                        if (resBuff != null)
                        {
                            detailStr = resBuff.remark;
                            if (showLevel)
                            {
                                detailStr = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(tabEquipInfo.quality), "[", tabEquipInfo.level, TextData.GetText(2003105), "]", detailStr);
                            }
                            else
                            {
                                detailStr = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(tabEquipInfo.quality), detailStr);
                            }
                        }
                    }
                    else
                    {
                        GetAvatarAttrText(ref detailStr, 2306, attrAdv.attradv_hp);
                        GetAvatarAttrText(ref detailStr, 2307, attrAdv.attradv_attack);
                        GetAvatarAttrText(ref detailStr, 2309, attrAdv.attradv_defense);
                        GetAvatarAttrText(ref detailStr, 2310, attrAdv.attradv_magicDefense);
                        GetAvatarAttrText(ref detailStr, 2313, attrAdv.attradv_crit);
                        GetAvatarAttrText(ref detailStr, 2311, attrAdv.attradv_hit);
                        GetAvatarAttrText(ref detailStr, 2312, attrAdv.attradv_dodge);

                        if (showLevel)
                        {
                            // The level tag order follows the version's number format only for
                            // stat attributes; the buff branch puts the level number first.
                            if (Version.Instance.IsLvNumberFormat())
                            {
                                detailStr = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(tabEquipInfo.quality), "[", TextData.GetText(2003105), tabEquipInfo.level, "]", detailStr);
                            }
                            else
                            {
                                detailStr = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(tabEquipInfo.quality), "[", tabEquipInfo.level, TextData.GetText(2003105), "]", detailStr);
                            }

                        }
                        else
                        {
                            detailStr = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(tabEquipInfo.quality), detailStr);
                        }
                    }
                }
            }
        }
        return detailStr;
    }

    //取出进阶词条
    private void GetAvatarAttrText(ref string str, int attrTextID, int value)
    {
        if (value > 0)
            str = TortaDorString.LinkString(str, TextData.GetText(attrTextID), "+", value);
    }
}
