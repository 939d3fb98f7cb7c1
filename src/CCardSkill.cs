/*
 * Builds the card model of the card system from the card, star, equipment, wake-up and skill
 * tables, and defines the per-stat breakdown, the card-skill key, the skill wrapper and the
 * relationship record that go with it. The CCard constructor assembles every stat. It reads
 * CCardSys.Instance and that system's skill-level map, so CCardSys.Init must have run before any
 * card is built. Owned cards use the levels and equipment passed in, while unowned placeholders
 * fall back to the table's initial levels. Upgrades in CCardSys build a fresh CCard with the new
 * levels and hand it back to the owned list.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.Reflection.Emit;
using tortador;
using zenrelin;
using UnityEngine;

public partial class CCardSys
{
    /// <summary>
    /// One card with its levels, equipment slots, stat breakdown, skills and star-up cost.
    /// m_hasEnable separates an owned card (true) from a placeholder for an unowned card (false).
    /// This changes which levels the constructor uses and how the star-up cost is summed.
    /// </summary>
    public class CCard
    {
        public int m_id;                //卡牌ID
        public string m_name;               //名称
        public string m_icon;               //图标
        public int m_initStarLv;            //初使星级
        public int m_initAdvLv;               //初始阶级
        public int m_country;             //卡牌阵营
        public CSkill m_showSkill;              //展示技能
        public int m_monsterID;            //模型ID
        public int m_robId;            //模型ID
        public int m_sex;               //性别 1-男 2-女
        public int m_wakeUpSort;	//武将觉醒等级 范围：0~3
        public int m_wakeUpInputTime;	//武将输入时间 范围：0~10
        public int m_combatValue;           //战力
        public string m_describ;            //描述
        /// <summary>
        /// Advance level, held in an EvalueInit that starts at 1. The constructor overwrites it
        /// once the card state row is found.
        /// </summary>
        public int m_advLevel
        {
            get
            {
                return _m_advLevel.m_value;
            }
            set
            {
                _m_advLevel.m_value = value;
            }
        }                //卡牌阶级
        public int m_starLevel
        {
            get
            {
                return _m_starLevel.m_value;
            }
            set
            {
                _m_starLevel.m_value = value;
            }
        }               //星级
        /// <summary>
        /// For an owned card these hold the cost of the next star only. For an unowned card
        /// CaculateStarUpCost adds up the costs of every star from the current level down to 1.
        /// They stay null or 0 when no next-star row exists, and then CheckCanCall returns false.
        /// </summary>
        public ResItem m_starUpItem;    //星级升级道具
        public int m_starUpItemNum;     //星级升级花费道具数目
        public int m_starUpCoinNum;     //星级升级花费铜钱数目
        /// <summary>
        /// Filled with the skills listed at every star level from 1 to MAX_STAR_LEVEL, not only
        /// those already reached. Each entry carries its own opening star level.
        /// </summary>
        public List<CCardSkill> m_skillList = new List<CCardSkill>();  //技能列表
        /// <summary>
        /// Equipment item IDs required at the current advance level; element k belongs to slot k+1
        /// in m_equiped.
        /// </summary>
        public List<int> m_equipment = new List<int>();                              //装备列表
        /// <summary>
        /// Items in the current slots come first, then every item consumed by earlier advance
        /// levels.
        /// </summary>
        public List<ResItem> m_allEquipmentsList = new List<ResItem>();//列出所有装备
        /// <summary>
        /// Maps a 1-based slot index to the equipped item ID for the current advance level.
        /// </summary>
        public Dictionary<int, int> m_equiped = new Dictionary<int, int>();//已装备
        public bool m_hasEnable;
        /// <summary>
        /// Each stat keeps separate components (table base, advance bonus, slotted items, items
        /// from past advance levels, wake-up), so callers can sum different subsets.
        /// </summary>
        public CCardPP m_maxHP = new CCardPP();       //HP
        public CCardPP m_attack = new CCardPP();      //Attack
        public CCardPP m_defense = new CCardPP();     //Defense
        public CCardPP m_magicDefense = new CCardPP();
        public CCardPP m_hit = new CCardPP();
        public CCardPP m_dodge = new CCardPP();
        public CCardPP m_crit = new CCardPP();
        public float m_fightCombat;     //战力计算数值
        public float m_attributeAddition; //属性加成
        public float m_modelSize = 1;       //模型大小
        public List<string> m_cardvideoList = new List<string>();

        public int m_cardType;             //卡牌职业类型
        public string m_cardTypeIcon = "";             //卡牌职业类型图标

        public int m_quility;  //武将（初始）品质

        /// <summary>
        /// Builds an owned card straight from a server record, passing jiang_type and jiang_adv as
        /// the wake sort and the input time.
        /// </summary>
        public CCard(CardInfo_one info)
            : this(info.id, info.adv_level, info.star_level, info.equips,true, info.jiang_type, info.jiang_adv)
        {

        }

        /// <summary>
        /// Assembles the card in a fixed order: identity and equipment, levels, star row, base
        /// stats, advance and equipment sums, wake-up bonus, skills, then star-up cost and combat
        /// value. It returns early, leaving later fields at their defaults, when the card state row
        /// or the star row for the chosen star level is missing. With the default arguments it
        /// builds an unowned placeholder at table levels with no equipment or wake-up.
        /// </summary>
        public CCard(int id,int advLevel = 0,int starLevel = 1, List<equipinfo> equips = null,bool isSummond = false,int wakeSort = 0,int wakeInputTime = 0)
        {
            ResourceSys resourceSys = ResourceSys.Instance;
            CardState card = (CardState)resourceSys.GetEntry<ResCardStateList>(id);
            if (card == null)
            {
                return;
            }
            m_id = id;
            // The equipment row is read with the advLevel argument before the levels are chosen,
            // so a placeholder still uses that argument here.
            CardEquip cardEquip = (CardEquip)resourceSys.GetEntry<ResCardEquipList>(new CardEquipID(m_id, advLevel));
            if (cardEquip != null)
            {
                m_equipment = cardEquip.equipments;
            }
            m_allEquipmentsList.Clear();
            m_equiped.Clear();
            // Dictionary.Add throws if two records share a slot index.
            if (equips != null)
            {
                for (int i = 0; i < equips.Count; i++)
                {
                    equipinfo info = equips[i];
                    m_equiped.Add(info.index, info.equip);
                    m_allEquipmentsList.Add((ResItem)(resourceSys.GetEntry<ResItemsList>(info.equip)));
                }
            }
            m_hasEnable = isSummond;
            // Owned cards keep the given levels, while placeholders take the table's initial ones.
            // The star row below is therefore looked up at a placeholder's initial star.
            m_advLevel = m_hasEnable ? advLevel : card.initAdvLevel;
            m_starLevel = m_hasEnable ? starLevel : card.initStarLevel;
            m_quility = card.quality;
            m_cardvideoList = card.cardaudio;
            CardStar cardStar = (CardStar)resourceSys.GetEntry<ResCardStarUpList>(new CardStarID(id, m_starLevel));
            if (cardStar == null)
            {
                return;
            }
         
            m_name = card.name;
            m_icon = card.icon;
            m_initStarLv = card.initStarLevel;
            m_initAdvLv = card.initAdvLevel;
            m_country = card.country;
            m_describ = card.describ;
            m_monsterID = card.monsterID;
            m_robId = card.robID;
            m_sex = card.sex;

            m_cardType = card.cardType;
            // Maps the type code to an icon sprite name; codes outside 1 to 5 get an empty name.
            switch (m_cardType)
            {
                case 1:
                    m_cardTypeIcon = "NOGRAYlabel_typequan";
                    break;
                case 3:
                    m_cardTypeIcon = "NOGRAYlabel_typejing";
                    break;
                case 2:
                    m_cardTypeIcon = "NOGRAYlabel_typegong";
                    break;
                case 4:
                    m_cardTypeIcon = "NOGRAYlabel_typeliao";
                    break;
                case 5:
                    m_cardTypeIcon = "NOGRAYlabel_typefu";
                    break;
                default:
                    m_cardTypeIcon = "";
                    break;
            }

            m_maxHP.m_basicValue = cardStar.maxHP;
            m_attack.m_basicValue = cardStar.attack;
            m_defense.m_basicValue = cardStar.defense;
            m_magicDefense.m_basicValue = cardStar.magicDefense;
            m_hit.m_basicValue = cardStar.hit;
            m_dodge.m_basicValue = cardStar.dodge;
            m_crit.m_basicValue = cardStar.crit;
            // Each finished advance tier j (0 to advLevel - 1) adds its full equipment set to
            // m_equipedValue and its hp and attack bonus to m_advanceValue. For advLevel 2, tiers
            // 0 and 1 are summed, and the current tier's items come only from m_equiped. Every
            // tier below advLevel needs an equipment row, because the row is used without a check.
            for (int j = 0; j < advLevel; j++)
            {
                CardEquipID cardEquipID = new CardEquipID(m_id, j);
                CardEquip levelCardEquip = (CardEquip)resourceSys.GetEntry<ResCardEquipList>(cardEquipID);
                for (int i = 0; i < levelCardEquip.equipments.Count; i++)
                {
                    int equipId = levelCardEquip.equipments[i];
                    ResItem item = (ResItem)resourceSys.GetEntry<ResItemsList>(equipId);
                    m_allEquipmentsList.Add(item);

                    m_maxHP.m_equipedValue += item.maxHP;
                    m_attack.m_equipedValue += item.attack;
                    m_defense.m_equipedValue += item.defense;
                    m_magicDefense.m_equipedValue += item.magicDefense;
                    m_hit.m_equipedValue += item.hit;
                    m_dodge.m_equipedValue += item.dodge;
                    m_crit.m_equipedValue += item.crit;

                }
                m_maxHP.m_advanceValue += levelCardEquip.hp;
                m_attack.m_advanceValue += levelCardEquip.attack;
            }

            // Items in the current slots go to m_equipValue, kept apart from the consumed tiers
            // above.
            foreach (KeyValuePair<int, int> equipedEntry in m_equiped)
            {
                ResItem item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(equipedEntry.Value);

                m_maxHP.m_equipValue += item.maxHP;
                m_attack.m_equipValue += item.attack;
                m_defense.m_equipValue += item.defense;
                m_magicDefense.m_equipValue += item.magicDefense;
                m_hit.m_equipValue += item.hit;
                m_dodge.m_equipValue += item.dodge;
                m_crit.m_equipValue += item.crit;
            }
            //武将觉醒
            m_wakeUpSort = wakeSort;
            m_wakeUpInputTime = wakeInputTime;
            if (wakeSort > 0)
            {
                ResCardWakeUp resWakeUpInfo = (ResCardWakeUp)(ResourceSys.Instance.GetEntry<ResCardWakeUpList>(new CardWakeUpID(id, wakeSort)));
                if (resWakeUpInfo != null)
                {
                    m_name = resWakeUpInfo.name;
                }
            }
            // Wake-up has to come after the equipment sums, because m_wakeUpBasicValue is advance
            // + basic + equip + equiped. BaseGetCardAttributeAddRatio takes wakeSort + 1 as a tier
            // count and returns thousandths. A result of 875 scales each stat's base by 0.875,
            // truncated to int.
            if(wakeSort != 0 || wakeInputTime != 0)
            {
                float addRatio = CCardSys.Instance.BaseGetCardAttributeAddRatio(id, wakeSort + 1, wakeInputTime) / 1000.0f;
                m_maxHP.m_wakeUpValue += (int)(m_maxHP.m_wakeUpBasicValue * addRatio);
                m_attack.m_wakeUpValue += (int)(m_attack.m_wakeUpBasicValue * addRatio);
                m_defense.m_wakeUpValue += (int)(m_defense.m_wakeUpBasicValue * addRatio);
                m_magicDefense.m_wakeUpValue += (int)(m_magicDefense.m_wakeUpBasicValue * addRatio);
                m_hit.m_wakeUpValue += (int)(m_hit.m_wakeUpBasicValue * addRatio);
                m_dodge.m_wakeUpValue += (int)(m_dodge.m_wakeUpBasicValue * addRatio);
                m_crit.m_wakeUpValue += (int)(m_crit.m_wakeUpBasicValue * addRatio);
            }
            m_skillList.Clear();
            // Every star row from 1 to MAX_STAR_LEVEL is scanned, so the list holds all of the
            // card's skills. A missing skill row is logged and skipped.
            for (int k = 1; k <= MAX_STAR_LEVEL; k++)
            {
                CardStar cardStar2 = (CardStar)resourceSys.GetEntry<ResCardStarUpList>(new CardStarID(id, k));
                if (cardStar2 != null && cardStar2.skill != null)
                {
                    for (int j = 0; j < cardStar2.skill.Count; j++)
                    {
                        CardSkill skill = (CardSkill)resourceSys.GetEntry<ResCardSkillList>(cardStar2.skill[j]);
                        if(skill != null)
                        {
                            m_skillList.Add(new CCardSkill(skill, id));
                        }
                        else
                        {
                            Debug.LogError("找不到副将技能配置  副将ID:" + id + "  技能ID:" + cardStar2.skill[j]);
                        }
                    }
                }
            }
            m_showSkill = CComboMgr.GetOrAddCSkillValue(card.skillID, 0);
            // Cost and combat value come last, since both read the levels and stats set above;
            // CombatValue receives the finished card.
            CaculateStarUpCost(m_starLevel);
            m_fightCombat = cardStar.startattack * Constants.VALUE_RATIO;
            m_attributeAddition = cardStar.attributeAddition * Constants.VALUE_RATIO;
            m_modelSize = card.modlesize;
            m_combatValue = CombatValue.GetCardCombatByCard(this);
        }
        private EvalueInit _m_advLevel = new EvalueInit(1);
        private EvalueInit _m_starLevel = new EvalueInit(1);
        //计算升级或到达某级总共需要花费
        private void CaculateStarUpCost(int lv)
        {
            // For an owned card only the row for m_starLevel + 1 is read, and lv is ignored. For
            // an unowned card the costs of rows lv, lv - 1, ... 1 are added by recursion, and the
            // item ends up as the one in the star-1 row. For lv 3, the item and coin counts of
            // stars 3, 2 and 1 are summed. cost[0] is the item and cost[1] the coins, so each row
            // needs at least two cost entries.
            ResourceSys resourceSys = ResourceSys.Instance;
            if (m_hasEnable)
            {
                CardStar cardStarNext = (CardStar)resourceSys.GetEntry<ResCardStarUpList>(new CardStarID(m_id, (m_starLevel + 1)));
                if (cardStarNext != null)
                {
                    m_starUpItem = (ResItem)resourceSys.GetEntry<ResItemsList>(cardStarNext.cost[0].id);
                    m_starUpItemNum = cardStarNext.cost[0].num;
                    m_starUpCoinNum = cardStarNext.cost[1].num;
                }
            }
            else
            {
                CardStar cardStar = (CardStar)resourceSys.GetEntry<ResCardStarUpList>(new CardStarID(m_id, lv));
                m_starUpItem = (ResItem)resourceSys.GetEntry<ResItemsList>(cardStar.cost[0].id);
                m_starUpItemNum += cardStar.cost[0].num;
                m_starUpCoinNum += cardStar.cost[1].num;
                lv--;
                if (lv > 0)
                {
                    CaculateStarUpCost(lv);
                }
            }
        }

        //判断是否可以升级
        public bool CheckCanCall()
        {
            // True when the pack holds at least m_starUpItemNum of the star-up item. Only the item
            // count is compared, not coins, and a card with no star-up item gives false.
            if (m_starUpItem == null)
            {
                return false;
            }
            return (PackSys.CreateInstance().GetItemByID(m_starUpItem.ID).num >= m_starUpItemNum);
        }

        /// <summary>
        /// Converts a slot-to-item map back into the record list the constructor accepts, so a card
        /// can be rebuilt with its current equipment. A null map gives an empty list.
        /// </summary>
        public List<equipinfo> GetEquipInfoLs(Dictionary<int, int> equip)
        {
            List<equipinfo> equipLs = new List<equipinfo>();
            if(equip != null)
            {
                foreach(KeyValuePair<int,int> item in equip)
                {
                    equipinfo tmpInfo = new equipinfo();
                    tmpInfo.index = item.Key;
                    tmpInfo.equip = item.Value;
                    equipLs.Add(tmpInfo);
                }
            }
            return equipLs;
        }

        /// <summary>
        /// Red-point test for one card. It is true when star-up is affordable, or when every slot
        /// is filled and the advance level is below 10. With checkEquip it is also true when an
        /// empty slot's item meets the player level and is either in the pack or can be combined.
        /// </summary>
        public bool CheckHasQuest(bool checkEquip)
        {
            if (CheckCanCall())
            {
                return true;
            }
            if (m_equiped.Count == m_equipment.Count && m_advLevel < 10)
            {
                return true;
            }
            if (checkEquip)
            {
                for (int k = 0; k < m_equipment.Count; k++)
                {
                    // Slots are 1-based, so m_equipment[k] fills key k+1.
                    if (!m_equiped.ContainsKey(k + 1))
                    {
                        int itemId = m_equipment[k];
                        Item item = PackSys.CreateInstance().GetItem(itemId);
                        if (item != null)
                        {
                            if (item == null || (item.m_resItem != null && item.m_resItem.equiplevel <= CAccMgr.Instance.Level))
                            {
                                if (item.m_own >= 1)
                                {
                                    return true;
                                }
                                if (PackSys.CreateInstance().CheckCanCombain(itemId))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        private int GetCardAttributeAddRatio(int cardId,int sort,int inputTime)
        {
            int addRatio = 0;
            bool isMaxInputTime = false;
            int inputCalSort = sort;
            if(inputCalSort > 3)
            {
                inputCalSort = 3;
                isMaxInputTime = true;
            }
            for (int i = 1; i <= inputCalSort; i++)
            {
                CardWakeUpID card = new CardWakeUpID();
                card.card = cardId;
                card.wakeSort = inputCalSort;
                ResCardWakeUp resWakeUpInfo = (ResCardWakeUp)(ResourceSys.Instance.GetEntry<ResCardWakeUpList>(card ));
                if (i == inputCalSort)
                {
                    if (inputTime <= resWakeUpInfo.wakeNum && !isMaxInputTime)
                    {
                        addRatio += inputTime * resWakeUpInfo.inputPropertyRatio;
                    }
                    else
                    {
                        addRatio += resWakeUpInfo.wakeNum * resWakeUpInfo.inputPropertyRatio + resWakeUpInfo.wakePropertyRatio;
                    }
                   
                }
                else
                {
                    addRatio += resWakeUpInfo.wakeNum * resWakeUpInfo.inputPropertyRatio + resWakeUpInfo.wakePropertyRatio;
                }
            }
            return addRatio;
        }
        /// <summary>
        /// Recomputes m_combatValue from the card's current fields; CCardSys calls it after putting
        /// a card in the owned list.
        /// </summary>
        public void CalculateCombatValue()
        {
            m_combatValue = CombatValue.GetCardCombatByCard(this);
        }
    }

    /// <summary>
    /// One stat split into five stored parts, each held in an EvalueInit starting at 0, with
    /// read-only sums over chosen subsets. Example: basic 100, advance 20, equip 5, equiped 10 and
    /// wake 13 give total 148, wake base 135 and shown basic 143.
    /// </summary>
    public class CCardPP
    {
        public int m_basicValue
        {
            get
            {
                return _m_basicValue.m_value;
            }
            set
            {
                _m_basicValue.m_value = value;
            }
        }
        public int m_advanceValue
        {
            get
            {
                return _m_advanceValue.m_value;
            }
            set
            {
                _m_advanceValue.m_value = value;
            }
        }
        /// <summary>
        /// Items in the current slots at this advance level.
        /// </summary>
        public int m_equipValue
        {
            get
            {
                return _m_equipValue.m_value;
            }
            set
            {
                _m_equipValue.m_value = value;
            }
        }
        /// <summary>
        /// Items consumed by advance levels already passed.
        /// </summary>
        public int m_equipedValue
        {
            get
            {
                return _m_equipedValue.m_value;
            }
            set
            {
                _m_equipedValue.m_value = value;
            }
        }
        public int m_wakeUpValue
        {
            get
            {
                return _m_wakeUpValue.m_value;
            }
            set
            {
                _m_wakeUpValue.m_value = value;
            }
        }
        public int m_starAdvanceValue
        {
            get
            {
                return m_advanceValue + m_basicValue;
            }
        }
        public int m_totalValue
        {
            get
            {
                return m_advanceValue + m_basicValue + m_equipValue + m_equipedValue + m_wakeUpValue;
            }
        }
        public int m_weaponValue
        {
            get
            {
                return m_equipValue + m_equipedValue;
            }
        }
        /// <summary>
        /// Base for the wake-up percentage: every part except wake-up itself, so the bonus is never
        /// computed on its own value.
        /// </summary>
        public int m_wakeUpBasicValue
        {
            get
            {
                return m_advanceValue + m_basicValue + m_equipValue + m_equipedValue;
            }
        }
        /// <summary>
        /// Leaves out m_equipValue, the items in the current slots.
        /// </summary>
        public int m_showBasicValue
        {
            get
            {
                return m_basicValue + m_equipedValue + m_advanceValue + m_wakeUpValue;
            }
        }
        private EvalueInit _m_basicValue = new EvalueInit(0);
        private EvalueInit _m_advanceValue = new EvalueInit(0);
        private EvalueInit _m_equipValue = new EvalueInit(0);
        private EvalueInit _m_equipedValue = new EvalueInit(0);
        private EvalueInit _m_wakeUpValue = new EvalueInit(0);
    }

    /// <summary>
    /// Dictionary key pairing a card with one of its skills. Equality compares both fields, and the
    /// hash is cardID * 1000 + skillID, so card 12 with skill 5 hashes to 12005. Two pairs with the
    /// same hash only slow a lookup, because Equals still decides.
    /// </summary>
    public class CCardSkillID
    {
        public int m_cardID;
        public int m_skillID;
        public CCardSkillID(int cardID, int skillID)
        {
            m_cardID = cardID;
            m_skillID = skillID;
        }
        public bool Equals(CCardSkillID clone)
        {
            return (m_cardID == clone.m_cardID) && (m_skillID == clone.m_skillID);
        }
        public override int GetHashCode()
        {
            return (m_cardID * 1000) + m_skillID;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            CCardSkillID ths = obj as CCardSkillID;
            if (ths == null)
            {
                return false;
            }
            return Equals(ths);
        }
    }

    //卡牌技能
    public class CCardSkill
    {
        public CardSkill m_skill;
        public int m_openStarLv = 1;  //开启星级
        /// <summary>
        /// Looks up the star level at which the card lists this skill in CCardSys.m_cardSkillIDDic,
        /// which InitSkillIDMap fills. When the pair is absent, m_openStarLv stays 1.
        /// </summary>
        public CCardSkill(CardSkill skill, int cardID)
        {
            m_skill = skill;
            int skillID = skill.ID;
            CCardSkillID id = new CCardSkillID(cardID, skillID);
            if (CCardSys.Instance.m_cardSkillIDDic.ContainsKey(id))
            {
                m_openStarLv = CCardSys.Instance.m_cardSkillIDDic[id];
            }
        }
    }

    /// <summary>
    /// A relationship between several cards, loaded from the relation table and updated from server
    /// data. m_starLevel starts at 1 and m_curStarLevelIsActived is 0 or 1. CCardSys sets
    /// m_curScore to m_totalScore * star / 5, so a total of 1000 at star 2 gives 400.
    /// </summary>
    public class CCardRelationshipItem
    {
        public int m_ID;
        public string m_name = "";
        public int m_propertyId;//ResCardRelationItem.property
        public int m_openLevel;//ResCardRelationItem.playerlevel
        public int m_starLevel//当前加成的和羁绊等级
        {
            get
            {
                return _m_starLevel.m_value;
            }
            set
            {
                _m_starLevel.m_value = value;
            }
        }
        public int m_totalScore
        {
            get
            {
                return _m_totalScore.m_value;
            }
            set
            {
                _m_totalScore.m_value = value;
            }
        }//final score
        public int m_curScore
        {
            get
            {
                return _m_curScore.m_value;
            }
            set
            {
                _m_curScore.m_value = value;
            }
        }    //当前达成条件所能获得的战力
        public List<int> m_cardIdList = new List<int>();
        /// <summary>
        /// Per-star bonus ratios in thousandths; index starLevel - 1 belongs to that star.
        /// </summary>
        public List<int> m_levelRatioList = new List<int>();
        public int m_curStarLevelIsActived;//是否已经激活当前星级

        private EvalueInit _m_starLevel = new EvalueInit(1);
        private EvalueInit _m_totalScore = new EvalueInit(0);
        private EvalueInit _m_curScore = new EvalueInit(0);
    }
}
