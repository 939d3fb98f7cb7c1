/*
 * Sums the attribute bonuses granted by permanent buffs. GetSelfBuffAttrTable gathers buff IDs for
 * the local player from the equipment suit, advanced equipment attributes and equipment table
 * buffs, wings and clothes, the phalanx, combat cards, the current pet's open skills and the
 * equipped title. GetOtherPlayerBuffAttrTable gathers a similar list from another player's
 * DetailInfo and level. Both hand the list to GetBuffAttrTable, which builds a CBuff per ID and
 * routes it by effect type and effect id to a Handle method. Each Handle method adds the buff's
 * second misc value into one CBuffAttrTable field, and only when the buff's duration is infinite
 * and its effect rate matches.
 */
using zenrelin;
using System.Collections.Generic;
using tortador;

public class CBuffAttrCalculate
{
    /// <summary>
    /// Collects the local player's passive buff IDs, then sums them through GetBuffAttrTable.
    /// </summary>
    public static CBuffAttrCalculate.CBuffAttrTable GetSelfBuffAttrTable()
    {
        // IDs are not de-duplicated, so an ID listed twice has its value added twice by
        // GetBuffAttrTable.
        List<int> list = new List<int>();
        ResEquipSuitBuff elsePlayerEquipSuitBuffItem = EquipSys.Instance.GetSelfEquipSuitBuffItem(-1, null);
        // The suit buff counts only when the suit item has an ID and its quality is not ELow.
        if (elsePlayerEquipSuitBuffItem != null && elsePlayerEquipSuitBuffItem.ID != null && elsePlayerEquipSuitBuffItem.ID.quality != EquipQualityEnum.ELow)
        {
            list.Add(elsePlayerEquipSuitBuffItem.addbuff);
        }
        EquipSys.Instance.ForeachEquip(delegate(EquipData ed)
        {
            // Each advanced attribute's attradv_id is looked up in the equipment info table, and
            // its buffid counts when it is positive.
            if (ed.m_attrAdv != null && ed.m_attrAdv.Count > 0)
            {
                for (int i = 0; i < ed.m_attrAdv.Count; i++)
                {
                    ResEquipInfo resEquipInfo = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(ed.m_attrAdv[i].attradv_id);
                    if (resEquipInfo != null && resEquipInfo.buffid > 0)
                    {
                        list.Add(resEquipInfo.buffid);
                    }
                }
            }
            // An item's table buffs count only when its case_id is 0.
            if (ed != null && ed.m_equipID.case_id == 0 && ed.m_tableData != null && ed.m_tableData.buff != null)
            {
                list.AddRange(ed.m_tableData.buff);
            }
        });
        // A null list from wings and clothes adds nothing.
        List<int> wingAndClothesAddBuffID = CClothesSys.Instance.GetWingAndClothesAddBuffID();
        if (wingAndClothesAddBuffID != null)
        {
            list.AddRange(wingAndClothesAddBuffID);
        }
        List<int> phalanxBuffs = new List<int>();
        PhalanxSys.Instance.GetBuffs(ref phalanxBuffs);
        if (phalanxBuffs != null)
        {
            list.AddRange(phalanxBuffs);
        }
        // Card buffs are gathered only when the card system exists.
        if (GameRoot.GetGameSystem<CCardSys>() != null)
        {
            List<int> cardBufList = CBuffAttrCalculate.GetCardBufList(CCardSys.Instance.GetCombatUseCardLs());
            list.AddRange(cardBufList);
        }
        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet))
        {
            List<int> petBuffs = new List<int>();
            LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("PetSys_skill");
            // Lua returns numbers as double, and a pet ID of 0 means no pet skills are added.
            int petId = (int)luaSystem.GetLuaDoubleData("GetCurPetID", new object[0]);
            if (petId != 0)
            {
                System.Collections.Hashtable luaTableData = luaSystem.GetLuaTableData("GetOpenSkillList", new object[]
				{
					petId
				});
                // Each value must be a boxed double; it is unboxed and then converted to int.
                // Hashtable order is not defined, which does not matter because the values are
                // only summed.
                foreach (object current in luaTableData.Values)
                {
                    petBuffs.Add((int)((double)current));
                }
                list.AddRange(petBuffs);
            }
        }
        List<int> curEquipTitleBufList = CPlayerTitleSys.Instance.GetCurEquipTitleBufList();
        list.AddRange(curEquipTitleBufList);
        return CBuffAttrCalculate.GetBuffAttrTable(list);
    }

    /// <summary>
    /// Same gathering for another player, read from their DetailInfo and level instead of the local
    /// systems.
    /// </summary>
    public static CBuffAttrCalculate.CBuffAttrTable GetOtherPlayerBuffAttrTable(DetailInfo detailInfo, int level)
    {
        List<int> list = new List<int>();
        ResEquipSuitBuff elsePlayerEquipSuitBuffItem = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(detailInfo);
        // Here the suit buff counts whenever the item has an ID, without the quality test used for
        // the local player.
        if (elsePlayerEquipSuitBuffItem.ID != null)
        {
            list.Add(elsePlayerEquipSuitBuffItem.addbuff);
        }

        // Positions 1 through 10 are read from detailInfo, and only each item's table buffs are
        // taken.
        for (int i = 1; i <= 10; i++)
        {
            EquipData equipFromDetailInfo = EquipSys.GetEquipFromDetailInfo((EquipPos)i, detailInfo, true, true);
            if (equipFromDetailInfo != null && equipFromDetailInfo.m_tableData != null && equipFromDetailInfo.m_tableData.buff != null)
            {
                list.AddRange(equipFromDetailInfo.m_tableData.buff);
            }
        }
        if (detailInfo != null)
        {
            // The wing key is built from the stored wing level and advance, then passed with the
            // avatar data to get the wing and clothes buffs.
            ResWingID id = new ResWingID(detailInfo.wing.lev, detailInfo.wing.adv);
            list.AddRange(CClothesSys.Instance.GetWingAndClothesAddBuffID(detailInfo.avatar.pos_lev, detailInfo.avatar.id, id, detailInfo.avatar_own));
        }
        // Cards come from detailInfo.cards at the given level.
        List<int> cardBufList = CBuffAttrCalculate.GetCardBufList(CCardSys.GetTotalCombatValueTeamList(detailInfo.cards, level));
        list.AddRange(cardBufList);
        List<int> phalanxBuffs = new List<int>();
        PhalanxSys.Instance.GetBuffs(detailInfo, ref phalanxBuffs);
        if (phalanxBuffs != null)
        {
            list.AddRange(phalanxBuffs);
        }
        FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet);
        List<int> titleBufListOther = CPlayerTitleSys.GetTitleBufListOther(detailInfo);
        list.AddRange(titleBufListOther);
        return CBuffAttrCalculate.GetBuffAttrTable(list);
    }

    /// <summary>
    /// Builds a CBuff for each ID and adds its effect into one CBuffAttrTable; an ID whose type,
    /// target or effect id matches no branch adds nothing. Example: the list holds one max-HP
    /// attribute buff twice, with infinite duration, effect rate 1000, value type 0 and misc value
    /// 500, so m_maxHPRate ends at 1000.
    /// </summary>
    public static CBuffAttrCalculate.CBuffAttrTable GetBuffAttrTable(List<int> buffList)
    {
        CBuffAttrCalculate.CBuffAttrTable cBuffAttrTable = new CBuffAttrCalculate.CBuffAttrTable();
        for (int i = 0; i < buffList.Count; i++)
        {
            CBuff cBuff = new CBuff(buffList[i]);
            CBuffSys.BuffEffectType effectType = (CBuffSys.BuffEffectType)cBuff.m_effectType;
            // Only attribute buffs with effect target 0 are routed by effect id, and ids outside
            // the listed cases add nothing.
            if (effectType == CBuffSys.BuffEffectType.BET_Attribute && cBuff.m_effectTarget == 0)
            {
                switch ((CBuffSys.BuffEffectIdType)cBuff.m_effectId)
                {
                    case CBuffSys.BuffEffectIdType.BEIdT_MaxHp:
                        CBuffAttrCalculate.HandleMaxHp(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_PhysicalAttack:
                        CBuffAttrCalculate.HandlePhysicalAttack(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_PhysicalDefense:
                        CBuffAttrCalculate.HandleDefense(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_MagicDefense:
                        CBuffAttrCalculate.HandleMagicDefense(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_Hit:
                        CBuffAttrCalculate.HandleHit(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_Dodge:
                        CBuffAttrCalculate.HandleDodge(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_Critical:
                        CBuffAttrCalculate.HandleCrit(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_AttackedBuffDamageAdd:
                        CBuffAttrCalculate.HandleAttackedBuffDamageAdd(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_AttackerBuffDamageAdd:
                        CBuffAttrCalculate.HandleAttackerBuffDamageAdd(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_DodgeRate:
                        CBuffAttrCalculate.HandleDodgeRate(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_HitRate:
                        CBuffAttrCalculate.HandleHitRate(ref cBuffAttrTable, cBuff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_ChangeCritRate:
                        CBuffAttrCalculate.HandleCritRate(ref cBuffAttrTable, cBuff);
                        break;
                }
            }
            else if (effectType == CBuffSys.BuffEffectType.BET_BloodReturn)
            {
                if (cBuff.m_effectTarget == 0)
                {
                    CBuffAttrCalculate.HandleMaxHp(ref cBuffAttrTable, cBuff);
                }
            }
            else
            {
                if (effectType == CBuffSys.BuffEffectType.BET_SuperArmorDamage && cBuff.m_effectTarget == 0)
                {
                    CBuffAttrCalculate.HandleHurtSuperArmorRate(ref cBuffAttrTable, cBuff);
                }
            }
        }
        return cBuffAttrTable;
    }

    /// <summary>
    /// Counts only buffs with infinite duration and effect rate 1000. Value type 0 adds misc value
    /// [1] to m_maxHPRate, and any other type adds it to the flat m_maxHP.
    /// </summary>
    private static void HandleMaxHp(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1000f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_maxHPRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_maxHP += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// Same test as HandleMaxHp. Value type 0 goes into m_physicAttackerAddRate, the field
    /// HandleAttackerBuffDamageAdd also fills for damage type 1.
    /// </summary>
    private static void HandlePhysicalAttack(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1000f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_physicAttackerAddRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_attack += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// Needs infinite duration and effect rate 1000. Value type 0 goes to m_defenseRate and other
    /// types to the flat m_defense.
    /// </summary>
    private static void HandleDefense(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1000f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_defenseRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_defense += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// From here on, the test is infinite duration with effect rate 1 rather than 1000, and value
    /// type 0 goes to the rate field.
    /// </summary>
    private static void HandleMagicDefense(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_magicDefenseRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_magicDefense += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// m_critRate also receives HandleCritRate's values, so both effect ids add into one field.
    /// </summary>
    private static void HandleCrit(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_critRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_crit += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// m_hitRate is shared with HandleHitRate.
    /// </summary>
    private static void HandleHit(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_hitRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_hit += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// m_dodgeRate is shared with HandleDodgeRate.
    /// </summary>
    private static void HandleDodge(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_dodgeRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                table.m_dodge += buf.m_buffEffectMiscValue[1];
            }
        }
    }

    /// <summary>
    /// Only value type 0 counts here; other value types add nothing.
    /// </summary>
    private static void HandleAttackedBuffDamageAdd(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            table.m_attackedDamagedAddRate += buf.m_buffEffectMiscValue[1];
        }
    }

    /// <summary>
    /// Damage type 0 adds to the general attacker rate and 1 to the physical rate; any other value,
    /// such as 2, adds to the magic rate.
    /// </summary>
    private static void HandleAttackerBuffDamageAdd(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            if (buf.m_damageType == 0)
            {
                table.m_attackerDamagedAddRate += buf.m_buffEffectMiscValue[1];
            }
            else
            {
                if (buf.m_damageType == 1)
                {
                    table.m_physicAttackerAddRate += buf.m_buffEffectMiscValue[1];
                }
                else
                {
                    table.m_magicAttackerAddRate += buf.m_buffEffectMiscValue[1];
                }
            }
        }
    }

    /// <summary>
    /// This and the next two methods count only value type 0 with infinite duration and effect rate
    /// 1, adding into rate fields shared with HandleDodge, HandleHit and HandleCrit.
    /// </summary>
    private static void HandleDodgeRate(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            table.m_dodgeRate += buf.m_buffEffectMiscValue[1];
        }
    }

    private static void HandleHitRate(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            table.m_hitRate += buf.m_buffEffectMiscValue[1];
        }
    }

    private static void HandleCritRate(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            table.m_critRate += buf.m_buffEffectMiscValue[1];
        }
    }

    /// <summary>
    /// Same value-type-0 test, adding into m_moveSpeedRate.
    /// </summary>
    private static void HandleMoveSpeed(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            table.m_moveSpeedRate += buf.m_buffEffectMiscValue[1];
        }
    }

    /// <summary>
    /// Reached from super-armor-damage buffs with target 0, under the same value-type-0 test.
    /// </summary>
    private static void HandleHurtSuperArmorRate(ref CBuffAttrCalculate.CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1f && buf.m_effectValueType == 0)
        {
            table.m_hurtSuperArmorRate += buf.m_buffEffectMiscValue[1];
        }
    }

    /// <summary>
    /// Collects card skill buffs; a null list gives an empty result.
    /// </summary>
    private static List<int> GetCardBufList(List<CCardSys.CCard> cardList)
    {
        List<int> list = new List<int>();
        CCardSys.CCard cCard = null;
        if (cardList != null)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                cCard = cardList[i];
                for (int j = 0; j < cCard.m_skillList.Count; j++)
                {
                    CCardSys.CCardSkill cCardSkill = cCard.m_skillList[j];
                    // A skill counts only once the card's star level reaches its open star level;
                    // a card at star 3 skips a skill that opens at star 4.
                    if (cCard.m_starLevel >= cCardSkill.m_openStarLv)
                    {
                        list.AddRange(cCardSkill.m_skill.buff);
                    }
                }
                // Wake-up skills from other cards, chosen by this card's id and wake-up sort, add
                // their buffs with no star check.
                List<int> otherCardWakeUPSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(cCard.m_id, cCard.m_wakeUpSort);
                for (int k = 0; k < otherCardWakeUPSkillList.Count; k++)
                {
                    CardSkill resCardSkill = CCardSys.Instance.GetResCardSkill(otherCardWakeUPSkillList[k]);
                    list.AddRange(resCardSkill.buff);
                }
            }
        }
        return list;
    }
    /// <summary>
    /// Totals filled by the Handle methods. Fields named Rate collect value-type-0 amounts, the
    /// others collect flat amounts, and every field starts at 0.
    /// </summary>
    public class CBuffAttrTable
    {
        /// <summary>
        /// Flat max HP is summed as a double, while every other field is float.
        /// </summary>
        public double m_maxHP;

        public float m_attack;

        public float m_defense;

        public float m_magicDefense;

        public float m_crit;

        public float m_hit;

        public float m_dodge;

        public float m_critRate;

        public float m_attackedDamagedAddRate;

        public float m_attackerDamagedAddRate;

        public float m_physicAttackerAddRate;

        public float m_magicAttackerAddRate;

        public float m_dodgeRate;

        public float m_hitRate;

        public float m_moveSpeedRate;

        public float m_maxHPRate;

        public float m_defenseRate;

        public float m_magicDefenseRate;

        public float m_hurtSuperArmorRate;
    }
}
