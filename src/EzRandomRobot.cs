using System.Collections.Generic;
using ProtoBuf;
using tortador;
using zenrelin;

/// <summary>
/// Builds robot opponents from a seeded EZRandom, so every client given the same seed builds the
/// same robot, and works out phalanx attributes and combat values of other players' details.
///
/// A robot (from an Arenarobot row) gets its avatar, a main weapon drawn from the row's weapon
/// list, and three cards drawn from the card table with advance levels between qualitydown and
/// qualitytop and stars between stardown and startop.
/// </summary>
public static class EzRandomRobot
{
    /// <summary>Number of cards a robot fights with.</summary>
    public const int RobotCardCount = 3;

    /// <summary>
    /// A robot name: the name table kind (type) and a random number, e.g. "7-04211". The client
    /// has no name parts to combine, so names only need to differ between robots.
    /// </summary>
    public static string RandomName(EZRandom rand, int type)
    {
        return string.Format("{0}-{1:D5}", type, rand.random(100000));
    }

    public static DetailInfo RandomRobotDetail(EZRandom rand, Arenarobot data, int levelDown, int levelTop, int level, int avatar)
    {
        DetailInfo detail = new DetailInfo();
        detail.avatar = new Avatar();
        detail.avatar.id = avatar;
        if (data == null)
        {
            return detail;
        }

        if (data.weapon != null && data.weapon.Count > 0)
        {
            Equip weapon = new Equip();
            weapon.equip_id = data.weapon[rand.random(data.weapon.Count)];
            weapon.pos = (int)EquipPos.MainWeapon;
            detail.new_equips.Add(weapon);
        }

        List<int> cardIds = new List<int>();
        ResourceSys resSys = ResourceSys.Instance;
        if (resSys != null)
        {
            foreach (KeyValuePair<object, IExtensible> entry in resSys.GetTable<ResCardStateList>())
            {
                CardState card = entry.Value as CardState;
                if (card != null && card.ID != 0)
                {
                    cardIds.Add(card.ID);
                }
            }
        }
        cardIds.Sort();
        for (int i = 0; i < RobotCardCount && cardIds.Count > 0; i++)
        {
            int index = rand.random(cardIds.Count);
            CardInfo_one info = new CardInfo_one();
            info.id = cardIds[index];
            info.adv_level = RandomBetween(rand, data.qualitydown, data.qualitytop);
            info.star_level = System.Math.Max(1, RandomBetween(rand, data.stardown, data.startop));
            detail.cards.Add(info);
            cardIds.RemoveAt(index);
        }
        return detail;
    }

    /// <summary>
    /// Combat value of an opponent: its cards' combat values plus the attribute sum of the player
    /// built from its details (attack, both defences, crit, hit, dodge and a tenth of the HP).
    /// </summary>
    public static int CaculateCombatValue(SnatchPlayerInfo info)
    {
        if (info == null || info.record == null || info.detailInfo == null)
        {
            return 0;
        }
        int combat = 0;
        for (int i = 0; i < info.detailInfo.cards.Count; i++)
        {
            CardInfo_one cardInfo = info.detailInfo.cards[i];
            CCardSys.CCard card = new CCardSys.CCard(cardInfo.id, cardInfo.adv_level, cardInfo.star_level, cardInfo.equips);
            card.CalculateCombatValue();
            combat += card.m_combatValue;
        }
        PlayerData data = CAttributeDataMgr.AddDefenderAttribute(info.record, info.detailInfo);
        if (data != null)
        {
            combat += (int)(data.m_physicalAttack + data.m_physicalDefense + data.m_magicDefense
                + data.m_crit + data.m_hit + data.m_dodge + data.m_maxHP / 10);
        }
        return combat;
    }

    /// <summary>
    /// Phalanx attributes of another player: its phalanx level's base attributes plus, for each
    /// occupied space, the space's addition (in thousandths) of the card's attributes.
    /// </summary>
    public static void CaculatePhalanxAttr(DetailInfo detailInfo, AttributeSet attr)
    {
        attr.Clear();
        if (detailInfo == null || detailInfo.phalanxData == null)
        {
            return;
        }
        SCPhalanxDataRsp phalanx = detailInfo.phalanxData;
        ResPhalanx config = PhalanxSys.GetPhalanxConfig(phalanx.level);
        if (config != null && config.attr != null && config.attr.Count >= 7)
        {
            // The config array puts attack first and HP second.
            attr.attack += config.attr[0];
            attr.hp += config.attr[1];
            attr.defense += config.attr[2];
            attr.magicDefense += config.attr[3];
            attr.crit += config.attr[4];
            attr.hit += config.attr[5];
            attr.dodge += config.attr[6];
        }
        for (int i = 0; i < phalanx.spaces.Count; i++)
        {
            phalanxSpace space = phalanx.spaces[i];
            if (space == null || space.card == null || space.card.id == 0)
            {
                continue;
            }
            ResPhalanxSpace posCfg = PhalanxSys.GetPhalanxPosConfig(space.level);
            if (posCfg == null)
            {
                continue;
            }
            CCardSys.CCard card = new CCardSys.CCard(space.card.id, space.card.adv_level, space.card.star_level, space.card.equips);
            float add = posCfg.addition * 0.001f;
            attr.hp += (int)(card.m_maxHP.m_totalValue * add);
            attr.attack += (int)(card.m_attack.m_totalValue * add);
            attr.defense += (int)(card.m_defense.m_totalValue * add);
            attr.magicDefense += (int)(card.m_magicDefense.m_totalValue * add);
            attr.crit += (int)(card.m_crit.m_totalValue * add);
            attr.hit += (int)(card.m_hit.m_totalValue * add);
            attr.dodge += (int)(card.m_dodge.m_totalValue * add);
        }
    }

    private static int RandomBetween(EZRandom rand, int low, int high)
    {
        if (high <= low)
        {
            return low;
        }
        return low + rand.random(high - low + 1);
    }
}
