/*
 * Keeps two lists of Weapon objects: a catalogue built from every level-0 row of the weapon table,
 * and the owned weapons sent by the server. CreateInstance returns the single instance and
 * subscribes UpdateRoleEquip to role equipment change events. InitData must run before lookups,
 * because it fills both lists. Strengthening rebuilds the affected entries at a new level in both
 * lists, and the change handler moves newly unlocked catalogue weapons into the owned list. The
 * check methods compare upgrade costs with the money and bag contents from PackSys to decide
 * whether an upgrade is possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

public class WeaponSys
{

    public enum WeaponPos
    {
        Weapon_OffHand = 0,
        Weapon_MainHand = 1,
    }

    /// <summary>
    /// Weapon type value whose unlock triggers the popup in UpdateRoleEquip.
    /// </summary>
    private const int WhipWeaponType = 2;

    // Static singleton instance
    private static WeaponSys instance;

    /// <summary>
    /// Catalogue with one weapon per equip id, created at level 0 and later rebuilt at new levels
    /// by StrongWeapon.
    /// </summary>
    private List<Weapon> m_WeaponList = new List<Weapon>();

    /// <summary>
    /// Resolved when the instance is constructed, so it holds whatever ResourceSys GameRoot returns
    /// at that moment.
    /// </summary>
    private ResourceSys m_sys = GameRoot.GetGameSystem<ResourceSys>();

    /// <summary>
    /// Weapons the player owns, matched by ID.equip and holding the player's actual level.
    /// </summary>
    private List<Weapon> m_OwnWeaponList = new List<Weapon>();
    
    public WeaponSys()
    { 

    }
    /// <summary>
    /// 生成实例
    /// </summary>
    /// <returns></returns>
    public static WeaponSys CreateInstance()
    {
        // Only the first call runs init, so the event handler is registered once.
        if (instance == null)
        {
            instance = new WeaponSys();
            instance.init();
            return instance;
        }
        else
        {
            return instance;
        }
        
    }

    public void init()
    {

        // Any role equipment change re-runs the unlock scan; the event parameters are ignored.
        EventSys.Instance.AddHander(EEventType.RoleEquipChange, (EEventType eventID, object p1, object p2) =>
        {
           
            UpdateRoleEquip();
        });

    }

    public void Reset()
    {
        m_WeaponList.Clear();
        m_OwnWeaponList.Clear();
      
    }

    public void InitData(SCPackage msg)
    {
        // Clears both lists, so a repeated message replaces the data rather than appending to it.
        this.Reset();
        SCShiPinInfoRsp rsp = msg.body.shipin_Info;
        Dictionary<object,ProtoBuf.IExtensible> dict = m_sys.GetTable<ResWeaponList>();

        //根据服务器给的数量生成
        Weapon w = null;

        for (int i = 0; i < rsp.infos.Count; i++)
        {
            // CreateInstance may return null; such a result is not added to the owned list, since
            // later loops dereference entries.
            w = Weapon.CreateInstance(rsp.infos[i].id, rsp.infos[i].lev);
            // Duplicates by equip id are dropped because Weapon equality ignores the level; the
            // first entry for an id wins.
            if (w != null && !m_OwnWeaponList.Contains(w))
            {
                m_OwnWeaponList.Add(w);
            }           
        }

        Weapon responsew ;
        ResWeapon response;

        foreach (KeyValuePair<object,ProtoBuf.IExtensible> keyValue in dict)
        {
            response = (ResWeapon)keyValue.Value;
            // Only level-0 rows are taken, so tier rows do not add extra catalogue entries.
            if (response.ID.level == 0)
            {
                responsew = Weapon.CreateInstance(response.ID.equip, 0);
                if (responsew != null && !m_WeaponList.Contains(responsew))
                {
                    m_WeaponList.Add(responsew);
                }
            }
        }
    
    }


   

    /**
     * @param type 选装备的位置
     * 
     * @return List<Weapon> 返回的装备列表
     * 
     * 读取装备列表
     */
    public List<Weapon> GetRoleEquipByType(WeaponType type)
    {

            return m_WeaponList;
    }


   

    /// 强化武器的函数
    /// 
    /// @param  weapon_id 强化的武器id
    /// @param  level 提升等级
    /// 
    /// 强化武器
    /// 
    public bool StrongWeapon(int id , int level)
    {

        int set = 0;
        for (int i = 0; i < m_OwnWeaponList.Count; i++)
        {
            if (id == m_OwnWeaponList[i].ID.equip)
            {
                set = m_OwnWeaponList[i].set;
                break;
            }
        }
        // A set of 0 is treated as not found: either no owned weapon has this id, or its set value
        // is 0. In both cases nothing changes.
        if(set == 0){
            return false;
        }
    

        // Every owned weapon of the same set is rebuilt at the new level, and the old object is
        // kept where creation fails. The catalogue loop below does the same, so both lists agree
        // on the level. The method returns true even if no rebuild succeeds.
        for (int i = 0; i < m_OwnWeaponList.Count; i++)
        {
            if (set == m_OwnWeaponList[i].set)
            {
                Weapon w = Weapon.CreateInstance(m_OwnWeaponList[i].ID.equip, level);
                if (w != null)
                {
                    m_OwnWeaponList[i] = w;
                }
            }
        }

        for (int i = 0; i < m_WeaponList.Count; i++)
        {
            if (set == m_WeaponList[i].set)
            {
                Weapon w = Weapon.CreateInstance(m_WeaponList[i].ID.equip, level);
                if (w != null)
                {
                    m_WeaponList[i] = w;
                }
            }
        }

        return true;
    }


    /**
     * @param  id 武器id
     *
     *  @return Weapon 返回武器对象
     *  通过id返回武器对象
     */

    public Weapon GetWeaponByID(int id)
    {

        // Id 0 is treated as no weapon.
        if (id == 0)
        {
            return null;
        }
        

        Weapon w = null;
        // Owned weapons are searched first, so the player's level takes precedence over the
        // catalogue's copy.
        for (int i = 0; i < m_OwnWeaponList.Count; i++)
        {
            Weapon a = m_OwnWeaponList[i] ;
            if (a.ID.equip == id)
            {
                w = a;
                return w;
            }
           
        }
        if (w == null)
        {
            for (int i = 0; i < m_WeaponList.Count; i++)
            {
                Weapon a = m_WeaponList[i];
                if (a.ID.equip == id)
                {
                    w = a;
                    return a;
                }

            }
        }
       

        return null;
    }

    public int GetUnlockLevel(int id)
    {
        // Builds a throwaway level-0 instance and returns its level; 0 also comes back when the
        // weapon does not exist.
        Weapon w = Weapon.CreateInstance(id, 0);
        if (w != null)
        {
            return w.level;
        }
        return 0;
        
    }

    /// <summary>
    /// 更新玩家武器信息，升级的时候调用
    /// </summary>
    public void UpdateRoleEquip()
    {
        // A catalogue weapon qualifies when it is role equipment whose level the player has
        // reached, or a non-role-equipment weapon whose giveornot is 1.
        for (int i = 0; i < m_WeaponList.Count; i++)
        {
            //有解锁的可以买的，武器并以达到等级，就把弹窗的监控去掉
            if ( (m_WeaponList[i].type == (int)WeaponType.Weapon_RoleEquip
                      && m_WeaponList[i].level <= CPlayer.GetSelf().m_level) || (m_WeaponList[i].giveornot == 1 && m_WeaponList[i].type != (int)WeaponType.Weapon_RoleEquip))
            {

                //用户拥有武器列表，未发生任何操作，ID.equip 等于 登记id的神马。
                int count = 0;
                // Counts the entries before a match, so count equals the list size only when this
                // equip id is not owned yet.
                for (int j = 0; j < m_OwnWeaponList.Count; j++)
                {
                    if (m_OwnWeaponList[j].ID.equip == m_WeaponList[i].ID.equip)
                    {
                        break;
                    }
                    count++;
                }

                // Adding the same catalogue object here makes later scans skip it, so the popup is
                // not repeated while the lists are kept.
                if (count == m_OwnWeaponList.Count)
                {
                    //本质上数据已经添加，弹个窗而已
                    m_OwnWeaponList.Add(m_WeaponList[i]);

                    //注释：背包小皮鞭弹窗
                    if (m_WeaponList[i].type == WhipWeaponType)
                    {
                        // Popup parameters: p1 is 1 and p2 carries the unlocked equip id.
                        PopupItem popuptip = new PopupItem();
                        popuptip.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
                        popuptip.p1 = 1;
                        popuptip.p2 = m_WeaponList[i].ID.equip;
                        PopupWindowManager.getinstance().PushWindow(popuptip);
                    }
                }
            }
        }
    }



    /// <summary>
    /// 得到玩家拥有的装备
    /// 
    /// @param  type 装备类型
    /// 
    /// @return List<Weapon> 玩家拥有的装备
    /// 
    /// </summary>
    public List<Weapon> GetCurrentWeapons(WeaponType type)
    {
        return m_OwnWeaponList;
    }




    /// <summary>
    /// 检查装备是否可以提升
    /// 装备的材料和国币都足够 显示向上的箭头。
    /// 返回值 0 不满足条件 非0 可以提升
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int CheckEquipHasQuest(int index)
    {
        List<Weapon> weapons = GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
        // An index past the end of the owned list yields 0.
        if (index >= weapons.Count) 
        {
            return 0;
        }
        Weapon response = weapons[index];
        // A weapon whose equip id minus 1001 equals index replaces the positional pick; with
        // several matches, the last one wins.
        for (int i = 0; i < weapons.Count; i++)
        {
            if ((weapons[i].ID.equip - 1001) == index) 
            {
                response = weapons[i];
            }
        }
        return CheckEquipHasQuestByWeapon(response);
    }


    public int CheckEquipHasQuestByWeapon(Weapon equip)
    {
        // First gate: the current strengthening cost must not exceed the player's money.
        if (equip.cost > PackSys.CreateInstance().GetMoney())
        {
            return 0;
        }//直接钱不够当然滚开了

        // Builds the next-level instance, whose level is the account level required; a missing row
        // means there is no upgrade.
        Weapon a = Weapon.CreateInstance(equip.ID.equip, equip.ID.level + 1);
        if (a != null && CAccMgr.Instance.Level >= a.level)
        {
            // result starts at 2. A material that is short in the bag but covered by combining
            // sets it to 1, and a material that neither source covers returns 0 at once. For
            // example, needing 5 with 3 in the bag and 2 combinable gives 1, while only 1
            // combinable gives 0.
            int result = 2;
            if (equip.item.Count > 0&&equip.item[0].num > 0)
            {

                //进行道具是否足够的循环检查，如果道具足够继续循环检查。
                //如果道具不足，检查道具合成是否足够。
                //如果合成也不足够，检查结束，返回0
                    
                //检查材料是否足够
                for (int i = 0; i < equip.item.Count; i++)
                {
                    WeaponItem item = equip.item[i];
                    BagItem backItem = PackSys.CreateInstance().GetItemByID(item.id);
                    if (item.num > backItem.num)
                    {
                        if ((PackSys.CreateInstance().CheckCanCombainNum(item.id) + backItem.num) >= item.num) 
                        {
                            result = 1;
                        }
                        else {
                            return 0;
                        }
                    }
                }

            }
            // result is 1 or 2 here, so this check always runs and overwrites it: 0 when the
            // strengthening row's first material exceeds the bag count, otherwise 1. Callers
            // therefore get only 0 or 1 from this path.
            if (result != 0) 
            {
                if (equip.cost1 > PackSys.CreateInstance().GetItemByID(equip.cost1ID).num)
                {
                    result = 0;
                }
                else {
                    result = 1;
                }
            }
            return result;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// 检查任何一个装备是否可以提升
    /// </summary>
    /// <returns></returns>
    public bool CheckEquipCanBetter()
    {
        List<Weapon> weapons = GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
        //只会遍历自己拥有的装备，避免循环量过大
        for (int i = 0; i < weapons.Count; i++)
        {
            // Stops at the first owned weapon that can be upgraded.
            int result = CheckEquipHasQuestByWeapon(weapons[i]);
            if (result != 0)
            {
                return true;
            }
        }
        return false;
    }





}
