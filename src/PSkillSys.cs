using tortador;
using zenrelin;
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
public class PSkillSys : ISystem
{
    public class PSkillTree
    {
       public int m_id;
       public int m_totalPoint;
       private EvalueInit _m_level = new EvalueInit(0);
       public int m_level { get { return _m_level.m_value; } set {_m_level.m_value = value;}}
       public int m_buffId = -1; //buffId
       public int m_ownPointOfNextBuff = -1; //距离下一个技能buff能加的还剩多少点
       public int m_needPointOfNextBuff = -1; //获取下一个技能buff需要的点数
       public string m_name;
       public string m_nameIcon;
       public string m_weaponIcon;
       public string m_attackType;
       public string m_hardness;
       public bool m_available;
       public int m_displayLevel = 999;
       public PPSkill []m_skillList = new PPSkill[6];

        public PSkillTree (int id)
        {
            ResWeaponSeries ws_info = ResourceSys.Instance.GetEntry<ResWeaponSeriesList>(id) as ResWeaponSeries;
            bool hasUnlockWeapon = EquipSys.Instance.CheckHasUnlockWeapon(id);
            
            if (ws_info == null)
            {
#if UNITY_EDITOR
                Debug.LogError("not found weapon id " + id);
#endif
                return;
            }
            m_available = true;
            m_id = id;
            m_displayLevel = ws_info.DisplayLevel;
            m_name = ws_info.WeaponName;
            m_nameIcon = ws_info.skill_tittle;
            m_weaponIcon = ws_info.skill_icon;
            m_attackType = ws_info.text1;
            m_hardness = ws_info.text2;
            for (int i=0;i< 6; i++)
            {
                m_skillList[i] = new PPSkill();
            }
        }
        public void UpdateData()
        {
            SetTotalPoint();
            SetBuffID();
        }

        public bool IsLvlupble(int index)
        {
            if (index<0 || index>5)
            {
                return false;
            }
            PSkill data = m_skillList[index].data;
            if (data==null || data.m_index >= PSkillSys.QTE_INDEX)
                return false;
            if (PSkillSys.Instance.IsSkillLevelMaxed(data))
                return false;

            int npcID = (data.m_index == QTE_INDEX) ? 0 : m_id;
            NewPassiveSkillDescID id = new NewPassiveSkillDescID(npcID, data.m_index, data.m_adv+1); //读取QTE技能表
            NewPassiveSkillDesc data2 = (NewPassiveSkillDesc)ResourceSys.Instance.GetEntry<NewResPassiveSkillDescList>(id);
            if((data2 != null) && (data.m_level == data2.Levellocked))
            {
                return false;
            }
            int current_money = PackSys.CreateInstance().GetMoney();
            ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();
            PSkillSys skill_sys = GameRoot.GetGameSystem<PSkillSys>();
            int MaxLevelByPlayerLevel = skill_sys.GetMaxLevelByPlayerLevel(data.m_level, data.m_index);
            if (data.m_level+1 > MaxLevelByPlayerLevel || CAccMgr.Instance.Level < PSkillSys.Instance.skill_unlock_level[data.m_index])
                return false;

            int remainSkillPoint = PSkillSys.Instance.m_remainSkillPoint;
            if (current_money >= data.m_cost.money && remainSkillPoint >= data.m_cost.point)
            {
                return true;
            }
            return false;
        }

        public bool isSkillCanAdvUp(int index)
        {
            if (index < 0 || index > 5)
            {
                return false;
            }
            PSkill skill = m_skillList[index].data;
            if (skill == null)
            {
                return false;
            }
            if (skill.m_index >= PSkillSys.QTE_INDEX)
            {
                return false;
            }
            if (PSkillSys.Instance.IsSkillLevelMaxed(skill))
            {
                return false;
            }
            ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();
            PSkillSys skill_sys = GameRoot.GetGameSystem<PSkillSys>();
            int npcID = (skill.m_index == QTE_INDEX) ? 0 : m_id;
            NewPassiveSkillDescID id = new NewPassiveSkillDescID(npcID, skill.m_index, skill.m_adv + 1); //读取QTE技能表
            NewPassiveSkillDesc data = (NewPassiveSkillDesc)res_sys.GetEntry<NewResPassiveSkillDescList>(id);
            if(data != null)
            {
                if(skill.m_level != data.Levellocked)
                {
                    return false;
                }

                int current_money = PackSys.CreateInstance().GetMoney();
                if(current_money < data.Money)
                {
                    return false;
                }

                int remainSkillPoint = PSkillSys.Instance.m_remainSkillPoint;
                if (remainSkillPoint < data.Points)
                {
                    return false;
                }

                for (int i = 0; i < data.Item.Count; ++i)
                {
                    SkillStepUpCost costItem = data.Item[i];
                    if (PackSys.CreateInstance().GetItemByID(costItem.id).num < costItem.num)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        private void SetTotalPoint()
        {
            ResourceSys res = ResourceSys.Instance;
            m_totalPoint = 0;
            // 计算总技能点数
            for (int i = 0; i < 6; ++i)
            {
                PSkill skillData = m_skillList[i].data;
                if (skillData != null)
                {
                    if (skillData.m_index != -1 && PSkillSys.Instance.skill_unlock_level[skillData.m_index] <= CAccMgr.Instance.Level)
                    {
                        for (int j = 1; j < skillData.m_level; ++j)
                        {
                            PlayerSkillLevelUp pslu = PSkillSys.Instance.GetPlayerSkillLevelUp(j);
                            m_totalPoint += pslu.skill[skillData.m_index].costPoint;
                        }
                    }
                    // 加上进阶所消耗的技能点数
                    for (int k = 1; k <= skillData.m_adv; ++k)
                    {
                        NewPassiveSkillDescID id = new NewPassiveSkillDescID(m_id, skillData.m_index, k);
                        NewPassiveSkillDesc data = (NewPassiveSkillDesc)res.GetEntry<NewResPassiveSkillDescList>(id);
                        if(data != null)
                        {
                            m_totalPoint += data.Points;
                        }
                    }
                }
            }
        }
        private void SetBuffID()
        {
            ResourceSys res = ResourceSys.Instance;
            //buffid
            int md_pt = 0;
            SkillPointAwardID gid = new SkillPointAwardID();

            //根据总点数更新武器技能熟练度等级
            m_totalPoint = getCurTotalSkillPoint();
            m_level = getCurSkillPointAwardLevel(m_totalPoint); 
            gid.id = m_id; gid.level = m_level;
            SkillPointAward md = res.GetEntry<ResSkillPointAwardList>(gid) as SkillPointAward;
            if (md != null)
            {
                md_pt = md.needpoints;
                m_buffId = md.rewardbuff;
            }
            //取下一个ID：
            if (m_level < 10)
            {
                gid.level = m_level+1;
                SkillPointAward nxt_md = res.GetEntry<ResSkillPointAwardList>(gid) as SkillPointAward;
                if (nxt_md == null) //满的情况下，取当前档
                {
                    m_ownPointOfNextBuff = -1;
                }
                else
                {
                    m_ownPointOfNextBuff = m_totalPoint - md_pt;
                    m_needPointOfNextBuff = nxt_md.needpoints - md_pt;
                }

            }
        }
        
        // 获取当前武器的类的技能点和
        private int getCurTotalSkillPoint()
        {
            if(m_skillList == null) { return 0; }
            int totalPoint = 0;
            for(int i = 0; i < m_skillList.Length; ++i)
            {
               if(m_skillList[i] != null && m_skillList[i].data != null) 
               {
                   totalPoint += m_skillList[i].data.m_level;
               }
            }
            return totalPoint;
        }
        // 获取当前技能的达到技能等级的
        private int getCurSkillPointAwardLevel(int levelSum)
        {
            int skillPointAwardLevel = 0;
            ResourceSys res = ResourceSys.Instance;
            SkillPointAwardID id = new SkillPointAwardID();
            for (int i = 1; i <= 10; i++)
            {
                id.id = m_id;
                id.level = i;
                SkillPointAward md = res.GetEntry<ResSkillPointAwardList>(id) as SkillPointAward;
                if (md == null || md.needpoints > levelSum)
                    break;
                skillPointAwardLevel = i;
            }
            return skillPointAwardLevel;
        }
    };

    public class PSkillKey
    {
        public int m_id;
        public int m_level;
        public int m_adv;
        public int m_index;

        public PSkillKey(int id, int level, int index, int adv)
        {
            m_id = id;
            m_level = level;
            m_index = index;
            m_adv = adv;
        }
        public override int GetHashCode()
        {
            return m_id * 10000 + m_adv * 1000 + m_level * 100 + m_index;
        }
        public bool Equals(PSkillKey obj)
        {
            return obj.m_id == m_id && obj.m_adv == m_adv && obj.m_level == m_level && obj.m_index == m_index;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            PSkillKey objAsKey = obj as PSkillKey;
            if (objAsKey == null)
            {
                return false;
            }
            else
            {
                return Equals(objAsKey);
            }
        }
    };

    public class PPSkill{
        private PSkillSys.PSkill _data ;
        public PSkillSys.PSkill data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
    }



    /// <summary>
    /// Skill is binded to a specific weapon.
    /// </summary>
    public class PSkill
    {
        public class cost {
            public int point;
            public int money;
        };

        public int m_id;
        private EvalueInit _m_level = new EvalueInit(0);
        private EvalueInit _m_adv = new EvalueInit(0);
        public int m_level { get { return _m_level.m_value; } set { _m_level.m_value = value; } }
        public int m_adv { get { return _m_adv.m_value; } set { _m_adv.m_value = value; } }
        public int m_index;
        public string m_key;
        public string m_icon;
        public string m_name;

        public cost m_cost = new cost();        

        public PSkill(int id, int level, int index, int adv = 0)
        {
            m_id = id;
            m_level = level;
            m_adv = adv;
            if (level == 0) level = 1;
            ResSkill skill_data = ResourceSys.Instance.GetEntry<ResSkillList>(id) as ResSkill;
            if (skill_data == null)
            {
                #if UNITY_EDITOR
                Debug.LogError("PSkill look up error id: 0x" + id.ToString("X08") 
                    + ", level:" + level + ", index:" + index + ", adv:" + adv);
                #endif
                return;
            }

            int costLevel = 1;

            if (index != PSkillSys.QTE_INDEX && index != PSkillSys.DODGE_INDEX && level < PSkillSys.Instance.skill_max_level)
            {
                costLevel = level + 1;
                PlayerSkillLevelUp plv = PSkillSys.Instance.GetPlayerSkillLevelUp(costLevel);
                if (plv != null)
                {
                    m_cost.point = plv.skill[index].costPoint;
                    m_cost.money = plv.skill[index].costMoney;
                }
            }

            m_index = index;
            m_key = PSkillSys.index_to_key[index];
            m_icon = skill_data.SkillIcon;
            m_name = skill_data.Name;
        }
    };

    public int[] skill_unlock_level = new int[] { int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue };
    public int skill_max_level = -1; //技能最高等级

    public int[] qte_dodge_unlock_lv = new int[2];

    Dictionary<int, ResCombo> m_skillIDToComboMap = new Dictionary<int, ResCombo>();
    Dictionary<int, List<ResCombo>> m_defalutSkillComboDic = new Dictionary<int, List<ResCombo>>();
    Dictionary<PSkillKey, PSkill> m_pskillMap = new Dictionary<PSkillKey, PSkill>();

    public List<PSkillTree> m_weaponList = new List<PSkillTree> ();

    public PSkillSys.PPSkill m_qteSkill = new PSkillSys.PPSkill();
    public PSkillSys.PPSkill m_dodgeSkill = new PSkillSys.PPSkill();
    public int m_remainSkillPoint = 0;
    public long m_addPointTime = 0;
    public int m_buyTimes = 0; // 影响今日购买技能点消耗的货币

    public static int PEERLESS_INDEX = 4;
    public static int PASSIVE_INDEX = 5;
    public static int QTE_INDEX = 6;
    public static int DODGE_INDEX = 7;
    public static string[] index_to_key =  new string[] { "X", "1", "2", "3", "6", "7", "8" , "5"};

    Dictionary<int, tortador.SkillInfo> skill_map = new Dictionary<int, tortador.SkillInfo>();
    public static int MinLevel = 1;
    public static int MaxLevel;
    public PSkillSys.PSkillTree m_currentTree;
    public static PlayerSkillLevelUp[] skillLevelArray;
    bool is_get_unlock_level = false;

    public static PSkillSys Instance = null;

    private bool m_hasInitSkillIDToCombo = false;
    private bool m_initOrHasUnlockedSkill = false; //若武器技能还没初始化，或者由false变成true的话，则需要初始化combo
    public override void Init()
    {
        PSkillSys.MaxLevel = (int)ConstantsData.GetValue(EnumConstants.EC_RoleMaxLv);
        PSkillSys.skillLevelArray = new PlayerSkillLevelUp[PSkillSys.MaxLevel + 2];

        Instance = GameRoot.GetGameSystem<PSkillSys>();
        base.Init();
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate (EEventType eventid, object p1, object p2)
        {
            Reset5AM();
        });
        m_isControlUpdate = true;

        InitSkillLevelInfo();
        CComboMgr.InitComboMap();


        InitSkillIDToComboMap();
        CComboMgr.InitComboMap();

    }
    public override void Reset()
    {
        base.Reset();
        m_weaponList.Clear();
        m_qteSkill = new PPSkill();
        m_dodgeSkill = new PPSkill();
        m_remainSkillPoint = 0;
        m_addPointTime = 0;
        m_buyTimes = 0;
        m_currentTree = null;
        m_initOrHasUnlockedSkill = false;
    }

    private void Reset5AM()
    {
        m_buyTimes = 0;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void Release()
    {
        base.Release();
    }

    private void InitSkillIDToComboMap()
    {
        if (m_hasInitSkillIDToCombo)
        { return; }

        m_hasInitSkillIDToCombo = true;
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in ResourceSys.Instance.GetTable<ResComBoList>())
        {
            ResCombo entry = (ResCombo)kv.Value;
            //处理绝技 default combo 因为读的是combo.bytes
            if (entry.SkillID == 10800 || entry.SkillID == 50000)
            {
                m_skillIDToComboMap.Add(entry.SkillID + entry.NeedWeapon, entry);
            }
            else if(!m_skillIDToComboMap.ContainsKey(entry.SkillID))
            {
                m_skillIDToComboMap.Add(entry.SkillID, entry);
            }
            else
            {
                Debug.LogError(entry.SkillID);
            }
            if (entry.Begin == 1 && entry.SkillLevel == 0)    //默认技能武器  
            {
                int needWeapon = entry.NeedWeapon;      //单手 
                if (entry.Key == "5")                 //搭配的为 双手 
                {
                    needWeapon = 100 + entry.NeedWeapon;   //升龙 
                }

                if (!m_defalutSkillComboDic.ContainsKey(needWeapon))
                {
                    m_defalutSkillComboDic.Add(needWeapon, new List<ResCombo>());
                }
                m_defalutSkillComboDic[needWeapon].Add(entry);
            }
        }
    }


    private PSkill GetOrAddPSkill(int id, int level, int index, int adv = 0)
    {
        PSkillKey key = new PSkillKey(id, level, index, adv);
        if (!m_pskillMap.ContainsKey(key))
        {
            m_pskillMap.Add(key, new PSkill(id, level, index, adv));
        }
        return m_pskillMap[key];
    }
    
    public void SortSkillTreeList()
    {
        m_weaponList.Sort
        (
        delegate(PSkillTree x, PSkillTree y)
        {
            int bonus_on_x = 0;
            int bonus_on_y = 0;
            if(EquipSys.Instance.CheckHasUnlockWeapon(x.m_id))
            {
                bonus_on_x += 4;
            }
            if(EquipSys.Instance.CheckHasUnlockWeapon(y.m_id))
            {
                bonus_on_y += 4;
            }
            if(x.m_id < y.m_id)
            {
                bonus_on_x += 1;
            }
            else
            {
                bonus_on_y += 1;
            }
            return bonus_on_y - bonus_on_x;
        }
        );
    }


    void AddSkill(List<PSkillTree> skill_tree, ResCombo ws_info, int skill_level)
    {
        bool created_skill = false;
        ResourceSys res_sys = ResourceSys.Instance;

        if (ws_info == null)
        {
            return;
        }
        int weapon = ws_info.NeedWeapon;
        int key_idx = KeyToIndex(ws_info.Key);
        if (ws_info.Key == index_to_key[PSkillSys.QTE_INDEX])
        {
            if (CAccMgr.Instance.Level >= qte_dodge_unlock_lv[0])
            {
                m_qteSkill.data = GetOrAddPSkill(ws_info.SkillID, 1, QTE_INDEX);
            }
            else
            {
                m_qteSkill.data = GetOrAddPSkill(ws_info.SkillID, 0, QTE_INDEX);
            }
            return;
        }
        else if (ws_info.Key == index_to_key[PSkillSys.DODGE_INDEX])
        {
            if (CAccMgr.Instance.Level >= qte_dodge_unlock_lv[1])
            {
                m_dodgeSkill.data = GetOrAddPSkill(ws_info.SkillID, 1, DODGE_INDEX);
            }
            else
            {
                m_dodgeSkill.data = GetOrAddPSkill(ws_info.SkillID, 0, DODGE_INDEX);
            }
            return;
        }

        if (key_idx == -1)    //战斗类技能，不在Key表中
        {
            return;
        }

        for (int j = 0; j < skill_tree.Count; j++)
        {
            PSkillTree pt = skill_tree[j];
            if (pt.m_id == weapon)                      //是该武器的
            {
                if (pt.m_skillList[key_idx].data == null || (pt.m_skillList[key_idx].data != null && pt.m_skillList[key_idx].data.m_level <= 0))
                {
                    m_initOrHasUnlockedSkill = true; //武器没解锁技能包含解锁技能，还有升级技能都返回true，这样会导致每次升级都会重置combo
                }
                pt.m_skillList[key_idx].data = GetOrAddPSkill(ws_info.SkillID, skill_level, key_idx, ws_info.SkillLevel);
                created_skill = true;
            }
        }
        if (!created_skill) //派系没解锁过，
        {
            PSkillTree new_ws = new PSkillTree(weapon);
            if (new_ws.m_available)
            {
                new_ws.m_skillList[key_idx].data = GetOrAddPSkill(ws_info.SkillID, skill_level, key_idx, ws_info.SkillLevel);
                skill_tree.Add(new_ws);
            }
            m_initOrHasUnlockedSkill = true;
        }
    }

    public void RefreshData(List<PSkillTree> skill_tree)
    {
        for (int i = 0; i < skill_tree.Count; i++ )
        {
            skill_tree[i].UpdateData();
        }
    }

    public PSkillTree GetPSkillTreeByID(int id)
    {
        for (int i = 0; i < m_weaponList.Count; i++)
        {
            PSkillTree skillTree = m_weaponList[i];
            if (skillTree.m_id == id)
            {
                return skillTree;
            }
        }
        return null;
    }
    void GetUnlockLevel()
    {
        if (!is_get_unlock_level)
        {
            is_get_unlock_level = true;
        }
        else
        {
            return;
        }

        Dictionary<object, ProtoBuf.IExtensible> table = ResourceSys.Instance.GetTable<ResPlayerSkillLevelUpList>();


        int max = 0;
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in table)
        {
            PlayerSkillLevelUp table_info = (PlayerSkillLevelUp)kv.Value;
            for (int i = 0; i < 6; i++)
            {
                if (skill_unlock_level[i] > table_info.skill[i].level && table_info.skill[i].level != 0)
                {
                    skill_unlock_level[i] = table_info.skill[i].level;
                }
                if (table_info.skill[i].level >= max)
                {
                    max = table_info.skill[i].level;
                    skill_max_level = table_info.ID;
                }
            }
        }
    }

    public void SetPoint(SCSkillUpdataUIRsp body)
    {
        m_remainSkillPoint = body.skillpoint;
        m_addPointTime = body.nextaddsecs + TimerSys.Instance.GetCurrentDateTime();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OnSkillPointChange, m_remainSkillPoint);

        ++m_SPReq;
        UpdateSkillPointsBg();
    }

    int m_SPReq = 0;
    void UpdateSkillPointsBg()
    {
        if (m_remainSkillPoint >= VipSys.Instance.GetCurrentVip().skillpoints)
            return;
        var req = m_SPReq;
        TimerSys.Instance.AddTimerEventByLeftTime(
            () =>
            {
                if (req != m_SPReq)
                    return;
                if (m_remainSkillPoint >= VipSys.Instance.GetCurrentVip().skillpoints)
                    return;
                Instance.m_remainSkillPoint += 1;
                Instance.m_addPointTime += 60 * 3;
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OnSkillPointChange, Instance.m_remainSkillPoint);
                UpdateSkillPointsBg();
            }
        , 60 * 3
        );
    }

    public void CbkInitPSkill(SCPackage msg)
    {
        StartCoroutine("DelayInitPSkill", msg);
    }

    IEnumerator DelayInitPSkill(object msg)
    {
        yield return new WaitForSeconds(2f);
        InitPSkill((SCPackage)msg, false);
        EventSys.Instance.AddEvent(EEventType.PlayerNewSkill, null);
    }

    public void InitSkillPoint(SCPackage msg)
    {
        if (msg.body != null && msg.body.SkillUpdataUIRsp != null)
        {
            SetPoint(msg.body.SkillUpdataUIRsp);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSecondSkillWindow);
        }
    }
    public void SendGetSkillpointMsg()
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_SKILL_UPDATAUI, null, (SCPackage msg) =>
        {
            InitSkillPoint(msg);
        }, null, true);
    }

    public void InitPSkill(SCPackage msg, bool is_first)
    {
        CComboMgr.InitComboMap();
        InitSkillIDToComboMap();
        if (msg == null || msg.body == null || (is_first && msg.body.SkillDataRsp == null) || (!is_first && msg.body.skillnewRsp == null))
        {
            return;
        }

        List<tortador.SkillInfo> skill_list = null;
        if (is_first)
        {
            m_buyTimes = msg.body.SkillDataRsp.point_buycount;
            skill_list = msg.body.SkillDataRsp.skill_data_Rsp;
        }
        else
        {
            skill_list = msg.body.skillnewRsp.new_skill_Rsp;
        }


        if (skill_list == null)
        {
            return;
        }

        GenerateSkillMap();
        ArrayList weapon_list = ResourceSys.Instance.GetKeysFromMap("weapon_map", null);

        GetUnlockLevel();
        m_initOrHasUnlockedSkill = false;
        for (int i = 0; i < weapon_list.Count; ++i)
        {
            int weapon = (int)weapon_list[i];
            InitSkillWithSkillList(m_weaponList, skill_list, weapon);
        }

        RefreshData(m_weaponList);

        if(m_initOrHasUnlockedSkill == true)
        {
            CComboMgr.RefreshData(null);
        }
    }

    public void GenerateSkillMap()
    {
        ResourceSys res = ResourceSys.Instance;
        res.GenMap<ResComBoList>("skill_weapon_map", "SkillID");
        res.GenMap<ResComBoList>("weapon_key_map", "NeedWeapon", "Key");
        res.GenMap<ResComBoList>("weapon_map", "NeedWeapon");
        res.GetTable<ResComBoList>();
    }

    #region 新手教学
    public List<PSkillTree> GenTutorialSkills(int weapon)
    {
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
 
        List<PSkillTree> skill_tree = new List<PSkillTree>();
        List<object> card_list = new List<object>();
        List<tortador.SkillInfo> id_list = new List<tortador.SkillInfo>();
        ResCombo temp = null;
        int skillID;
        res.GenMap<ResComBoList>("skill_weapon_map", "SkillID");
        res.GenMap<ResComBoList>("weapon_key_map", "NeedWeapon", "Key");
        res.GenMap<ResComBoList>("weapon_map", "NeedWeapon");
        res.GetTable<ResComBoList>();

        PlayerSkillLevelUp plv;
        for (int i = 0; i < 6; ++i)
        {
            card_list = res.GetListFromMap("weapon_key_map", weapon, index_to_key[i]);
            if (card_list != null)
            {
                skillID = 0;
                for (int j = 0; j < card_list.Count; ++j)
                {
                    temp = (ResCombo)res.GetEntry<ResComBoList>((ResComboID)card_list[j]);
                    if(temp.SkillID < skillID || skillID == 0)
                        skillID = temp.SkillID;
                }
                if(skillID!=0)
                {
                    tortador.SkillInfo card = new tortador.SkillInfo();
                    int q8qID = 60;           //默认在60级
                    plv = Instance.GetPlayerSkillLevelUp(q8qID);
                    card.id = skillID;
                    card.lev = plv.skill[i].level;
                    id_list.Add(card);
                }
            }
        }

        InitSkillWithSkillList(skill_tree, id_list, weapon);
        return skill_tree;
    }
    #endregion

    public void InitSkillWithSkillList(List<PSkillTree> skill_tree, List<tortador.SkillInfo> skill_list, int weapon)
    {
        if(weapon == 0)
        return;

        bool created_skill = false;
        List<string> usedKeys = new List<string>();
        usedKeys.Add("X");
        usedKeys.Add("1");
        usedKeys.Add("2");
        usedKeys.Add("3");
        usedKeys.Add("6");
        usedKeys.Add("7");

        List<string> defalutSkillKeyList = usedKeys;
        if (skill_list != null && skill_list.Count > 0)
        {
            int skillID = 0;
            int skill_level = 0;
            for (int j=0;j<skill_list.Count;j++)
            {
                if (skill_list[j].id == 10800 || skill_list[j].id == 50000)
                {
                    skillID = skill_list[j].id + weapon;
                }
                else
                {
                    //有强化技能的话，skillID = skillID+adv
                    if (skill_list[j].id % 10 != skill_list[j].adv)
                    {
                        skillID = skill_list[j].id + skill_list[j].adv;
                    }
                    else
                    {
                        skillID = skill_list[j].id;
                    }
                }
                if (m_skillIDToComboMap.ContainsKey(skillID) && m_skillIDToComboMap[skillID].NeedWeapon == weapon)
                {
                    created_skill = true;
                    skill_level = skill_list[j].lev;
                    int adv = skill_list[j].adv;
                    AddSkill(skill_tree, m_skillIDToComboMap[skillID], skill_level);
                    if (defalutSkillKeyList.Contains(m_skillIDToComboMap[skillID].Key))
                    {
                        defalutSkillKeyList.Remove(m_skillIDToComboMap[skillID].Key);

                    }
                }
            }
            if (created_skill)
            {
                //添加初始技能
                //踢击拳击翻滚默认技能
                List<ResCombo> comboList = m_defalutSkillComboDic[0];
                for (int i = 0; i < comboList.Count; i++)
                {
                    AddSkill(skill_tree, comboList[i], 0);
                }
                //单双手特有技能升龙
                int needWeapon = 100 + weapon;
                if (m_defalutSkillComboDic.ContainsKey(needWeapon))
                {
                    comboList = m_defalutSkillComboDic[needWeapon];
                    for (int i = 0; i < comboList.Count; i++)
                    {
                        AddSkill(skill_tree, comboList[i], 0);
                    }
                }
                ////////////////////原配方作为升级除了搭配的技能之外的缺失技能
                //匕首派系特有绝技
                if (m_defalutSkillComboDic.ContainsKey(weapon))
                {
                    for(int i=0;i < defalutSkillKeyList.Count; i++)
                    {
                        for (int j = 0; j < m_defalutSkillComboDic[weapon].Count;j++ )
                        {
                            if(m_defalutSkillComboDic[weapon][j].Key == defalutSkillKeyList[i])
                            {
                                AddSkill(skill_tree, m_defalutSkillComboDic[weapon][j], 0);
                            }
                        }
                    }
                }
                ////////////////////原配方作为升级除了搭配的技能之外的缺失技能
            }
        }
        if (!created_skill)
        {
            CreateDefaultWeapon(skill_tree, weapon);
        }
    }

    private void CreateDefaultWeapon(List<PSkillTree> skill_tree, int weapon)
    {
        //添加初始武器默认技能
        if (m_defalutSkillComboDic.ContainsKey(weapon))
        {
            List<ResCombo> comboList = m_defalutSkillComboDic[weapon];
            for (int i = 0; i < comboList.Count; i++)
            {
                AddSkill(skill_tree, comboList[i], 0);
            }
            //踢击拳击翻滚默认技能
            comboList = m_defalutSkillComboDic[0];
            for (int i = 0; i < comboList.Count; i++)
            {
                AddSkill(skill_tree, comboList[i], 0);
            }
            //单双手特有技能升龙
            int needWeapon = 100 + weapon;
            if (m_defalutSkillComboDic.ContainsKey(needWeapon))
            {
                comboList = m_defalutSkillComboDic[needWeapon];
                for (int i = 0; i < comboList.Count; i++)
                {
                    AddSkill(skill_tree, comboList[i], 0);
                }
            }
        }
    }

    int KeyToIndex(string key)
    {
        for (int i = 0; i < 6; i++)
        {
            if (key == index_to_key[i])
            {
                return i;
            }
        }
        return -1;
    }

    //被动升级
    public void SkillLevelUp( SCLevupSkillRsp body)
    {

        for (int i = 0; i < m_currentTree.m_skillList.Length; ++i)
        {
            PPSkill pskill = m_currentTree.m_skillList[i];
            if (pskill.data != null && pskill.data.m_id == body.id)
            {
                pskill.data = GetOrAddPSkill(pskill.data.m_id, body.lev, pskill.data.m_index, pskill.data.m_adv);
                SendGetSkillpointMsg();
                m_currentTree.UpdateData();
            }
        }
    }
    //进阶
    public void SkillAdvUp(int id, SCAdvSkillRsp body)
    {
        for (int i = 0; i < m_currentTree.m_skillList.Length; ++i)
        {
            PPSkill pskill = m_currentTree.m_skillList[i];
            if (pskill.data != null && pskill.data.m_id == id)
            {
                pskill.data = GetOrAddPSkill(pskill.data.m_id, pskill.data.m_level, pskill.data.m_index, body.lev);
                SendGetSkillpointMsg();
                m_currentTree.UpdateData();
            }
        }
    }
    public PSkill GetSkillById(int id)
    {
        for (int i = 0; i < m_currentTree.m_skillList.Length; ++i)
        {
            PPSkill skill = m_currentTree.m_skillList[i];
            if (skill.data != null)
            {
                if(skill.data.m_id == id)
                {
                    return skill.data;
                }
            }
        }
        return null;
    }
    //加,直接使用SKILL id
    public int GetSkillLvById(List<PSkillTree> skill_tree_list, int id)
    {
        int weapon_id = EquipSys.Instance.GetCurMainWeaponSet();
        PSkillTree currentTree = null;
        for (int i = 0;i < skill_tree_list.Count;i ++)
        {
            PSkillTree st = skill_tree_list[i];
            if(st.m_id == weapon_id)
            {
                currentTree = st;
            }
        }

        if(currentTree == null)
        {
            return (0);
        }

        for (int j = 0; j < currentTree.m_skillList.Length; ++j)
        {
            PPSkill skill = currentTree.m_skillList[j];
            if (skill.data != null)
            {
                if(skill.data.m_id == id)
                {
                    return skill.data.m_level;
                }
            }
        }

        ResCombo ws_info = GameRoot.GetGameSystem<ResourceSys>().GetEntryFromMap("skill_weapon_map", id) as ResCombo;
        if (ws_info == null)
        {
            return 0;
        }

        PSkill data = GetSkillByWeaponAndKey(skill_tree_list, ws_info.NeedWeapon, ws_info.Key);
        if (data == null)
        {
            return 0;
        }
        return data.m_level;
    }

    //加,直接使用武器的extent Set
    /// <summary>
    /// 根据武器的extend set 以及 技能的 键盘 映射 找到你拥有此技能的等级
    /// </summary>
    /// <param name="skill_tree_list"></param>
    /// <param name="weapon"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public PSkill GetSkillByWeaponAndKey(List<PSkillTree> skill_tree_list, int weapon, string key)
    {
        for (int i = 0; i < skill_tree_list.Count; ++i)
        {
            PSkillTree skill_tree = skill_tree_list[i];
            if (skill_tree.m_id == weapon)
            {
                for (int j = 0; j < skill_tree.m_skillList.Length; ++j)
                {
                    PPSkill skill = skill_tree.m_skillList[j];
                    if (skill.data == null)
                    {
                        return null;
                    }
                    if (skill.data.m_key == key)
                    {
                        return skill.data;
                    }
                }
            }
        }
        return null;
    }

    public int GetWeaponLevelById(List<PSkillTree> skill_tree_list, int id)
    {
        for (int i = 0; i < skill_tree_list.Count; ++i)
        {
            PSkillTree skill_tree = skill_tree_list[i];
            if (skill_tree.m_id == id)
            {
                return skill_tree.m_level;
            }
        }
        return 0;
    }

    /// <summary>
    /// 下一个档的技能等级是否需要特定玩家等级开启
    /// </summary>
    /// <returns></returns>
    /// <param name="player_level">Player level.</param>
    public bool IsPeerlessUnlocked(int player_level)
    {
        return player_level >= skill_unlock_level[PEERLESS_INDEX];
    }

    public bool IsSkillLevelMaxed(PSkill skill)
    {
        // QTE and DODGE are special. They have their own way to level up.
        if (skill.m_index >= QTE_INDEX)
        {
            return false;
        }
        return skill.m_level >= Instance.skill_max_level;
    }
    public bool IsLvlupble(PSkill skill)
    {
        if (skill == null || skill.m_index >= QTE_INDEX || IsSkillLevelMaxed(skill))
        {
            return false;
        }

        int current_money = PackSys.CreateInstance().GetMoney();
        int remainSkillPoint = PSkillSys.Instance.m_remainSkillPoint;
        if (skill.m_level+1 > CAccMgr.Instance.Level || CAccMgr.Instance.Level < PSkillSys.Instance.skill_unlock_level[skill.m_index])
            return false;
        if (current_money >= skill.m_cost.money && remainSkillPoint >= skill.m_cost.point )
        {
            return true;
        }
        return false;
    }
    public bool IsMainWeaponHasSkillCanLvUp()
    {
        EquipData mainWeaponSet = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        if (mainWeaponSet == null)
        {
            return false;
        }
        int index = 0;
        for (int i = 0; i < m_weaponList.Count; i++)
        {
            if (mainWeaponSet.m_tableData.set == m_weaponList[i].m_id)
            { index = i; }
        }
        for (int j = 0; j < m_weaponList[index].m_skillList.Length; j++)
        {
            if (m_weaponList[index].IsLvlupble(j))
            {
                return true;
            }
        }
        return false;
    }
    public bool IsWeaponHasSkillCanLvUp(PSkillTree tree)
    {
        if (!EquipSys.Instance.CheckHasUnlockWeapon(tree.m_id))
        {
            return false;
        }
        for (int j = 0; j < tree.m_skillList.Length; j++)
        {
            if (tree.IsLvlupble(j))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsWeaponHasSkillCanAdvUp(PSkillTree tree)
    {
        if(tree == null || tree.m_skillList == null)
        {return false;}
        for (int i = 0; i < tree.m_skillList.Length; ++i)
        {
            if (tree.isSkillCanAdvUp( i))
            {
                return true;
            }
        }
        return false;
    }

    //升级进阶技能有红点, 只有主武器的进阶技能有红点, 武器可用时也有红点
    public bool shouldShowMainCitySkillRedPoint()
    {
        EquipData mainWeaponSet = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        EquipData secondaryWeaponSet = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        bool bMainWeaponAvailable = EquipSys.CheckEquipAvailable(mainWeaponSet);
        bool bSecondaryWeaponAvailable = EquipSys.CheckEquipAvailable(secondaryWeaponSet);
        for (int i = 0; i < m_weaponList.Count; i++)
        {
            if (bMainWeaponAvailable && mainWeaponSet.m_tableData.set == m_weaponList[i].m_id &&
                (IsWeaponHasSkillCanLvUp(m_weaponList[i]) || IsWeaponHasSkillCanAdvUp(m_weaponList[i])))
            {
                return true;
            }
            if (bSecondaryWeaponAvailable && secondaryWeaponSet.m_tableData.set == m_weaponList[i].m_id &&
                (IsWeaponHasSkillCanLvUp(m_weaponList[i]) || IsWeaponHasSkillCanAdvUp(m_weaponList[i])))
            {
                return true;
            }
        }
        return false;
    }

    public int GetMaxLevelByPlayerLevel(int skillLevel, int skillIndex)
    {
        if (CAccMgr.Instance.Level < PSkillSys.Instance.skill_unlock_level[skillIndex] || skillLevel <= 0)
        {
            return 0;
        }
        
        int maxLevel = int.MaxValue;
        for (int i = skillLevel; i <= skill_max_level; i++)
        {
            PlayerSkillLevelUp info = PSkillSys.Instance.GetPlayerSkillLevelUp(i + 1);
            if (info != null)
            {
                if (CAccMgr.Instance.Level >= info.skill[skillIndex].level)
                {
                    maxLevel = i + 1;
                }
            }
        }

        if (maxLevel > skill_max_level)
        { maxLevel = skillLevel; }

        return maxLevel;
    }

    private void InitSkillLevelInfo()
    {
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        int lv = MinLevel;
        for (lv = MinLevel; lv <= MaxLevel + 1; ++lv)
        {
            PSkillSys.skillLevelArray[lv] = (PlayerSkillLevelUp)res.GetEntry<ResPlayerSkillLevelUpList>(lv);
        }
    }

    private PlayerSkillLevelUp GetPlayerSkillLevelUp(int skillLv)
    {
        PlayerSkillLevelUp info = null;
        if (skillLv <= 0)
        {
            info = PSkillSys.skillLevelArray[1];
        }
        else if (skillLv < PSkillSys.skillLevelArray.Length)
        {
            info = PSkillSys.skillLevelArray[skillLv];
        }
        else
        {
            info = PSkillSys.skillLevelArray[PSkillSys.skillLevelArray.Length - 1];
        }
        return info;
    }

    public int GetNeedPlayerLvBySkillLv(int skillLv, int skillIndex)
    {
        PlayerSkillLevelUp info = GetPlayerSkillLevelUp(skillLv);
        if (info != null)
        {
            return info.skill[skillIndex].level;
        }
        return 1;
    }

    public int CheckWeaponAdvCount(int adv)
    {
        int weaponCount = 0;
        for(int i = 0; i < Instance.m_weaponList.Count; i++)
        {
            PSkillTree tree = Instance.m_weaponList[i];
            if(EquipSys.Instance.CheckHasUnlockWeapon(tree.m_id) && CPlayer.GetSelf().m_level >= tree.m_displayLevel)
            {
                bool bRst = true;
                for(int j = 0; j < tree.m_skillList.Length; j++)
                {
                    if(tree.m_skillList[j].data != null && tree.m_skillList[j].data.m_adv < adv)
                    {
                        bRst = false;
                        break;
                    }
                }
                if (bRst)
                {
                    weaponCount++;
                }
            }
        }
        return weaponCount;
    }

    public bool CheckWeaponAdvCondition(int weaponNum, int adv)
    {
        return weaponNum <= CheckWeaponAdvCount(adv);
    }
}
