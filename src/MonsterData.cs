/*
 * Builds monster-style creature data, mostly from table rows. MonsterData.InitData looks up the
 * monster's row by ID and a scaling row keyed by level, quality and difficulty. It derives each
 * stat as scaling value × monster value × Constants.VALUE_RATIO and writes the combat stats other
 * than HP into the Original layer, so their Totals are recomputed. PlayerMonsterData instead
 * copies attributes from a PlayerData and can raise HP and lower attack by the same suppression
 * factor; RTPVPPlayerData is that copy without rescaling. BrokenData reads the same rows but
 * writes Totals directly, and BackgroundMusicData only holds audio settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonsterData : CreatureData
{
    /// <summary>怪物ai类型 (m_aiType, the monster table ai column); numbers as in MonsterAI.MonsterAIType.</summary>
    public enum MonsterAIType
    {
        MAT_MELEE = 1,
        MAT_RANGED = 2,
        MAT_BOSS = 3,
        MAT_MISTERYMAN = 5,
        MAT_CARD = 6,
        MAT_STONE_THROWER = 7,
        MAT_CITYGATE = 8,
        MAT_STANDING_BARREL = 9,
        MAT_SABOTEURS = 10,
        MAT_DRAGON_IN_GUIYU = 11,
        MAT_TRAP = 12,
        MAT_WOOD = 13,
        MAT_SCAPEGOAT = 15,
        MAT_SEAL_TOMBSTONE = 16,
        MAT_FUBENCITYGATE = 17,
    }

    /// <summary>怪物品质 (m_quality); numbers as in the global MonsterQuality.</summary>
    public enum MonsterQuality
    {
        MQ_BOSS = 5,
        MQ_WORLD_BOSS = 6,
    }

    /// <summary>怪物类型 (m_type); numbers as in the global MonsterType.</summary>
    public enum MonsterType
    {
        MT_Monster = 0,
        MT_HELPER = 6,
        MT_BROKEN_BONE = 8,
    }

    /// <summary>
    /// Pairs a skill with its 1-based slot in the table's skill list. InitSkillList takes these
    /// from ObjectPool and fills them through Init, so every field must be set in Init.
    /// </summary>
    public class AISkill
    {
        public int m_index;
        public CSkill m_skill;

        public void Init (int index, CSkill skill)
        {
            m_index = index;
            m_skill = skill;
        }

        public AISkill () { }

        public AISkill (int index, CSkill skill)
        {
            Init (index, skill);
        }
    }

    public int m_ID;
    public int m_quality;
    public string m_title = "";
    public int m_mainlandDifficulty;   // 关卡中对应的难度
    public string m_modelPath = "";
    public int m_type;   // 怪物类型：0普通怪,1BOSS
    public List<AISkill> m_attackList = new List<AISkill>();
    public List<int> m_nearSkillOrder = new List<int>();
    public List<int> m_farSkillOrder = new List<int>();

    public float m_attackSpeed;
    public float m_initAttackDistance;
    public float m_minAttackDistance;
    public float m_maxAttackDistance;
    public float m_angerC;          // 愤怒值提高倍率|怒气获取系数
    public string m_deadVoise = "";
    public float m_maxPABodyValue;  // 破甲
    public float m_currentPABodyValue;
    public int m_aiType;	// 怪物ai类型：
    public string m_chatContent = ""; //聊天内容
    public bool m_isTriggerQTE;	// QTE触发选项：0不触发（普通怪），1触发（BOSS）
    // 配置说话时的触发条件：0进入会话区域交互，1受击（物理技能打中怪物），2发动技能，3杀死玩家，4死亡，5进入战斗状态,6玩家靠近|施放技能就就会有个感叹号，点击该怪会说话
    public int m_chatTriggerType;

    public int m_chatTriggerValue;  //触发值：配置进入会话区域交互触发頻率概率，配置进入会话区域概率，配置受击頻率概率
    public int m_chatAnim;          //说话动作，-1无动作，0为officeTalk，1为statusTalk    
    public int m_attackType; //攻击方式
	public float m_checkRageBeginTime;//检查愤怒转小怪的时间(开始检查)
	public float m_mustSmallRageTime; //检查是否已变小怪的临界值,单位秒
    public List<int> m_triggerBuffIdList = new List<int>();//触发该怪物的技能列表
    public List<int> m_dropTrapIdList = new List<int>();   //掉落该怪物的陷阱列表

    public float m_angerTime = float.MaxValue;
    public int m_attackNum;
    public CCardSys.CCard m_cardData;
    public List<int> m_birthBuffId = new List<int>();
    public float m_modelScale = 1.0f;
    public int m_destroyIcon;
    public int m_affix;
    public string m_head = "";

    public bool m_hasInit; // 是否在InitData中初始化
    /// <summary>
    /// m_cardData is set before InitData, which never writes it, so it is kept even if the table
    /// lookups fail.
    /// </summary>
    public MonsterData(int ID, int level, CCardSys.CCard cardData)
    {
        m_cardData = cardData;
        InitData(ID, level);
    }
    public MonsterData(int ID, int level = 1)
    {
        InitData(ID, level);
    }
    /// <summary>
    /// Map placement values are taken before InitData, so they survive an early return from it.
    /// </summary>
    public MonsterData(int ID, int level, tools.MapData.ReqMapItem mapItem)
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level);
    }
    public MonsterData(int ID, int level, tools.MapData.ReqMapItem mapItem, int fubenDiffcult)
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level, fubenDiffcult);
    }
    public MonsterData(int ID, int Level, int Diffcult)
    {
        InitData(ID, Level, Diffcult);
    }

    /// <summary>
    /// Leaves m_hasInit false, with only the base constructor's attribute setup in place.
    /// </summary>
    public MonsterData()
    {
    }
    public float m_readyAttackRadius;
    public bool m_willChat;//是否是会话怪物
    public bool m_isNpc;
    public void SetNpcFlag(bool isNpc)
    {
        m_isNpc = isNpc;
    }
    /// <summary>
    /// Returns early when either the monster row or the scaling row is not found, leaving m_hasInit
    /// false and earlier values unchanged. On every call it first sets the shared ResourceSys's
    /// m_basicPath.
    /// </summary>
    public void InitData(int ID, int level, int fubenDiffcult = 1)        //  对怪物数据进行初始化
    {
        ResourceSys resMang = ResourceSys.Instance; //重构后大地图用到了该字段
        if (resMang == null)//大地图还是用到了
        {
            // Used when the singleton is not set: finds the scene object named ResourceSys and
            // takes its component.
            resMang = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }
        resMang.m_basicPath = Application.streamingAssetsPath + "/TableData/";
        var monsterList = (zenrelin.ResMonster)resMang.GetEntry<zenrelin.ResMonsterList>(ID);
        if (monsterList == null) return;
        // The scaling row is keyed by level, the quality read from the monster's own row, and
        // difficulty, so the monster row must be read first.
        var monsterModelList = (zenrelin.ResMonsterModel)resMang.GetEntry<zenrelin.ResMonsterModelList>(new zenrelin.ResMosterModelID(level, monsterList.quality, fubenDiffcult));
        if (monsterModelList == null) return;
        m_ID = ID;
        m_level = level;
        m_mainlandDifficulty = fubenDiffcult;
        m_quality = monsterList.quality;
        m_name = monsterList.name;
        m_title = monsterList.title;
        m_modelPath = monsterList.modelPath;
        m_type = monsterList.type;
        m_isTriggerQTE = monsterList.isTriggerQTE == 1;
        // Max HP = scaling row maxHP × monster row maxHP × VALUE_RATIO, written straight to Total
        // like every m_ setter.
        m_maxHP = (monsterModelList.maxHP * (monsterList.maxHP * Constants.VALUE_RATIO));
        if (GameState.instance != null &&
            CutSceneSys.Instance.CheckIsInCutScene())//架构修改后，会startlevel两次，这段去掉会报错
        {
            // Applied before current HP is set, so the monster also starts at the multiplied HP.
            m_maxHP *= 100;
        }
        // Current HP starts full; the int cast drops the fraction, so a max HP of 1234.7 starts at
        // 1234.
        m_currentHP = (int)m_maxHP;
        // These values go into the Original layer, so each SetValue reruns Refresh: Total =
        // product × (1 + OriginalScale) + other layers, times TotalScale (1 from the CreatureData
        // constructor) × (1 + ExtraRate).
        SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original, monsterModelList.attack * (monsterList.attack * Constants.VALUE_RATIO));
        SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Original, monsterModelList.defense * (monsterList.defense * Constants.VALUE_RATIO));
        SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Original, monsterModelList.magicDefense * (monsterList.magicDefense * Constants.VALUE_RATIO));
        SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Original, monsterModelList.hit * (monsterList.hit * Constants.VALUE_RATIO));
        SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Original, monsterModelList.dodge * (monsterList.dodge * Constants.VALUE_RATIO));
        SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Original, monsterModelList.crit * (monsterList.crit * Constants.VALUE_RATIO));
        SetValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.Original, monsterModelList.moveSpeed * (monsterList.moveSpeed * Constants.VALUE_RATIO));
        // A fixed base of 1 for these rate-like stats, independent of the table rows.
        SetValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Original, 1);
        SetValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Original, 1);
        SetValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Original, 1);
        SetValue(CreatureAttributeType.CritValueRate, CreatureAttributeValueType.Original, 1);

        m_shape = monsterList.shape;
        // The skill list and both orders are rebuilt on every call, because each helper clears its
        // list first.
        InitSkillList(monsterList.skill);
        SetSkillOrder(monsterList.nearSkillOrder, ref m_nearSkillOrder);
        SetSkillOrder(monsterList.farSkillOrder, ref m_farSkillOrder);

        
        m_angerC = monsterModelList.angerC;
        // Distances are scaled only by VALUE_RATIO; the scaling row has no factor for them.
        m_initAttackDistance = (monsterList.initialAttackDistance) * Constants.VALUE_RATIO;
        m_minAttackDistance = (monsterList.minAttackDistance) * Constants.VALUE_RATIO;
        m_maxAttackDistance = (monsterList.maxAttackDistance) * Constants.VALUE_RATIO;

        m_maxPABodyValue = monsterModelList.PABodyValue * (monsterList.PABodyValue * Constants.VALUE_RATIO);
        // The armor-break value starts full, as HP does.
        m_currentPABodyValue = m_maxPABodyValue;
        m_deadVoise = monsterList.deadvoise;
        m_aiType = monsterList.aiType;
        m_chatTriggerType = monsterList.chatTriggerType;
        m_chatTriggerValue = monsterList.chatTriggerValue;
        m_chatContent = monsterList.chatContent;
        m_chatAnim = monsterList.chatAnim;
        m_attackType = monsterList.attacktype;
        // A 0 in the row means unset and becomes float.MaxValue, which elapsed-time checks cannot
        // reach; the rage-check start time on the next line follows the same rule.
        m_angerTime = monsterModelList.angertime==0?float.MaxValue:monsterModelList.angertime;
        m_checkRageBeginTime = monsterModelList.angerbegin == 0 ? float.MaxValue : monsterModelList.angerbegin;
        m_mustSmallRageTime = monsterModelList.deadtime;
        // A 0 scale means unscaled (1); any other value is multiplied by VALUE_RATIO like the
        // stats.
        m_modelScale = monsterList.modelScale == 0 ? 1f : monsterList.modelScale * Constants.VALUE_RATIO;
        m_head = monsterList.head;
        m_triggerBuffIdList = monsterList.BuffId;
        m_dropTrapIdList = monsterList.dropTrapId;
        // An attacknum of 0 keeps the current m_attackNum instead of writing 0; affix below
        // follows the same rule.
        if (monsterList.attacknum != 0)
        {
            m_attackNum = monsterList.attacknum;
        }
        m_hasInit = true;
        // An empty birthbuff list keeps the current m_birthBuffId instead of replacing it.
        if(monsterList.birthbuff.Count!=0)
        {
            m_birthBuffId = monsterList.birthbuff;
        }

        m_destroyIcon = monsterList.destroyicon;
        if (monsterList.affix != 0)
        {
            m_affix = monsterList.affix;
        }
    }

    /// <summary>
    /// 只初始化会动态变化的数据
    /// </summary>
    public void InitDynamicData()
    {
        // Resets current HP to max with the same int truncation as InitData; max HP and the other
        // stats stay unchanged.
        m_currentHP = (int)m_maxHP;
    }

    /// <summary>
    /// Zero IDs are skipped, but the slot number still advances, so IDs [101, 0, 103] give AISkill
    /// entries with m_index 1 and 3.
    /// </summary>
    protected void InitSkillList(List<int> skillIDList)          //初始化技能id
    {
        m_attackList.Clear();
        for (int index = 0; index < skillIDList.Count; index++)
        {
            if (skillIDList[index] != 0)
            {
                CSkill skill = CComboMgr.GetOrAddCSkillValue(skillIDList[index], 0);
                AISkill aiSkill = ObjectPool.PopObject<AISkill>();
                aiSkill.Init(index + 1, skill);
                m_attackList.Add(aiSkill);
            }
        }
    }
    /// <summary>
    /// Parses a comma-separated list of ints into the cleared list. Null or empty input leaves the
    /// list empty, and parts that fail int.TryParse are dropped, so "3,x,1" gives [3, 1].
    /// </summary>
    private void SetSkillOrder(string order, ref List<int> list)
    {
        list.Clear();

        if (string.IsNullOrEmpty(order))
            return;

        string[] orderParts = order.Split(',');
        for (int i = 0; i < orderParts.Length; ++i)
        {
            int result = 0;
            if (int.TryParse(orderParts[i], out result))
            {
                list.Add(result);
            }
        }
    }
}


/// <summary>
/// Monster-style data made from a player's data, adding chat, skill-order and attack-range fields
/// to what PlayerData already has.
/// </summary>
public class PlayerMonsterData : PlayerData
{

    public long m_ID;
    public int m_chatTriggerType;
    public int m_chatTriggerValue;
    public bool m_willChat;
    public int m_chatAnim;
    public string m_chatContent = "";
    public List<int> m_nearSkillOrder = new List<int>();
    public List<int> m_farSkillOrder = new List<int>();
    public float m_initAttackDistance;
    public float m_minAttackDistance;
    public float m_maxAttackDistance;
    public int m_weaponID;//使用武器
    public int m_weaponLv;//武器等级
    public float m_angerC;//怒气回复的系数
    public string m_deadVoise = "";

    public PlayerMonsterData()
    {

    }

    //pvp中调用，需要强制用1倍比例，最快速度修改该问题（遗名玩家数据使用2倍，不用遗名玩家数据1倍）
    public PlayerMonsterData(PlayerData pd, bool isPlayerMonsterRatio = true)
    {
        // 基本属性初始化
        m_name = pd.m_name;
        // Level and both HP values are copied through the properties, so only Total comes across.
        // The combat stats go through CopyData, which brings every layer plus Total.
        m_level = pd.m_level;
        m_maxHP = pd.m_maxHP;
        m_currentHP = pd.m_currentHP;
        CopyData(pd, CreatureAttributeType.PhysicalAttack);
        m_shape = pd.m_shape;
        CopyData(pd, CreatureAttributeType.PhysicalDefense);
        CopyData(pd, CreatureAttributeType.MagicDefense);
        CopyData(pd, CreatureAttributeType.Hit);
        CopyData(pd, CreatureAttributeType.Dodge);

        CopyData(pd, CreatureAttributeType.Crit);
        CopyData(pd, CreatureAttributeType.MoveSpeed);
        CopyData(pd, CreatureAttributeType.Parry);
        CopyData(pd, CreatureAttributeType.BuffDamageAdd);
        CopyData(pd, CreatureAttributeType.BuffAttackedDamageAdd);
        CopyData(pd, CreatureAttributeType.Dodge);

        // 血条
        m_currentHP = (long)m_maxHP;
        // Gives these rate-like stats a base of 1, as MonsterData.InitData does.
        SetValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.Original, 1);
        SetValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.Original, 1);
        SetValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.Original, 1);
        // Without a suppression row for the level, construction stops here and the unscaled copy
        // stands.
        if (isPlayerMonsterRatio)
        {
            // The suppression row is keyed by CAccMgr's account level, not by pd's level.
            var suppressRes = ResourceSys.Instance.GetEntry<zenrelin.ResScoreSuppressList>(CAccMgr.Instance.Level) as zenrelin.ResScoreSuppress;
            if (suppressRes == null)
                return;
            // Max HP is multiplied by Hpcoef and the HP ratio constant and stored in the Result
            // layer. As a non-Total write, it goes through SetValue's Refresh of MaxHP.
            SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Result, m_maxHP * suppressRes.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio));
            // Current HP gets the same factor, with the ratio constant cast to int here.
            m_currentHP *= suppressRes.Hpcoef * (int)ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio);
            // Attack's Total is divided by the same factor, so HP rises as damage falls: Hpcoef 2
            // with ratio 1 doubles HP and halves attack, stored in the Result layer.
            SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Result, (GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Total) / (suppressRes.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio))));
        }

    }
}
public class RTPVPPlayerData : PlayerMonsterData
{
    public RTPVPPlayerData()
    {
    }

    /// <summary>
    /// Passing false skips the suppression scaling, so HP and attack stay at the player's values.
    /// </summary>
    public RTPVPPlayerData(PlayerData pd)
        : base(pd, false)
    {
        // Shares pd's skill tree list rather than copying it, so changes made through either
        // object show in both.
        m_skill_tree_list = pd.m_skill_tree_list;
        // 5 is the CreatureData.PlayerModel value.
        m_shape = 5;//黄金比例
    }
}

/// <summary>
/// Reads the same monster and scaling rows as MonsterData but keeps fewer fields and has no
/// scene-search fallback for ResourceSys.
/// </summary>
public class BrokenData : CreatureData
{
    public int m_ID;
    public int m_quality;
    public string m_title;
    public string m_modelPath;
    public float m_attackSpeed;
    public bool m_hasInit;

    /// <summary>
    /// Stats are written through the m_ properties, straight into Total with no Original layer. A
    /// later SetValue on another layer of one of these attributes recomputes Total from the layers
    /// and replaces the loaded value. If a row is not found, it returns early with m_hasInit false.
    /// </summary>
    private void InitData(int ID, int level, int fubenDiffcult = 1)        //  对怪物数据进行初始化
    {
        ResourceSys resMang = ResourceSys.Instance;
        resMang.m_basicPath = Application.streamingAssetsPath + "/TableData/";
        var monsterList = (zenrelin.ResMonster)resMang.GetEntry<zenrelin.ResMonsterList>(ID);
        if (monsterList == null) return;
        var monsterModelList = (zenrelin.ResMonsterModel)resMang.GetEntry<zenrelin.ResMonsterModelList>(new zenrelin.ResMosterModelID(level, monsterList.quality, fubenDiffcult));
        if (monsterModelList == null) return;
        m_ID = ID;
        m_level = level;
        m_quality = monsterList.quality;
        m_name = monsterList.name;
        m_title = monsterList.title;
        m_modelPath = monsterList.modelPath;
        m_maxHP = (monsterModelList.maxHP * (monsterList.maxHP * Constants.VALUE_RATIO));
        m_currentHP = (long)m_maxHP;
        m_physicalAttack = monsterModelList.attack * (monsterList.attack * Constants.VALUE_RATIO);
        m_physicalDefense = monsterModelList.defense * (monsterList.defense * Constants.VALUE_RATIO);
        m_magicDefense = monsterModelList.magicDefense * (monsterList.magicDefense * Constants.VALUE_RATIO);
        m_hit = monsterModelList.hit * (monsterList.hit * Constants.VALUE_RATIO);
        m_dodge = monsterModelList.dodge * (monsterList.dodge * Constants.VALUE_RATIO);
        m_crit = monsterModelList.crit * (monsterList.crit * Constants.VALUE_RATIO);
        // Attack speed is kept as a plain field, outside the attribute table.
        m_attackSpeed = monsterModelList.attackSpeed * (monsterList.attackSpeed * Constants.VALUE_RATIO);
        m_moveSpeed = monsterModelList.moveSpeed * (monsterList.moveSpeed * Constants.VALUE_RATIO);
        m_hasInit = true;
    }
    public BrokenData(int ID, int level)
    {
        InitData(ID, level);
    }
}

/// <summary>
/// A plain holder of audio settings; its only constructor fills every field and sets m_hasInit.
/// </summary>
public class BackgroundMusicData
{
    public string m_bgMusicName;

    public bool m_hasInit;  // 是否在InitData中初始化
    public bool m_isLoop;   // AudioSource中的“loop”
    public float m_volumn;   // 音量
    public bool m_isPlayOnAwake;    // AudioSource中的“PlayOnAwake”

    public BackgroundMusicData(string name, float volumn, bool loop, bool playOnAwake)
    {
        m_bgMusicName = name;
        m_volumn = volumn;
        m_isPlayOnAwake = playOnAwake;
        m_isLoop = loop;
        m_hasInit = true;
    }
}
