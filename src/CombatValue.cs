/*
 * Computes the local player's combat score as the sum of fifteen module scores, one per
 * CombatSysType member, and grades single module scores against a table row chosen by player
 * level. All state is static: m_sysCombatValueDic caches each module's last score, and
 * m_combatValueDic keeps the attack, defence and snatch totals built from that cache.
 * InitCombatValue must run first; it fills both caches and registers event handlers, after which
 * an attack-change event that names a module re-reads only that module (for some modules a few
 * others as well) and sums again. The public flag m_hasInitAttack decides reuse: while it is
 * false, the next total calculation reads every module from its system again. When the attack
 * total changes in the main city, the guild territory or on the country border, a tip window opens
 * showing the old and new values.
 */
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class CombatValue
{
    /// <summary>
    /// Only AttackCombat, DefCombat and SnatchCombat get a stored total, created by
    /// CaculateAllComabt. Passed to GetCurrentUseCardTeamCombat, TempCombat matches no case, so it
    /// counts only the card bond score.
    /// </summary>
    public enum CombatValueType
    {
        AttackCombat,
        DefCombat,
        SnatchCombat,
        TempCombat,
    }
    /// <summary>
    /// Each member keys one module score in m_sysCombatValueDic. Both summing methods add all
    /// fifteen, so a new member needs a cache entry and a term in each sum, or it will not count.
    /// </summary>
    public enum CombatSysType
    {
        LevelSys,
        SkillSys,
        CardSys,
        ConstellationSys,
        GemSys,//广寒功月石
        EquipSuit,
        TitleSys,//头衔
        PeerageSys,//国家爵位
        ClothesSys,
        ShiPinSys,
        WingSys,
        NewEquipSys,
        PhalanxSys,
        MountSys,
        PetSys,
    }

    #region 战力值管理接口
    /// <summary>
    /// 初始化战力值
    /// </summary>
    private static Dictionary<CombatValue.CombatValueType, EvalueInit> m_combatValueDic = new Dictionary<CombatValue.CombatValueType, EvalueInit>();
    /// <summary>
    /// Module score cache. Both summing methods index it directly, so every key must be present
    /// before they run; the indexer would otherwise throw KeyNotFoundException. It is cleared by
    /// CaculateAllComabt only while m_hasInitAttack is false, and is rebuilt right after in the
    /// same call.
    /// </summary>
    private static Dictionary<CombatValue.CombatSysType, EvalueInit> m_sysCombatValueDic = new Dictionary<CombatValue.CombatSysType, EvalueInit>();
    /// <summary>
    /// Caps for the "next level" lookups. At a cap the next level is the current level, so the next
    /// score equals the current one; for example, a level 100 player gets row 100 twice.
    /// </summary>
    private const int MAX_PLAYER_LV = 100;
    private const int MAX_SPA_LV = 10;
    private const int MAX_SKILL_LV = 100;

    #region 计算全身战力评分
    /// <summary>
    /// 根据当前等级的等级数和最大等级数计算战力值
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static int CaculateLevelCombat(int level)
    {
        // Reads the role table row for this level and returns its score. A missing row gives 0
        // rather than an error.
        var data = ResourceSys.Instance.GetEntry<ResRoleList>(level) as Role;
        int levelScore = 0;
        if (data != null)
        {
            levelScore = data.score;
        }
        return levelScore;
    }

    /// <summary>
    /// 获取当前等级的战力值
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentLevelCombat()
    {
        // Uses the player's own level, so the result always describes the local player and never
        // another character.
        int curLv = CPlayer.GetSelf().m_level;
        return CaculateLevelCombat(curLv);
    }

    /// <summary>
    /// 获取下一级的战力value
    /// </summary>
    /// <returns></returns>
    public static int GetNextCurrentLevelCombat()
    {
        int curLv = CPlayer.GetSelf().m_level;
        // Example: level 37 looks up row 38, while level 100 (or above) stays on row 100.
        int nextLevel = curLv >= MAX_PLAYER_LV ? MAX_PLAYER_LV : (curLv + 1);
        return CaculateLevelCombat(nextLevel);
    }
    #endregion

    #region 计算SPA战力评分
    /// <summary>
    /// 根据id和id的lv获取当前Spa的战力值
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    private static int CaculateSPACombat(int id, int lv)
    {
        // The table is keyed by the pair (weapon id, level), so both fields must be set before the
        // lookup.
        var key = new SkillPointAwardID();
        key.id = id; key.level = lv;
        var data = ResourceSys.Instance.GetEntry<ResSkillPointAwardList>(key) as SkillPointAward;
        return data.score;
    }

    /// <summary>
    /// 获取当前武器的spa技能战力值
    /// </summary>
    /// <param name="weaponID"></param>
    /// <returns></returns>
    public static int GetCurrentSPACombatByID(int weaponID)
    {
        // A weapon with level 0 scores 0 without any table lookup, so no row for level 0 is
        // needed.
        var level = PSkillSys.Instance.GetWeaponLevelById(PSkillSys.Instance.m_weaponList, weaponID);
        if (level == 0)
        {
            return 0;
        }
        return CaculateSPACombat(weaponID, level);
    }

    /// <summary>
    /// 获取相应ID的武器的下一层spa技能
    /// </summary>
    /// <param name="weaponId"></param>
    /// <returns></returns>
    public static int GetNextLvSPACombatByID(int weaponID)
    {
        var level = PSkillSys.Instance.GetWeaponLevelById(PSkillSys.Instance.m_weaponList, weaponID);
        // Unlike the current-score method, level 0 is not cut short here: it becomes level 1, so
        // the first row's score is shown as the next step.
        var nextLv = level >= MAX_SPA_LV ? MAX_SPA_LV : level + 1;
        return CaculateSPACombat(weaponID, nextLv);
    }

    /// <summary>
    /// 获取当前所有的spa总战力
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentTotalSPACombat()
    {
        // Weapon ids 1 to 6 are summed whether or not the player holds them; a weapon at level 0
        // adds 0.
        var w1 = GetCurrentSPACombatByID(1);
        var w2 = GetCurrentSPACombatByID(2);
        var w3 = GetCurrentSPACombatByID(3);
        var w4 = GetCurrentSPACombatByID(4);
        var w5 = GetCurrentSPACombatByID(5);
        var w6 = GetCurrentSPACombatByID(6);
        return w1 + w2 + w3 + w4 + w5 + w6;
    }
    #endregion
    #region 计算技能等级的战力
    /// <summary>
    /// 根据技能key和当前技能的等级计算技能战力
    /// </summary>
    /// <param name="key"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    private static int CaculateSkillLvCombat(string key, int lv)
    {
        // Level 0 returns before the table lookup, so an unlearned skill needs no level 0 row.
        if (lv == 0)
        {
            return 0;
        }
        // The row is chosen by skill level alone; the key then only chooses the column of
        // roleskill to read.
        var data = ResourceSys.Instance.GetEntry<ResSkillscoreList>(lv) as ResSkillscore;
        var pos1 = 0;
        // Column choice: "X" reads column 0; "1", "2", "3" and "7" share column 1; "6" reads
        // column 2. Any other key scores 0. Example: key "2" at level 5 reads roleskill[1] of the
        // level 5 row.
        switch (key)
        {
            case "X":
                pos1 = 0;
                break;
            case "1":
            case "2":
            case "3":
            case "7":
                pos1 = 1;
                break;
            case "6":
                pos1 = 2;
                break;
            default:
                return 0;
        }
        int score = data.roleskill[pos1];
        return score;
    }

    /// <summary>
    /// 计算进阶战力
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    /// <param name="adv"></param>
    /// <returns></returns>
    static int CalculateSkillAdvCombat(int id, int index, int adv)
    {
        // Zero or negative advancement adds nothing, and the loop below never runs for it.
        if(adv <= 0)
        {
            return 0; 
        }
        int totalScore = 0;
        // Advancement is cumulative: adv 3 adds the Score of rows (id, index, 1), (id, index, 2)
        // and (id, index, 3). A missing row is skipped, not treated as an error.
        for (int advLv = 1; advLv <= adv; advLv++)
        {
            var resKey = new NewPassiveSkillDescID(id, index, advLv);
            NewPassiveSkillDesc skillDesc = ResourceSys.Instance.GetEntry<NewResPassiveSkillDescList>(resKey) as NewPassiveSkillDesc;
            if (skillDesc != null)
            {
                totalScore += skillDesc.Score;
            }
        }
        return totalScore;
    }

    /// <summary>
    /// 根据武器id和技能key获取当前武器的技能战力值
    /// </summary>
    /// <param name="weaponID"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    private static int GetSkillCombatByIDKey(int weaponID, string key)
    {
        // Looks up the player's skill for this weapon and key; a skill the player lacks scores 0.
        var pskill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponID, key);
        // The conditional operator binds looser than +, so a found skill scores its level column
        // plus all advancement rows up to its current adv. A missing skill scores 0, and its
        // fields are never read.
        return null == pskill ? 0 : CaculateSkillLvCombat(key, pskill == null ? 0 : pskill.m_level)
            + CalculateSkillAdvCombat(weaponID, pskill.m_index, pskill.m_adv);
    }

    /// <summary>
    /// 获取当前玩家获取装备的技能战力值
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static int GetCurrentSkillCombatByKey(string key)
    {
        // Only the main weapon's set id is used here; with no main weapon the score is 0.
        var curWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        if (curWeapon == null) return 0;
        return GetSkillCombatByIDKey(curWeapon.m_tableData.set, key);
    }

    /// <summary>
    /// 获取当前武器的下一级技能的战力值
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static int GetNextLvSkillCombatByKey(string key)
    {
        var curWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        if (curWeapon == null) return 0;
        var weaponId = curWeapon.m_tableData.set;
        var pskill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponId, key);
        if (null == pskill)
        {
            return 0;
        }
        // Only the level part moves to the next level, capped at 100; advancement stays at its
        // current adv, so the difference from the current score comes from the level column alone.
        int nextLv = pskill.m_level >= MAX_SKILL_LV ? MAX_SKILL_LV : (pskill.m_level + 1);
        return CaculateSkillLvCombat(key, nextLv) + CalculateSkillAdvCombat(weaponId, pskill.m_index, pskill.m_adv);
    }

    /// <summary>
    /// 获取玩家所有穿戴武器的技能战力
    /// </summary>
    /// <returns></returns>
    public static int GetTotalAttSkillCombatValue(CombatValueType combatType = CombatValueType.AttackCombat)
    {
        // Sums the skill scores of the main and secondary weapons, then adds the scores of all six
        // weapon ids from GetCurrentTotalSPACombat. This sum is what the skill module caches.
        int skilScore = GetTotalSkillCobatByWeapon(combatType, true);
        int offSkillScore = GetTotalSkillCobatByWeapon(combatType, false);
        int spaScore = GetCurrentTotalSPACombat();
        return skilScore + offSkillScore + spaScore;
    }

    /// <summary>
    /// 获取技能战力值
    /// </summary>
    /// <param name="combatType"></param>
    /// <returns></returns>
    public static int GetSkillCombatValue(CombatValueType combatType = CombatValueType.AttackCombat)
    {
        // The same as GetTotalAttSkillCombatValue but without the GetCurrentTotalSPACombat part.
        int skilScore = GetTotalSkillCobatByWeapon(combatType, true);
        int offSkillScore = GetTotalSkillCobatByWeapon(combatType, false);
        return skilScore + offSkillScore;
    }

    /// <summary>
    /// 根据是否主副武器返回技能战力值
    /// </summary>
    /// <param name="combatType"></param>
    /// <returns></returns>
    public static int GetTotalSkillCobatByWeapon(CombatValueType combatType = CombatValueType.AttackCombat, bool mainOrOffWeapon = true)
    {
        // true selects the main weapon and false the secondary one. A weapon that fails
        // CheckEquipAvailable contributes 0, so an empty slot is allowed.
        EquipData weapon = null;
        if (mainOrOffWeapon)
        {
            weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, false);
        }
        else
        {
            weapon = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        }
        if (!EquipSys.CheckEquipAvailable(weapon))
            return 0;
        // The weapon's table set id is the id used for skill lookups, so six keys are scored for
        // that set.
        int weaponId = weapon.m_tableData.set;
        var skillX = GetSkillCombatByIDKey(weaponId, "X");
        var skill1 = GetSkillCombatByIDKey(weaponId, "1");
        var skill2 = GetSkillCombatByIDKey(weaponId, "2");
        var skill3 = GetSkillCombatByIDKey(weaponId, "3");
        var skill6 = GetSkillCombatByIDKey(weaponId, "6");
        var skill7 = GetSkillCombatByIDKey(weaponId, "7");
        return skillX + skill1 + skill2 + skill3 + skill6 + skill7;
    }

    /// <summary>
    /// 根据id获取技能战力值
    /// </summary>
    /// <param name="set"></param>
    /// <returns></returns>
    public static int GetTotalSkillCobatBySet(int set)
    {
        // The same six-key sum as GetTotalSkillCobatByWeapon, but for a set id given by the
        // caller, with no check that any weapon with it is equipped.
        var weaponId = set;
        var skillX = GetSkillCombatByIDKey(weaponId, "X");
        var skill1 = GetSkillCombatByIDKey(weaponId, "1");
        var skill2 = GetSkillCombatByIDKey(weaponId, "2");
        var skill3 = GetSkillCombatByIDKey(weaponId, "3");
        var skill6 = GetSkillCombatByIDKey(weaponId, "6");
        var skill7 = GetSkillCombatByIDKey(weaponId, "7");
        return skillX + skill1 + skill2 + skill3 + skill6 + skill7;
    }

    /// <summary>
    /// Grades follow one pattern: read the ResCombatGrade row for the player's level, take one
    /// column as the reference, and divide the module score by it in CaculateCombatGrade. This
    /// grade uses the skill score including the values from GetCurrentTotalSPACombat.
    /// </summary>
    public static EnumCombatGrade GetSkillCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).skill;
        return CaculateCombatGrade(GetTotalAttSkillCombatValue(), curLevelCombat);
    }

    /// <summary>
    /// Same reference column as GetSkillCombatGrade, but graded on the skill score without the
    /// values from GetCurrentTotalSPACombat.
    /// </summary>
    public static EnumCombatGrade GetSkillGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).skill;
        return CaculateCombatGrade(GetSkillCombatValue(), curLevelCombat);
    }
    #endregion

    #region 计算当前武器战力评分
    /// <summary>
    /// 当前武器所有总战力
    /// </summary>
    /// <param name="combatType"></param>
    /// <returns></returns>
    public static int GetCurrentWeaponCombat(CombatValueType comabtType = CombatValueType.AttackCombat)
    {
        // Adds the table score of the secondary and then the main weapon, each only if available.
        // With neither available the result is 0.
        int sumVal = 0;
        var curWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        var curWeaponSec = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        if (EquipSys.CheckEquipAvailable(curWeaponSec))
        {
			sumVal += curWeaponSec.m_tableData.score;
        }
		if (EquipSys.CheckEquipAvailable(curWeapon))
		{
			sumVal += curWeapon.m_tableData.score;
		}

        return sumVal;
    }
    /// <summary>
    /// 获取当前装备总战力评分 武器的战力评分
    /// </summary>
    /// <returns></returns>
    public static int GetTotalEquipCombat()
    {
        int sumVal = 0;
        // Sums the score of every current weapon of type Weapon_RoleEquip; an empty list gives 0.
        // This is the value the ShiPinSys module caches.
        List<Weapon> list = WeaponSys.CreateInstance().GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
        for (int i = 0; i < list.Count; ++i)
        {
            sumVal += list[i].score;
        }
        return sumVal;
    }

    /// <summary>
    /// 时装的战力
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentFashionCombat()
    {
        // Both clothes helpers come from the clothes system: this one reads the score of the
        // current clothes model, and the wing helper below reads the wing score.
        return GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelAddPower();
    }

    /// <summary>
    /// 当前的翅膀战力
    /// </summary>
    /// <returns></returns>
    public static int GetCurrenWingCombat()
    {
        return GameRoot.GetGameSystem<CClothesSys>().GetWingAddPower();
    }

    /// <summary>
    /// 卡片羁绊
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentCardBrotherCombat()
    {
        // Score from card relations. GetCurrentUseCardTeamCombat adds it to every team total.
        return GameRoot.GetGameSystem<CCardSys>().getAllRelationAddPower();
    }
    /// <summary>
    /// 获取武器相关战力值
    /// </summary>
    /// <returns></returns>
    public static int GetTotalWeaponCombat(CombatValueType combatType = CombatValueType.AttackCombat)
    {
        // Adds equipment, fashion, wing and the newer equipment system scores. Fashion and wing
        // are the same values that the ClothesSys and WingSys modules cache.
        var totalEquipCombat = GetTotalEquipCombat();
        var fashionCombat = GetCurrentFashionCombat();
        var wingTCombat = GetCurrenWingCombat();
        var newEquipCombat = GetTotalNewEquipCombat();
        return totalEquipCombat + fashionCombat + wingTCombat + newEquipCombat;
    }

    /// <summary>
    /// 获取武器等级上限
    /// </summary>
    /// <returns></returns>
    public static EnumCombatGrade GetEquipmentsCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        // Reference column "weapon" of the level row, shared with GetWeaponCombatGrade below.
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).weapon;

        // Graded on the sum of the Weapon_RoleEquip scores, while GetWeaponCombatGrade grades only
        // the main and secondary weapons against the same column.
        return CaculateCombatGrade(GetTotalEquipCombat(), curLevelCombat);
    }

    public static EnumCombatGrade GetWeaponCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).weapon;
        return CaculateCombatGrade(GetCurrentWeaponCombat(), curLevelCombat);
    }
    #endregion

    #region 计算战力等阶
    #region 卡牌信息战力
    /// <summary>
    /// 获取技能ID战力值
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private static int GetCardSkillCombatBySkillID(int id)
    {
        var resCardSkill = ResourceSys.Instance.GetEntry<ResCardSkillList>(id) as CardSkill;
        if (resCardSkill == null)
        {
            return 0;
        }
        return resCardSkill.score;
    }
    #region 卡牌装备战力
    /// <summary>
    /// 计算卡牌觉醒战力
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    private static int CaculateCardWakeUpCombat(CCardSys.CCard card)
    {
        return CCardSys.Instance.GetOtherCardWakeUpScore(card, card.m_wakeUpSort, card.m_wakeUpInputTime);
    }
    #endregion
    /// <summary>
    /// 根据卡牌id获取卡牌战力信息
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public static int GetCardCombatByCard(CCardSys.CCard card)
    {
        // A null card scores 0; otherwise the score is the card's basic score from star level plus
        // equipment.
        if (card == null)
        {
            return 0;
        }
        var basicCombat = GetCardBasicCombatByID(card);
        return basicCombat;
    }

    /// <summary>
    /// 获取卡牌的基础战力值
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public static int GetCardBasicCombatByID(CCardSys.CCard card)
    {
        if (card == null)
        {
            return 0;
        }
        // Both halves read the card's own fields, so the same card object always gives the same
        // score until its star level, equipment or advancement changes.
        var curCardInfoCombat = CaculateCardInfoCombatByCard(card);
        var curCardEquipCombat = CaculateCardEuipmentsCombatByCard(card);
        return curCardInfoCombat + curCardEquipCombat;
    }
    /// <summary>
    /// 获取卡牌基础战力值
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public static int GetCardBasicCombatByCard(CCardSys.CCard card)
    {
        if (card == null)
        {
            return 0;
        }
        // Computes the same sum as GetCardBasicCombatByID.
        var curCardInfoCombat = CaculateCardInfoCombatByCard(card);
        var curCardEquipCombat = CaculateCardEuipmentsCombatByCard(card);
        return curCardInfoCombat + curCardEquipCombat;
    }

    private static int CaculateCardInfoCombatByCard(CCardSys.CCard card)
    {
        // The star-up table is keyed by (card id, star level). A missing row is logged with both
        // values and scores 1, not 0, and so does a null card.
        if (card != null)
        {
            int starLv = card.m_starLevel;
            var resCardStarUpData = ResourceSys.Instance.GetEntry<ResCardStarUpList>(new CardStarID(card.m_id, starLv)) as CardStar;
            if (resCardStarUpData != null)
            {
                return resCardStarUpData.score;
            }

            Debug.LogError(" card miss " + card.m_id + " " + card.m_starLevel);
            return 1;
        }
        
        return 1;
    }

    private static int CaculateCardEuipmentsCombatByCard(CCardSys.CCard card)
    {
        // Card equipment: the scores of all equipment items are summed, then scaled by 1 +
        // m_attributeAddition, and the int cast drops the fraction. Example: items of 100 and 200
        // with addition 0.25 give 300 * 1.25 = 375.
        int sum = 0;
        float futAttAddition;
        // The card is not checked for null here; callers have already done so.
        for (int j = 0; j < card.m_allEquipmentsList.Count; j++)
        {
            sum += card.m_allEquipmentsList[j].score;
        }
        futAttAddition = card.m_attributeAddition + 1;
        sum = (int)(sum * futAttAddition);
        // After scaling, advancement adds one row per level, for indices 0 to m_advLevel - 1.
        // Example: m_advLevel 2 adds rows (id, 0) and (id, 1) unscaled, and missing rows are
        // skipped.
        for (int index = 0; index < card.m_advLevel; index++)
        {
            var resCardEquip = ResourceSys.Instance.GetEntry<ResCardEquipList>(new CardEquipID(
                card.m_id, index)) as CardEquip;
            if (resCardEquip == null)
            {
                continue;
            }
            sum += resCardEquip.score;
        }
        return sum;
    }

    /// <summary>
    /// 根据id获取到战力值
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static int GetCardCombatByID(int ID)
    {
        // Looks in the enabled cards first, then the disabled ones. An id found in neither scores
        // 0, so a stale id in a team list adds nothing.
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(ID);
		if (card == null)
		{
			card = CCardSys.Instance.GetDsbCardByID(ID);
		}
        if (null == card)
        {
            return 0;
        }
        return GetCardCombatByCard(card);
    }
    /// <summary>
    /// 获取防守阵容卡牌总战力
    /// </summary>
    /// <returns></returns>
    public static int GetPVPDefenseCombat()
    {
        var carTeamSum = 0;
        // Team list key 7 is read as is. With no such team the total is 0; otherwise each card id
        // in it is scored and summed.
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey(7))
            return 0;
        var curCardList = CCardSys.Instance.m_cardTeamList[7];
        for (int i = 0; i < curCardList.Count; ++i)
        {
            carTeamSum += GetCardCombatByID(curCardList[i]);
        }
        return carTeamSum;
    }

    /// <summary>
    /// 根据卡牌类型获取相应的战力值
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetDefenseCombatByCardTeamType(CCardSys.CardTeamType type)
    {
        var carTeamSum = 0;
        // The team type is cast to its int value to index m_cardTeamList. A missing team gives 0.
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey((int)type))
            return 0;
        var curCardList = CCardSys.Instance.m_cardTeamList[(int)type];
        foreach (var item in curCardList)
        {
            carTeamSum += GetCardCombatByID(item);
        }
        return carTeamSum;
    }

    public static int GetDefenseCombatByCardTeamList(List<int> carList)
    {
        var carTeamSum = 0;

        // Sums any caller-given list of card ids; ids not found score 0, and an empty list gives
        // 0.
        for (int i = 0; i < carList.Count; ++i)
        {
            carTeamSum += GetCardCombatByID(carList[i]);
        }
        return carTeamSum;
    }

    public static int GetCurrentUseCardTeamCombat(CombatValueType combatType = CombatValueType.AttackCombat)
    {
        var cardTeamSum = 0;
        // Attack uses the cards the card system marks for combat use and raises
        // UI_Msg_CombatCardUpdate each time it is computed, so every attack recalculation triggers
        // that event. Defence uses the arena defence team and snatch the snatch team. Any other
        // type adds no cards.
        switch (combatType)
        {
            case CombatValue.CombatValueType.AttackCombat:
                var curCardList = CCardSys.Instance.GetCombatUseCardLs();
                for (int i = 0; i < curCardList.Count; ++i)
                {
                    var card = curCardList[i];
                    cardTeamSum += GetCardCombatByCard(card);
                }
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_CombatCardUpdate);
                break;
            case CombatValue.CombatValueType.DefCombat:
                cardTeamSum = GetDefenseCombatByCardTeamType(CCardSys.CardTeamType.ECTT_ArenaDefence);
                break;
            case CombatValue.CombatValueType.SnatchCombat:
                cardTeamSum = GetDefenseCombatByCardTeamType(CCardSys.CardTeamType.ECTT_Snatch);
                break;
        }

        // The relation score is added whatever the type, even when no team exists.
        var carBrother = GetCurrentCardBrotherCombat();//获取卡牌兄弟的差五力
        return cardTeamSum + carBrother;
    }

    /// <summary>
    /// 获取当前上阵卡牌战力包含卡阵
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentFightCardTeamCombat()
    {
        var cardTeamSum = 0;
        // Scores the cards of the self side's current fight; unlike GetCurrentUseCardTeamCombat it
        // adds no relation score and raises no event.
        var lst = CCardSys.Instance.GetCurrentFightCardInstance(PVPTeam.self);

        for (int i = 0; i < lst.Count; ++i)
        {
            var card = lst[i];
            cardTeamSum += GetCardCombatByCard(card);
        }
        return cardTeamSum;
    }

    /// <summary>
    /// 获取卡牌评分的等阶
    /// </summary>
    /// <returns></returns>
    public static EnumCombatGrade GetCardCombatGrade()
    {
        // Grades the attack card team total, relation score included, against the "card" column of
        // the level row.
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).card;
        return CaculateCombatGrade(GetCurrentUseCardTeamCombat(), curLevelCombat);
    }
    #endregion

    #region 获取守护兽战力值
    /// <summary>
    /// 获取守护兽的战力评分
    /// </summary>
    /// <returns></returns>
    public static int GetConstellationCombatValue()
    {
        // With no constellation system instance the score is 0 instead of an error.
        if (ConstellationSys.Instance != null)
        {
            return ConstellationSys.Instance.score;
        }
        return 0;
    }
    /// <summary>
    /// 获取守护兽评分等阶
    /// </summary>
    /// <returns></returns>
    public static EnumCombatGrade GetHolyMonsterCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).kylin;
        return CaculateCombatGrade(GetConstellationCombatValue(), curLevelCombat);
    }

    #endregion

    #region 获取方阵战力值
    /// <summary>
    /// 获取方阵战力值
    /// </summary>
    /// <returns></returns>
    public static int GetTotalPhalanxCombat()
    {
        // The phalanx system's value is truncated to int by the cast.
        return (int)PhalanxSys.Instance.GetCurCombatValue();
    }

    /// <summary>
    /// 获取方阵战力值等阶
    /// </summary>
    /// <returns></returns>
    public static EnumCombatGrade GetPhalanxCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).phalanx;
        return CaculateCombatGrade(GetTotalPhalanxCombat(), curLevelCombat);
    }
    #endregion
    #region 获取翅膀战力值
    public static int GetWingCombat()
    {
        // The same value as GetCurrenWingCombat, read through CClothesSys.Instance instead of
        // GameRoot.
        return CClothesSys.Instance.GetWingAddPower();
    }
    public static EnumCombatGrade GetWingCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).wing;
        return CaculateCombatGrade(GetWingCombat(), curLevelCombat);
    }
    #endregion
    #region 获取时装战力值
    public static int GetClothesCombat()
    {
        // The same value as GetCurrentFashionCombat, read through CClothesSys.Instance.
        return CClothesSys.Instance.getCurClothesModelAddPower();
    }

    public static EnumCombatGrade GetClothesCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).avatar;
        return CaculateCombatGrade(GetClothesCombat(), curLevelCombat);
    }
    #endregion
    #region 获取坐骑战力值
    /// <summary>
    /// 获取坐骑战力值
    /// </summary>
    /// <returns></returns>
    public static int GetTotalMountsCombat()
    {
		// While the account level is below the level required by the function condition with id
		// 37, mounts score 0 even if owned.
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(37))
		{
			return 0;
		}
        return MountSys.Instance.GetMountPower();
    }
    #endregion
    #region 装备战力值
    public static int GetTotalNewEquipCombat()
    {
        // The newer equipment system reports its own total; this module is also what triggers a
        // refresh of the gem, suit and skill scores in
        // CaculateCurrentTotalAttackCombatByUpdateSys.
        return EquipSys.Instance.GetCurCombatValue();
    }
    public static EnumCombatGrade GetNewEquipCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).equip;
        return CaculateCombatGrade(GetTotalNewEquipCombat(), curLevelCombat);
    }
    #endregion
    #region 获取宠物战力值
    /// <summary>
    /// 获取宠物战力值
    /// </summary>
    /// <returns></returns>
    public static int GetTotalPetCombat()
    {
        // The pet total is read from the Lua-side "PetSys" system by calling its GetAllPetScore
        // data function; the double is truncated to int.
        return (int)GameRoot.Instance.GetLuaSystem("PetSys").GetLuaDoubleData("GetAllPetScore");
    }
    /// <summary>
    /// 获取宠物战力值等阶
    /// </summary>
    /// <returns></returns>
    public static EnumCombatGrade GetPetCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).pet;
        return CaculateCombatGrade(GetTotalPetCombat(), curLevelCombat);
    }
    #endregion 
    #region 符文战力值
    public static int GetTotalFuWenCombat()
    {
		// Rune score is the m_score of the combined attributes of every equipped rune position.
		return GameRoot.GetGameSystem<CFuWenSys>().GetSelfAllEquipPosTotalAttr().m_score;
    }
    public static EnumCombatGrade GetFuWenCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).rune;
        return CaculateCombatGrade(GetTotalFuWenCombat(), curLevelCombat);
    }
    #endregion
    #region 获取头衔战力值

    public static int GetTotalTitleCombat()
    {
        // Title score is the m_score of the combined attributes of all titles.
        return GameRoot.GetGameSystem<CPlayerTitleSys>().GetAllTitleAttr().m_score;
    }

    public static EnumCombatGrade GetTitleCombatGrade()
    {
        var curLv = CPlayer.GetSelf().m_level;
        var curLevelCombat = (ResourceSys.Instance.GetEntry<ResCombatGradeList>(curLv) as ResCombatGrade).rune;
        return CaculateCombatGrade(GetTotalTitleCombat(), curLevelCombat);
    }
    #endregion

    /// <summary>
    /// 获取总的国家爵位战力值
    /// </summary>
    /// <returns></returns>
    public static int GetTotalCountryPeerageCombat()
    {
        // No country system, or a peerage with no table row, gives 0.
        if (CCountrySys.Instance == null)
        {
            return 0;
        }
        var res = ResourceSys.Instance.GetEntry<ResPeerageList>(CCountrySys.Instance.Peerage) as ResPeerage;
        if (res == null)
        {
            return 0;
        }
        return res.score;
    }

    /// <summary>
    /// 方法战力系统初始化
    /// </summary>
    public static void InitCombatValue()
    {
        // The only initialisation entry point. Call it before any total getter, because those
        // index the totals dictionary directly.
        InitAttackCombatValue();
    }

    /// <summary>
    /// 计算当前发生了变化的模块
    /// 因为从整体重算的时间粒度较大
    /// 而攻击战力的改变都是小范围的模块改变
    /// 所以单独其出来了
    /// </summary>
    #region 攻击战力值管理
    public static bool m_hasInitAttack = false;

    /// <summary>
    /// Wraps the attack entry of m_combatValueDic: reading gives 0 until the entry exists, and
    /// writing replaces it with a new EvalueInit holding the value.
    /// </summary>
    private static int m_currentAttackCombat
    {
        get
        {
            if (m_combatValueDic.ContainsKey(CombatValueType.AttackCombat))
            {
                return m_combatValueDic[CombatValueType.AttackCombat].m_value;
            }
            return 0;
        }
        set
        {
            m_combatValueDic[CombatValueType.AttackCombat] = new EvalueInit(value);
        }
    }

    /// <summary>
    /// CaculateAllComabt runs first so that all three totals and the module cache exist. Handlers
    /// are registered only while the flag is false, and the flag is set true at the end, so a
    /// second call right after the first does not register them again.
    /// </summary>
    private static void InitAttackCombatValue()
    {
        CaculateAllComabt();
        if (!m_hasInitAttack)
        {
            // Still under a false flag, so this second attack calculation reads every module again
            // and stores the same total as the line above.
            m_currentAttackCombat = CaculateCurrentTotalAttackCombat(CombatValueType.AttackCombat);

            // Branch order matters: a CombatSysType in p2 wins over a Vector2, which wins over a
            // type in p1. Only the module branch and the final branch change the cached totals;
            // the Vector2 branch only shows the tip.
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_AttackCombatValueChange, delegate(EEventType eventId, object p1, object p2)
            {
                //当前攻击战力值更新了
                // 由相应的模块更新战力值回进来
                // A module's change (AttackCombat, its CombatSysType) re-sums the total with that module;
                // the card select's TempCombat brings its values before and after (x, y).
                if (p2 is CombatSysType)
                {
                    // The old total is kept so that the tip can show the change after the named
                    // module has been re-read and the fifteen modules summed again.
                    int oldValue = m_currentAttackCombat;
                    m_currentAttackCombat = CaculateCurrentTotalAttackCombatByUpdateSys((CombatSysType)p2);
                    // The arena's defence and the snatch teams share every module but their cards.
                    m_combatValueDic[CombatValueType.DefCombat] = new EvalueInit(CaculateCurrentTotalAttackCombat(CombatValueType.DefCombat));
                    m_combatValueDic[CombatValueType.SnatchCombat] = new EvalueInit(CaculateCurrentTotalAttackCombat(CombatValueType.SnatchCombat));
                    HandleAttackCombatChange(oldValue, m_currentAttackCombat);
                }
                else if (p2 is Vector2)
                {
                    // The before and after values arrive as floats and are truncated to int; no
                    // cached total is touched.
                    Vector2 values = (Vector2)p2;
                    HandleAttackCombatChange((int)values.x, (int)values.y);
                }
                else if (p1 is CombatValueType && (CombatValueType)p1 != CombatValueType.AttackCombat)
                {
                    // DefCombat or SnatchCombat alone: that team's total is summed again.
                    m_combatValueDic[(CombatValueType)p1] = new EvalueInit(CaculateCurrentTotalAttackCombat((CombatValueType)p1));
                }
                else
                {
                    // AttackCombat with no module, or nothing: every module and total is read again.
                    int oldValue = m_currentAttackCombat;
                    // Clearing the flag makes CaculateAllComabt empty the module cache and read
                    // every module three times, once for each total. The flag then stays false
                    // until a later InitCombatValue.
                    m_hasInitAttack = false;
                    CaculateAllComabt();
                    HandleAttackCombatChange(oldValue, m_currentAttackCombat);
                }
            }
            );
            // 注册监听
            EventSys.Instance.AddHander(EEventType.UI_Msg_LoginOut, delegate (EEventType eventId, object p1, object p2) {
                // After logout the next total calculation re-reads every module, so nothing from
                // the previous account stays in the cache.
                m_hasInitAttack = false;
            });

            EventSys.Instance.AddHander(EEventType.UI_Msg_ReCaculateAttack, delegate (EEventType eventId, object p1, object p2) {
                // The same as the logout handler: it only marks the cache for a full re-read and
                // does not recompute right away.
                m_hasInitAttack = false;
            });
            m_hasInitAttack = true;//初始化完成
        }
    }

    /// <summary>
    /// 当前发生改变的模块进行重算模块
    /// </summary>
    /// <param name="sysType"></param>
    /// <returns></returns>
    static int CaculateCurrentTotalAttackCombatByUpdateSys(CombatSysType sysType)
    {
        // Refreshes the changed module and, for some modules, the ones that depend on it. LevelSys
        // also refreshes wing, ShiPinSys and skill scores; PeerageSys also refreshes titles;
        // NewEquipSys also refreshes gem, suit and skill scores. The other cases refresh only
        // themselves.
        switch (sysType)
        {
            case CombatSysType.LevelSys:
                m_sysCombatValueDic[CombatSysType.LevelSys]
                    = new EvalueInit(GetCurrentLevelCombat());
                m_sysCombatValueDic[CombatSysType.WingSys]
                    = new EvalueInit(GetCurrenWingCombat());
                m_sysCombatValueDic[CombatSysType.ShiPinSys]
                    = new EvalueInit(GetTotalEquipCombat());
                m_sysCombatValueDic[CombatSysType.SkillSys]
                    = new EvalueInit(GetTotalAttSkillCombatValue());
                break;
            case CombatSysType.CardSys:
                m_sysCombatValueDic[CombatSysType.CardSys]
                    = new EvalueInit(GetCurrentUseCardTeamCombat());
                break;
            case CombatSysType.SkillSys:
                m_sysCombatValueDic[CombatSysType.SkillSys]
                    = new EvalueInit(GetTotalAttSkillCombatValue());
                break;
            case CombatSysType.ConstellationSys:
                m_sysCombatValueDic[CombatSysType.ConstellationSys]
                    = new EvalueInit(GetConstellationCombatValue());
                break;
            case CombatSysType.GemSys:
                m_sysCombatValueDic[CombatSysType.GemSys]
                    = new EvalueInit(GetTotalFuWenCombat());
                break;
            case CombatSysType.EquipSuit:
                m_sysCombatValueDic[CombatSysType.EquipSuit]
                    = new EvalueInit(GetSelfEquipStuiCombat());
                break;
            case CombatSysType.TitleSys:
                m_sysCombatValueDic[CombatSysType.TitleSys]
                    = new EvalueInit(GetTotalTitleCombat());
                break;
            case CombatSysType.PeerageSys:
                m_sysCombatValueDic[CombatSysType.PeerageSys]
                    = new EvalueInit(GetTotalCountryPeerageCombat());
                m_sysCombatValueDic[CombatSysType.TitleSys]
                    = new EvalueInit(GetTotalTitleCombat());
                break;
            case CombatSysType.ClothesSys:
                m_sysCombatValueDic[CombatSysType.ClothesSys]
                    = new EvalueInit(GetClothesCombat());
                break;
            case CombatSysType.NewEquipSys:
                m_sysCombatValueDic[CombatSysType.NewEquipSys]
                    = new EvalueInit(GetTotalNewEquipCombat());
                m_sysCombatValueDic[CombatSysType.GemSys]
                    = new EvalueInit(GetTotalFuWenCombat());
                m_sysCombatValueDic[CombatSysType.EquipSuit]
                    = new EvalueInit(GetSelfEquipStuiCombat());
                m_sysCombatValueDic[CombatSysType.SkillSys]
                    = new EvalueInit(GetTotalAttSkillCombatValue());
                break;
            case CombatSysType.ShiPinSys:
                m_sysCombatValueDic[CombatSysType.ShiPinSys]
                    = new EvalueInit(GetTotalEquipCombat());
                break;
            case CombatSysType.WingSys:
                m_sysCombatValueDic[CombatSysType.WingSys]
                    = new EvalueInit(GetCurrenWingCombat());
                break;
            case CombatSysType.PhalanxSys:
                m_sysCombatValueDic[CombatSysType.PhalanxSys]
                    = new EvalueInit(GetTotalPhalanxCombat());
                break;
            case CombatSysType.MountSys:
                m_sysCombatValueDic[CombatSysType.MountSys]
                    = new EvalueInit(GetTotalMountsCombat());
                break;
            case CombatSysType.PetSys:
                m_sysCombatValueDic[CombatSysType.PetSys]
                    = new EvalueInit(GetTotalPetCombat());
                break;
        }
        // All fifteen entries are read directly, so the cache must have been filled by a full
        // calculation first. The sum has the same terms as the attack total in
        // CaculateCurrentTotalAttackCombat.
        var peerageCombatValue = m_sysCombatValueDic[CombatSysType.PeerageSys].m_value;
        var cardTeamCombatValue = m_sysCombatValueDic[CombatSysType.CardSys].m_value;
        var skillCombatValue = m_sysCombatValueDic[CombatSysType.SkillSys].m_value;
        var clothesCombatValue = m_sysCombatValueDic[CombatSysType.ClothesSys].m_value;
        var equipCombatValue = m_sysCombatValueDic[CombatSysType.NewEquipSys].m_value;
        var equipStuiCombatValue = m_sysCombatValueDic[CombatSysType.EquipSuit].m_value;
        var allTitleValue = m_sysCombatValueDic[CombatSysType.TitleSys].m_value;
        var levelCombatValue = m_sysCombatValueDic[CombatSysType.LevelSys].m_value;
        var allGemCombatValue = m_sysCombatValueDic[CombatSysType.GemSys].m_value;
        var constellCombatValue = m_sysCombatValueDic[CombatSysType.ConstellationSys].m_value;
        var wingCombatValue = m_sysCombatValueDic[CombatSysType.WingSys].m_value;
        var shipinCombatValue = m_sysCombatValueDic[CombatSysType.ShiPinSys].m_value;
        var phalanxCombatValue = m_sysCombatValueDic[CombatSysType.PhalanxSys].m_value;
        var mountCombatValue = m_sysCombatValueDic[CombatSysType.MountSys].m_value;
        var petCombatValue = m_sysCombatValueDic[CombatSysType.PetSys].m_value;
        return peerageCombatValue
            + cardTeamCombatValue
            + skillCombatValue
            + clothesCombatValue
            + equipCombatValue
            + equipStuiCombatValue
            + allTitleValue
            + levelCombatValue
            + allGemCombatValue
            + constellCombatValue
            + wingCombatValue
            + shipinCombatValue
            + phalanxCombatValue
            + mountCombatValue
            + petCombatValue;
    }

    /// <summary>
    /// 计算当前战力值
    /// </summary>
    /// <param name="combatType"></param>
    /// <returns></returns>
    static int CaculateCurrentTotalAttackCombat(CombatValueType combatType = CombatValueType.AttackCombat)
    {
        // 没有初始化的模块需重新计算
        // 作为基础数值不用经常重新计算
        if (!m_hasInitAttack)
        {
            // With the flag cleared every module except skill and card is read from its system
            // again. Skill and card only get zero placeholders here, because the attack path below
            // fills them, and defence and snatch compute them without the cache.
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.LevelSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.LevelSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.LevelSys]
                = new EvalueInit(GetCurrentLevelCombat());
            
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.SkillSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.SkillSys, new EvalueInit(0));
            }
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.CardSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.CardSys, new EvalueInit(0));
            }
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.ConstellationSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.ConstellationSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.ConstellationSys]
                = new EvalueInit(GetConstellationCombatValue());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.GemSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.GemSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.GemSys]
                = new EvalueInit(GetTotalFuWenCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.EquipSuit))
            {
                m_sysCombatValueDic.Add(CombatSysType.EquipSuit, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.EquipSuit]
                = new EvalueInit(GetSelfEquipStuiCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.TitleSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.TitleSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.TitleSys]
                = new EvalueInit(GetTotalTitleCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.PeerageSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.PeerageSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.PeerageSys]
                = new EvalueInit(GetTotalCountryPeerageCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.ClothesSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.ClothesSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.ClothesSys]
                = new EvalueInit(GetClothesCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.ShiPinSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.ShiPinSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.ShiPinSys]
                = new EvalueInit(GetTotalEquipCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.WingSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.WingSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.WingSys]
                = new EvalueInit(GetCurrenWingCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.NewEquipSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.NewEquipSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.NewEquipSys]
                = new EvalueInit(GetTotalNewEquipCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.PhalanxSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.PhalanxSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.PhalanxSys]
                = new EvalueInit(GetTotalPhalanxCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.MountSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.MountSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.MountSys]
                = new EvalueInit(GetTotalMountsCombat());
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.PetSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.PetSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.PetSys]
                = new EvalueInit(GetTotalPetCombat());
        }

        // The attack total always refreshes skill and card, even with the flag set, so those two
        // modules are never stale in it.
        if (combatType == CombatValueType.AttackCombat)
        {
            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.SkillSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.SkillSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.SkillSys]
                = new EvalueInit(GetTotalAttSkillCombatValue(combatType));

            if (!m_sysCombatValueDic.ContainsKey(CombatSysType.CardSys))
            {
                m_sysCombatValueDic.Add(CombatSysType.CardSys, new EvalueInit(0));
            }
            m_sysCombatValueDic[CombatSysType.CardSys]
                = new EvalueInit(GetCurrentUseCardTeamCombat(combatType));
        }
        // Defence and snatch compute their team and skill scores fresh and do not store them, so
        // these calls never overwrite the attack entries in the cache. All other modules come from
        // the shared cache, which makes the three totals differ only in their card team.
        int cardTeamCombatValue = combatType == CombatValueType.AttackCombat ? m_sysCombatValueDic[CombatSysType.CardSys].m_value : GetCurrentUseCardTeamCombat(combatType);
        int skillCombatValue = combatType == CombatValueType.AttackCombat ? m_sysCombatValueDic[CombatSysType.SkillSys].m_value : GetTotalAttSkillCombatValue(combatType);

        var peerageCombatValue = m_sysCombatValueDic[CombatSysType.PeerageSys].m_value;
        var clothesCombatValue = m_sysCombatValueDic[CombatSysType.ClothesSys].m_value;
        var equipCombatValue = m_sysCombatValueDic[CombatSysType.NewEquipSys].m_value;
        var equipStuiCombatValue = m_sysCombatValueDic[CombatSysType.EquipSuit].m_value;
        var allTitleValue = m_sysCombatValueDic[CombatSysType.TitleSys].m_value;
        var levelCombatValue = m_sysCombatValueDic[CombatSysType.LevelSys].m_value;
        var allGemCombatValue = m_sysCombatValueDic[CombatSysType.GemSys].m_value;
        var constellCombatValue = m_sysCombatValueDic[CombatSysType.ConstellationSys].m_value;
        var wingCombatValue = m_sysCombatValueDic[CombatSysType.WingSys].m_value;
        var shipinCombatValue = m_sysCombatValueDic[CombatSysType.ShiPinSys].m_value;
        var phalanxCombatValue = m_sysCombatValueDic[CombatSysType.PhalanxSys].m_value;
        var mountCombatValue = m_sysCombatValueDic[CombatSysType.MountSys].m_value;
        var petCombatValue = m_sysCombatValueDic[CombatSysType.PetSys].m_value;
        return peerageCombatValue
            + cardTeamCombatValue
            + skillCombatValue
            + clothesCombatValue
            + equipCombatValue
            + equipStuiCombatValue
            + allTitleValue
            + levelCombatValue
            + allGemCombatValue
            + constellCombatValue
            + wingCombatValue
            + shipinCombatValue
            + phalanxCombatValue
            + mountCombatValue
            + petCombatValue;
    }

    public static int GetSelfEquipStuiCombat()
    {
        var ret = EquipSys.Instance.GetSelfEquipSuitBuffItem();
        // Scores the equipped suit only when the suit item, its ID and a non-zero quality are all
        // present; otherwise the suit adds 0.
        if (ret != null && ret.ID != null && ret.ID.quality != 0)
            return ret.score;
        else
            return 0;
    }
    private static void CaculateAllComabt()
    {
        // The three total entries are created on the first call only, so the getters that index
        // them can find them later.
        if (m_combatValueDic.Count == 0)
        {
            m_combatValueDic.Add(CombatValueType.AttackCombat, new EvalueInit(0));
            m_combatValueDic.Add(CombatValueType.DefCombat, new EvalueInit(0));
            m_combatValueDic.Add(CombatValueType.SnatchCombat, new EvalueInit(0));
        }

        // 没有更新
        if (!m_hasInitAttack)
        {
            // Emptying the cache while the flag is false, together with the flag check in
            // CaculateCurrentTotalAttackCombat, means all three calls below read every module from
            // scratch.
            m_sysCombatValueDic.Clear();
        }
        // Attack is computed first, but the defence and snatch calls do not depend on that order,
        // because they do not read skill or card from the cache.
        m_combatValueDic[CombatValueType.AttackCombat]
           = new EvalueInit(CaculateCurrentTotalAttackCombat(CombatValueType.AttackCombat));
        m_combatValueDic[CombatValueType.DefCombat]
            = new EvalueInit(CaculateCurrentTotalAttackCombat(CombatValueType.DefCombat));
        m_combatValueDic[CombatValueType.SnatchCombat]
            = new EvalueInit(CaculateCurrentTotalAttackCombat(CombatValueType.SnatchCombat));
    }
    public static int GetCurrentTotalAttackCombat()
    {
        // A call with the flag set refreshes the totals from cached modules (attack skill and card
        // fresh) and clears the flag. A call with it cleared returns the stored total as is, and
        // the cleared flag makes the next total calculation re-read every module.
        if (m_hasInitAttack)
        {
            // 重新计算值
            CaculateAllComabt();
            m_hasInitAttack = false;
        }
        return m_currentAttackCombat;
    }
    
    public static int GetCurrentTotalRTPvpCombat()
    {
        if (m_hasInitAttack)
        {
            // 重新计算值
            CaculateAllComabt();
            m_hasInitAttack = false;
        }
        // Swaps the attack card team for the team in list 19: subtracting the team score (relation
        // included), then adding the relation score back, removes only the cards. Example: total
        // 10000, cards 3000, relation 500 gives 10000 - 3500 + 500 = 7000, plus each team card's
        // m_combatValue.
        int valTotal = m_currentAttackCombat;
        // GetCurrentUseCardTeamCombat raises UI_Msg_CombatCardUpdate here too, as for any attack
        // card calculation.
        valTotal -= GetCurrentUseCardTeamCombat();
        valTotal += GetCurrentCardBrotherCombat();

        // 转职卡阵攻击战力
        List<int> jobCards = CCardSys.Instance.m_cardTeamList[19];
        for (int i = 0; i < jobCards.Count; i++)
        {
            CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(jobCards[i]);
            valTotal += card.m_combatValue;
        }
        return valTotal;
    }
    /// <summary>
    /// 获取当前防守战力
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentTotalDefCombat()
    {
        // Same flag pattern as GetCurrentTotalAttackCombat. If neither InitCombatValue nor
        // CaculateAllComabt has run yet and the flag is false, the entry does not exist and the
        // indexer throws.
        if (m_hasInitAttack)
        {
            // 重新计算值
            CaculateAllComabt();
            m_hasInitAttack = false;
        }
        return m_combatValueDic[CombatValueType.DefCombat].m_value;
    }

    /// <summary>
    /// 获取当前抢夺战力
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentTotalSnatchCombat()
    {
        // Same flag pattern and precondition as GetCurrentTotalDefCombat, reading the snatch entry
        // instead.
        if (m_hasInitAttack)
        {
            // 重新计算值
            CaculateAllComabt();
            m_hasInitAttack = false;
        }
        return m_combatValueDic[CombatValueType.SnatchCombat].m_value;
    }

    /// <summary>
    /// 战力有改变的时候 调用
    /// </summary>
    public static void HandleAttackCombatChange(int oldValue, int newValue)
    {
        // Tips appear only in the main city, the guild territory or while the real-time PVP system
        // reports the country border; elsewhere changes are dropped silently rather than queued.
        if (SceneManager.Instance.m_curSceneType != SceneType.MainCity
            && SceneManager.Instance.m_curSceneType != SceneType.GuildTerritory
            && !RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }
        if (oldValue == newValue)
        {
            return;
        }

        // The window reads these static fields, so they are set before it is opened.
        HandleCombatValueTipsWindow.m_oldCombatValue = oldValue;
        HandleCombatValueTipsWindow.m_newCombatValue = newValue;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.combatVauleTips_ui_window, true);
        return;
    }
    #endregion 
    #endregion
    /// <summary>
    /// 计算等阶相剋
    /// </summary>
    /// <param name="combatValue"></param>
    /// <param name="lvValue"></param>
    /// <returns></returns>
    private static EnumCombatGrade CaculateCombatGrade(int combatValue, int lvValue)
    {
        // Ratio of score to the level reference; the first threshold it stays below picks the
        // grade, checked from C upward, and reaching the S threshold gives SSS. Example: 1500
        // against 1000 gives 1.5. A zero reference makes the float division give infinity, or NaN
        // for 0/0, and both fail every comparison and end as SSS.
        float range = (float)combatValue / lvValue;
        EnumCombatGrade grade = EnumCombatGrade.ECG_C;
        if (range < ConstantsData.GetValue(EnumConstants.ET_ScoreGradeC))
        {
            grade = EnumCombatGrade.ECG_C;
        }
        else if (range < ConstantsData.GetValue(EnumConstants.ET_ScoreGradeB))
        {
            grade = EnumCombatGrade.ECG_B;
        }
        else if (range < ConstantsData.GetValue(EnumConstants.ET_ScoreGradeA))
        {
            grade = EnumCombatGrade.ECG_A;
        }
        else if (range < ConstantsData.GetValue(EnumConstants.ET_ScoreGradeS))
        {
            grade = EnumCombatGrade.ECG_S;
        }
        else
        {
            grade = EnumCombatGrade.ECG_SSS;
        }
        return grade;
    }
    /// <summary>
    /// 战力等阶
    /// </summary>
    public enum EnumCombatGrade
    {
        /// <summary>
        /// Values rise with the grade, from C at 0 to SSS at 4, so grades can be compared as
        /// numbers.
        /// </summary>
        ECG_C = 0,
        ECG_B,
        ECG_A,
        ECG_S,
        ECG_SSS,

    }
    /// <summary>
    /// 装备类型
    /// </summary>
    public enum EnumEquip
    {
        /// <summary>
        /// 头盔 
        /// </summary>
        EE_Helmet = 1001,
        /// <summary>
        /// 手套
        /// </summary>
        EE_Gloves = 1002,

        /// <summary>
        /// 胸甲
        /// </summary>
        EE_BreastPlate = 1003,

        /// <summary>
        /// 护腿
        /// </summary>
        EE_Legguards = 1004,


        /// <summary>
        /// 护腕
        /// </summary>
        EE_Wrister = 1005,


        /// <summary>
        /// 珍具
        /// </summary>
        EE_Boots = 1006,
    }
    #endregion
}
