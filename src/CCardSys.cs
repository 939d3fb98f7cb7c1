/*
 * Keeps the player's card collection and what depends on it: owned cards and placeholders for
 * unowned ones, team lineups per mode, battle call lists for both sides, red-point checks,
 * relationship bonuses and wake-up progress. InitCard builds the two card lists from a server
 * snapshot and the card state table. After that, each upgrade sends a rebuilt CCard through
 * AddEnableCard, which replaces the entry with the same ID, clears the per-country cache and
 * updates wake-up and RT state. Init must run first, because constructing a CCard reads Instance
 * and the skill-level map. The network helpers request data when CheckNeedReq says so and feed
 * responses back into the same lists.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;

public partial class CCardSys : ISystem
{
    public static CCardSys Instance;
    /// <summary>
    /// Maps each (card, skill) pair to a star level; CCardSkill reads it to set m_openStarLv.
    /// </summary>
    public Dictionary<CCardSkillID, int> m_cardSkillIDDic = new Dictionary<CCardSkillID, int>();

    /// <summary>
    /// Team keys for m_cardTeamList, numbered from 1. ECCT_Num is the count InitCard uses to create
    /// empty lists for keys 0 through 21.
    /// </summary>
    public enum CardTeamType
    {
        ECTT_Fuben = 1,
        ECTT_MoneyAC,
        ECTT_EXPAC,
        ECTT_ProtectGirl1,
        ECTT_Arena,
        ECTT_EXCEPTION,
        ECTT_ArenaDefence,
        ECTT_ProtectGirl2,
        ECTT_ProtectGirl3,
        ECTT_WorldBoss,
        ECTT_GuildFuBen, //11
        ECTT_Snatch,
        ECCT_TeamFuben,
        ECCT_Equip,     //14
        ECCT_YunBiao,
        ECCT_GuildWar_AttackCity,
        ECCT_YunBiao_Defense,
        ECCT_Tower,       //18
        ECCT_RTPVP,       //红尘乱斗
        ECCT_LADDER1,   //擂台赛
        ECCT_CountryBorder,   //国界
        ECCT_Num,
    }
    /// <summary>
    /// Highest star level. It bounds the skill scan, gates wake-up and marks a relationship as
    /// maxed.
    /// </summary>
    public const int MAX_STAR_LEVEL = 15;
    //当前已获得的武将
    private List<CCard> _enableCardList = new List<CCard>();
    private bool m_cardNumRefresh = false;
    /// <summary>
    /// Per-country filtered lists of owned cards, built on demand in GetEnableCardList and cleared
    /// whenever the owned list changes.
    /// </summary>
    private Dictionary<int, List<CCard>> m_selectCountryEnableCardDic = new Dictionary<int, List<CCard>>();

    //空缺武将
    private List<CCard> _dsbCardList = new List<CCard>();
    /// <summary>
    /// Team type to member card IDs, filled by InitCard.
    /// </summary>
    public Dictionary<int, List<int>> m_cardTeamList = new Dictionary<int, List<int>>();
    private bool m_hasInit = false;
    /// <summary>
    /// Enemy-side call state: all enemy cards, their IDs, and the IDs not yet called in the current
    /// battle.
    /// </summary>
    private List<int> m_enemyCanCallCardIdList = new List<int>();
    private List<int> m_enemyCardIdList = new List<int>();
    private List<CCard> m_enemyCardList = new List<CCard>();
    /// <summary>
    /// Own-side counterparts: the lineup for the current battle and the IDs still available to
    /// call.
    /// </summary>
    private List<int> m_currentFightCardLs = new List<int>();
    private List<int> m_canCallCardLs = new List<int>();
    /// <summary>
    /// Tells CheckHasQuest that only the relationship part needs rechecking; it is consumed there.
    /// </summary>
    public bool m_levelUpdate = false;
    /// <summary>
    /// Cached result of CheckHasQuest.
    /// </summary>
    private bool m_hasRedPoint = false;
	/// <summary>
	/// Set by HandleNetErr and cleared by InitCard; while set, CheckNeedReq asks for data again.
	/// </summary>
	private bool m_hasNetErr = false;
    public Dictionary<int,CCardRelationshipItem> m_CardRelationshipList = new Dictionary<int, CCardRelationshipItem>();
    /// <summary>
    /// Instance is set before the loads below so later code can reach the system. InitSkillIDMap
    /// must come before any CCard is constructed.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CCardSys>();
        base.Init();
        InitSkillIDMap();
        InitCardRealationShipStaticData();
        InitWakeUpSys();
        m_isControlUpdate = true;
    }
    /// <summary>
    /// Clears per-player state. Card lists, teams and call lists are emptied, m_hasInit is cleared
    /// so the next CheckNeedReq requests data, relationships are rebuilt from the table and wake-up
    /// records are dropped. m_RTHavedClicked becomes true and m_newCardFightValue -1, so no RT
    /// prompt shows until a new card arrives.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        _enableCardList.Clear();
        _dsbCardList.Clear();
        m_cardTeamList.Clear();
        m_hasInit = false;
        m_currentFightCardLs.Clear();
        m_canCallCardLs.Clear();
		m_hasNetErr = false;
        InitCardRealationShipStaticData();
        m_sortCardRelationshipIdList.Clear();
        ResetWakeUpSys();
        m_hasRedPoint = false;
        m_levelUpdate = false;
        m_RTHavedClicked = true;
        m_newCardFightValue = -1;
    }
    /// <summary>
    /// Scans every star row and records, for each (card, skill) pair, the level of the first row
    /// met in table order; later rows with the same pair are ignored. The row key supplies both the
    /// card ID and the level.
    /// </summary>
    private void InitSkillIDMap()
    {
        m_cardSkillIDDic.Clear();
        int skillID = 0;
        foreach (var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCardStarUpList>())
        {
            CardStar card = (CardStar)item.Value;
            for (int i = 0; i < card.skill.Count; i++)
            {
                skillID = card.skill[i];
                var tmpID = new CCardSkillID(card.ID.id, skillID);
                if (!m_cardSkillIDDic.ContainsKey(tmpID))
                {
                    m_cardSkillIDDic.Add(tmpID, card.ID.level);
                }
            }
        }
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void Release()
    {
        base.Release();
    }

    /// <summary>
    /// Handles a summon response; a missing body, response or card gives null. The card is built as
    /// owned from the server levels and wake fields, and its placeholder is removed from the
    /// unowned list (Remove with null, when there is none, changes nothing). The card is then added
    /// through AddEnableCard and a report event is posted.
    /// </summary>
    public CCardSys.CCard SummonCard(SCPackageBody body)
    {
        if (body == null || body.cardSummonRsp == null || body.cardSummonRsp.card == null)
        {
            return null;
        }
        CardInfo_one info = body.cardSummonRsp.card;
        var card = new CCardSys.CCard(info.id, info.adv_level, info.star_level, info.equips,true,info.jiang_type,info.jiang_adv);
        _dsbCardList.Remove(GetDsbCardByID(info.id));
        AddEnableCard(card);
        card.CalculateCombatValue();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Employ);
        return card;
    }
    /// <summary>
    /// Promotes an unowned placeholder locally. The new owned card starts at the placeholder's
    /// initial advance and star levels, with no equipment or wake-up. Unknown IDs are ignored.
    /// </summary>
    public void AddCard(int id)
    {
        CCard card = GetDsbCardByID(id);
        if (card != null)
        {
            _dsbCardList.Remove(card);
            CCard newCard = new CCard(card.m_id, card.m_initAdvLv, card.m_initStarLv, null,true);
            AddEnableCard(newCard) ;
            newCard.CalculateCombatValue();
        }
    }

    /// <summary>
    /// Country 0 returns the live owned list itself, so sorting reorders it for every holder; other
    /// countries return the cached filtered list. Sorting is by combat value descending, then star
    /// level descending, then ID ascending. Cards (combat 600), (500, star 5, id 9) and (500, star
    /// 3, id 7) come out in that order.
    /// </summary>
    public List<CCardSys.CCard> GetEnableCardList(int country = 0, bool needSort = false)
    {
        List<CCardSys.CCard> enbList = null;
        if (country == 0)
        {
            enbList = _enableCardList;
        }
        else
        {
            bool firstInit = false;
            if (!m_selectCountryEnableCardDic.ContainsKey(country))
            {
                m_selectCountryEnableCardDic.Add(country, new List<CCard>());
                firstInit = true;
            }
            // m_cardNumRefresh is a single flag; every cached country is dropped when the owned
            // list changes, so each one is rebuilt on its next lookup.
            if (firstInit || m_cardNumRefresh)
            {
                m_selectCountryEnableCardDic[country].Clear();
                for (int i = 0; i < _enableCardList.Count; i++)
                {
                    CCard card = _enableCardList[i];
                    if (card.m_country == country && !m_selectCountryEnableCardDic[country].Contains(card))
                    {
                        m_selectCountryEnableCardDic[country].Add(card);
                    }
                }
                m_cardNumRefresh = false;
            }
            enbList = m_selectCountryEnableCardDic[country];
        }
        if (needSort)
        {
            enbList.Sort((x, y) =>
            {
                return x.m_combatValue == y.m_combatValue ? (x.m_starLevel == y.m_starLevel ? x.m_id - y.m_id : -(x.m_starLevel - y.m_starLevel)) : -(x.m_combatValue - y.m_combatValue);
            });
        }
        return enbList;
    }

    /// <summary>
    /// Returns the owned list field itself, so changes through it affect the system.
    /// </summary>
    public List<CCardSys.CCard> getOwnCardList()
    {
        return _enableCardList;
    }

    /// <summary>
    /// Takes the top cards in GetEnableCardList order, up to the number of unlocked slots. That
    /// number is 3, 2 or 1 depending on the highest Fujiang function whose level the player meets,
    /// else 0, so a player past the Fujiang2 level but not Fujiang3 gets the best two. The owned
    /// list is sorted in place as a side effect.
    /// </summary>
    public List<CCardSys.CCard> GetCombatUseCardLs()
    {
        List<CCardSys.CCard> combatLs = new List<CCard>();
        List<CCard> wholeLs =  GetEnableCardList(0, true);
        int maxUseCardSum = 0;
        if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3))
        {
            maxUseCardSum = 3;
        }
        else if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2))
        {
            maxUseCardSum = 2;
        }
        else if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System))
        {
            maxUseCardSum = 1;
        }
        for (int i = 0;i< wholeLs.Count && i< maxUseCardSum; i++)
        {
            combatLs.Add(wholeLs[i]);
        }
        return combatLs;
    }

    /// <summary>
    /// Country 0 sorts and returns the live unowned list, while other countries build a new
    /// filtered list. Cards whose summon cost is affordable come first, then by ascending ID.
    /// </summary>
    public List<CCardSys.CCard> GetDsbCardList(int country = 0)
    {
        var dsbList = new List<CCard>();
        if (country == 0)
        {
            dsbList = _dsbCardList;
        }
        else
        {
            for (int i = 0; i < _dsbCardList.Count; i++)
            {
                CCard card = _dsbCardList[i];
                if (card.m_country == country)
                {
                    dsbList.Add(card);
                }
            }
        }
        dsbList.Sort(
            (x, y) =>
            {
                return (x.CheckCanCall()) && (!y.CheckCanCall()) ? (-1) : (!x.CheckCanCall() && y.CheckCanCall() ? 1 : x.m_id - y.m_id);
            }
        );
        return dsbList;
    }

    /// <summary>
    /// Writes a team as Lua table source with id, adv and starLevel for each member; a missing or
    /// empty team gives just the outer braces. Every member ID must be an owned card, because the
    /// lookup result is read without a null check.
    /// </summary>
    public string GetSelectCardsInfoForLua(int teamType)
    {
        string luaTable = "{\n";
        List<int> cardIDList = new List<int>();
        if (m_cardTeamList.ContainsKey(teamType))
        {
            cardIDList = m_cardTeamList[teamType];
        }
        for (int i = 0; i < cardIDList.Count; i++)
        {
            luaTable += "{\n";
            CCardSys.CCard card = GetEnableCardByID(cardIDList[i]);
            luaTable += " id = " + card.m_id + ",\n";
            luaTable += " adv = " + card.m_advLevel + ",\n";
            luaTable += " starLevel  = " + card.m_starLevel + ",\n";
            luaTable += "},\n";
        }
        luaTable += "}";
        return luaTable;
    }

    /// <summary>
    /// Same Lua text, built from raw server card records instead of owned cards; a null card list
    /// gives just the outer braces.
    /// </summary>
    public string GetSelectCardsInfoByDetailInfoForLua(tortador.DetailInfo info)
    {
        List<CardInfo_one> cardList = info.cards;
        string luaTable = "{\n";
        if (cardList != null)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                luaTable += "{\n";
                luaTable += " id = " + cardList[i].id + ",\n";
                luaTable += " adv = " + cardList[i].adv_level + ",\n";
                luaTable += " starLevel  = " + cardList[i].star_level + ",\n";
                luaTable += "},\n";
            }
        }
        luaTable += "}";
        return luaTable;
    }

    /// <summary>
    /// Rebuilds the collection from a server snapshot. Server records are indexed by ID, and a
    /// repeated ID makes Dictionary.Add throw. Every card state row then becomes either an owned
    /// card from its record or an unowned placeholder at table levels, so server cards whose ID has
    /// no state row are dropped. Teams are copied, and any missing key from 0 to ECCT_Num - 1 gets
    /// an empty list so later lookups find it.
    /// </summary>
    public void InitCard(tortador.SCCardData_one_Rsp body)
    {
        m_hasInit = true;
		m_hasNetErr = false;
        List<CardInfo_one> cards = body.cards;
        var cardStateTable = ResourceSys.Instance.GetTable<ResCardStateList>();
        Dictionary<int, CardInfo_one> infoDic = new Dictionary<int, CardInfo_one>();
        for (int i = 0; i < cards.Count; i++)
        {
            infoDic.Add(cards[i].id, cards[i]);
        }
        _enableCardList.Clear();
        _dsbCardList.Clear();
        m_cardNumRefresh = false;
        m_selectCountryEnableCardDic.Clear();
        foreach (var item in cardStateTable)
        {
            CardState card = (CardState)(item.Value);
            if (infoDic.ContainsKey(card.ID))
            {
                CardInfo_one info = infoDic[card.ID];
                CCard newCard = new CCard(info.id, info.adv_level, info.star_level, info.equips, true, info.jiang_type, info.jiang_adv);
                AddEnableCard(newCard);
                newCard.CalculateCombatValue();
            }
            else if (!CheckContainCard(_dsbCardList, card.ID))
            {
                // isSummond false makes the constructor use the table's initial levels and sum the
                // summon cost.
                CCard newCard = new CCard(card.ID,0,1,null,false,0);
                if (newCard != null)
                {
                    _dsbCardList.Add(newCard);
                }
            }
        }
        m_cardTeamList.Clear();
        for (int i = 0; body.teams != null && i < body.teams.Count; i++)
        {
            CardTeam_one team = body.teams[i];
            m_cardTeamList.Add(team.team_id, team.members);
        }

        for (int i = 0; i < (int)CardTeamType.ECCT_Num; i++)
        {
            if (!m_cardTeamList.ContainsKey(i))
            {
                m_cardTeamList.Add(i, new List<int>());
            }
        }
        // Registers a handler that triggers the ObtainCard guide step when the main city 3D window
        // opens and the guide asks for it.
        EventSys.Instance.AddHander(EEventType.OpenedMainCity3DWindow, (eventId, p1, p2) => 
        {
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainCard))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainCard);
            }
        });
    }

    // 根据ID查找卡片
    public CCard GetEnableCardByID(int id)
    {
        CCard tacker = null;
        for (int i = 0; i < _enableCardList.Count; i++)
        {
            if (_enableCardList[i].m_id == id)
            {
                tacker = _enableCardList[i];
                break;
            }
        }
        return tacker;
    }
    /// <summary>
    /// Among owned cards whose star-up is affordable, returns the one with the highest CombatValue.
    /// Ties keep the earlier card, because only a strictly higher value replaces it. Returns null
    /// when no card qualifies.
    /// </summary>
    public CCard GetHightFightAndCanCall()
    {
        CCard tacker = null;
        int combatValue = 0;
        for (int i = 0; i < _enableCardList.Count; i++)
        {
            if (_enableCardList[i].CheckCanCall())
            {
                if (tacker == null)
                {
                    tacker = _enableCardList[i];
                    combatValue = CombatValue.GetCardCombatByCard(tacker);
                }
                else
                {
                    int tmpCombat = CombatValue.GetCardCombatByCard(_enableCardList[i]);
                    if (tmpCombat > combatValue)
                    {
                        tacker = _enableCardList[i];
                        combatValue = tmpCombat;
                    }
                }
            }
        }
        return tacker;
    }
    public CCard GetDsbCardByID(int id)
    {
        CCard tacker = null;
        for (int i = 0; i < _dsbCardList.Count; i++)
        {
            if (_dsbCardList[i].m_id == id)
            {
                tacker = _dsbCardList[i];
                break;
            }
        }
        return tacker;
    }
    /// <summary>
    /// Upgrades build a fresh CCard and hand it to AddEnableCard, which swaps out the old entry
    /// with the same ID. Star-up takes the ID and star from the response and keeps the advance
    /// level, equipment and wake-up.
    /// </summary>
    public CCard StarUpCard(CCard card, SCCardStarUpRsp data)
    {
        CCard newCard = new CCard(data.id, card.m_advLevel, data.star_level, card.GetEquipInfoLs(card.m_equiped),true, card.m_wakeUpSort, card.m_wakeUpInputTime);
        AddEnableCard(newCard);
        newCard.CalculateCombatValue();
        UpdateTeam(newCard);
        return newCard;
    }
    public CCard AdvUp(CCard card)
    {
        // Advancing passes no equipment, so the new tier's slots start empty, while the
        // constructor counts the finished tier's full item set into m_equipedValue.
        CCard newCard = new CCard(card.m_id, card.m_advLevel + 1, card.m_starLevel, null, true, card.m_wakeUpSort, card.m_wakeUpInputTime);
        AddEnableCard(newCard);
        newCard.CalculateCombatValue();
        UpdateTeam(newCard);
        return newCard;
    }
    public CCard Equip(CCard card, ResItem item, int equipIndex)
    {
        // The slot is written into the old card's map first, so GetEquipInfoLs carries it into the
        // rebuilt card. Dictionary.Add throws if the slot is already filled.
        card.m_equiped.Add(equipIndex, item.ID);
        CCard newCard = new CCard(card.m_id, card.m_advLevel, card.m_starLevel, card.GetEquipInfoLs(card.m_equiped), true, card.m_wakeUpSort, card.m_wakeUpInputTime);
        AddEnableCard(newCard);
        newCard.CalculateCombatValue();
        UpdateTeam(newCard);
        return newCard;
    }
    public CCard Wake(CCard card, int sort ,int inputTime)
    {
        // Rebuilds with the given wake sort and input time; AddEnableCard then records them in
        // m_cardWakeUpDic when either is non-zero.
        CCard newCard = new CCard(card.m_id, card.m_advLevel, card.m_starLevel, card.GetEquipInfoLs(card.m_equiped), true, sort, inputTime);
        AddEnableCard(newCard);
        newCard.CalculateCombatValue();
        UpdateTeam(newCard);
        return newCard;
    }
    private void UpdateTeam(CCard card)
    {

    }
    /// <summary>
    /// Red point for the card system. When m_levelUpdate is set, the flag is consumed and only the
    /// relationship check runs, and only if no red point is cached. Otherwise a full scan runs in
    /// order: RT, per-card advance/star-up/wake-up, per-card quests, affordable summons, and
    /// finally relationships gated by the PelteVo unlock level. The first hit returns true.
    /// </summary>
    public bool CheckHasQuest()
    {
        // 该内容不需要实时改变，改变时会有加入新内容和减去旧内容的时候，进入游戏时有计算即可
        if (m_levelUpdate)
        {
            m_levelUpdate = false;
            if (!m_hasRedPoint)
            {
                m_hasRedPoint = ((CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.PelteVo)) && HasRelationsNeedTips());
            }
            return m_hasRedPoint;
        }
        m_hasRedPoint = false;

        if (HasCardForRT())
        {
            m_hasRedPoint = true;
            return m_hasRedPoint;
        }

        for (int i = 0; i < _enableCardList.Count; i++)
        {
            CCard card = _enableCardList[i];
            if (card != null)
            {
                if (CheckCardCanAdvUp(card.m_id) || card.CheckCanCall() || CheckCardCanInputOrWake(card.m_id))
                {
                    m_hasRedPoint = true;
                    return m_hasRedPoint;
                }
            }
        }

        // Cards on the phalanx or among the top combat cards also get the equipment check; other
        // owned cards are tested without it.
        List<int> useLs = PhalanxSys.Instance.GetUsedCardLs();
        List<CCard> tmpLs = GetCombatUseCardLs();
        for(int i=0;i< tmpLs.Count; i++)
        {
            if (!useLs.Contains(tmpLs[i].m_id))
            {
                useLs.Add(tmpLs[i].m_id);
            }
        }
        for (int i = 0; i < _enableCardList.Count; i++)
        {
            if (useLs.Contains(_enableCardList[i].m_id))
            {
                if(_enableCardList[i].CheckHasQuest(true))
                {
                    m_hasRedPoint = true;
                    return m_hasRedPoint;
                }
            }
            else if (_enableCardList[i].CheckHasQuest(false))
            {
                m_hasRedPoint = true;
                return m_hasRedPoint;
            }
        }

        for (int i = 0; i < _dsbCardList.Count; i++)
        {
            if (_dsbCardList[i].CheckCanCall())
            {
                m_hasRedPoint = true;
                return m_hasRedPoint;
            }
        }
    
        m_hasRedPoint = (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.PelteVo) && HasRelationsNeedTips());
        return m_hasRedPoint;
    }

    /// <summary>
    /// Appends the PVP enemy's cards to all three enemy lists; entries from an earlier call stay
    /// unless ClearEnemyCard runs first.
    /// </summary>
    public void InitEnemyCard()
    {
        var enemyInfo = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
        for (int i = 0; i < enemyInfo.data.cards.Count; i++)
        {
            CardInfo_one info = enemyInfo.data.cards[i];
            m_enemyCardList.Add(new CCard(info));
            m_enemyCardIdList.Add(info.id);
            m_enemyCanCallCardIdList.Add(info.id);
        }
    }

    public void ClearEnemyCard()
    {
        m_enemyCardList.Clear();
        m_enemyCardIdList.Clear();
        m_enemyCanCallCardIdList.Clear();
    }

    public CCard GetEnemyCard(int id)
    {
        for (int i = 0; i < m_enemyCardList.Count; i++)
        {
            if (m_enemyCardList[i].m_id == id)
            {
                return m_enemyCardList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// The lineup list is stored as given and copied into the call list, so removing called cards
    /// leaves the lineup intact.
    /// </summary>
    public void UpdateCurrentFightCard(List<int> ls)
    {
        m_currentFightCardLs = ls;
        m_canCallCardLs.Clear();
        for(int i=0;i<ls.Count;i++)
        {
            m_canCallCardLs.Add(ls[i]);
        }
    }
    /// <summary>
    /// Uses the world boss team, falling back to the Fuben team when it is empty; the lineup refers
    /// to the team list itself. If the key is missing, only the call list is cleared.
    /// </summary>
    public void UpdateWorldBossCurrentFightCard()
    {
        m_canCallCardLs.Clear();
        if (m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_WorldBoss))
        {
            m_currentFightCardLs = m_cardTeamList[(int)CardTeamType.ECTT_WorldBoss];
            if (m_currentFightCardLs.Count == 0 && m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_Fuben))
            {
                m_currentFightCardLs = m_cardTeamList[(int)CardTeamType.ECTT_Fuben];
            }
            for (int i = 0; i < m_currentFightCardLs.Count; i++)
            {
                m_canCallCardLs.Add(m_currentFightCardLs[i]);
            }
        }
    }
    /// <summary>
    /// Same as the world boss version, for the guild war attack team.
    /// </summary>
    public void UpdateGuildWarAttackCityCurrentFightCard()
    {
        m_canCallCardLs.Clear();
        if (m_cardTeamList.ContainsKey((int)CardTeamType.ECCT_GuildWar_AttackCity))
        {
            m_currentFightCardLs = m_cardTeamList[(int)CardTeamType.ECCT_GuildWar_AttackCity];
            if (m_currentFightCardLs.Count == 0 && m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_Fuben))
            {
                m_currentFightCardLs = m_cardTeamList[(int)CardTeamType.ECTT_Fuben];
            }
            for (int i = 0; i < m_currentFightCardLs.Count; i++)
            {
                m_canCallCardLs.Add(m_currentFightCardLs[i]);
            }
        }
    }
    public List<int> GetCurrentFightCardLs(PVPTeam team_id = PVPTeam.self)
    {
        if (team_id == PVPTeam.self)
        {
            return m_currentFightCardLs;
        }
        return m_enemyCardIdList;
    }
    /// <summary>
    /// For self, resolves the lineup IDs to owned cards and skips IDs that are not owned; any other
    /// side gets the enemy card list.
    /// </summary>
    public List<CCard> GetCurrentFightCardInstance(PVPTeam team_id = PVPTeam.self)
    {
        if (team_id == PVPTeam.self)
        {
            List<CCard> cardList = new List<CCard>();
            foreach(int id in m_currentFightCardLs)
            {
                CCard card = GetEnableCardByID(id);
                if(card!=null)
                {
                    cardList.Add(card);
                }
            }
            return cardList;
        }
        return m_enemyCardList;
    }
    /// <summary>
    /// Marks a card as called by removing it from that side's call list; removing an absent ID does
    /// nothing.
    /// </summary>
    public void HandleCallCardCreature(PVPTeam team_id,int id)
    {
        if (team_id == PVPTeam.self)
        {
            m_canCallCardLs.Remove(id);
            return;
        }
        m_enemyCanCallCardIdList.Remove(id);
    }
    public List<int> GetCanCallCardLs(PVPTeam team_id = PVPTeam.self)
    {
        if (team_id == PVPTeam.self)
        {
            return m_canCallCardLs;
        }
        return m_enemyCanCallCardIdList;
    }

    //是否需要请求武将数据
    public bool CheckNeedReq()
    {
		// True until InitCard has run once, and again after HandleNetErr until the next InitCard.
		if (!m_hasInit)
			return true;
		return m_hasNetErr;
    }

	public void HandleNetErr()
	{
		m_hasNetErr = true;
	}

    //是否拥有可以进阶的卡牌
    public bool CheckHasCardCanAdvUp()
    {
        // True when some owned card has every slot of its tier filled and an advance level below
        // 10.
        for (int i = 0; _enableCardList != null && i < _enableCardList.Count; i++)
        {
            CCard card = _enableCardList[i];
            if (card.m_equiped.Count == card.m_equipment.Count && card.m_advLevel < 10)
            {
                return true;
            }
        }
        return false;
    }

    //是否装备是否有武将已装备该装备
    public bool CheckEquipHasEquipedByID(int equipID)
    {
        // Searches the slot values of every owned card.
        for (int i = 0; _enableCardList != null && i < _enableCardList.Count; i++)
        {
            if (_enableCardList[i].m_equiped.ContainsValue(equipID))
            {
                return true;
            }
        }
        return false;
    }

    //是否有该武将
    public bool CheckCardHasOwnedByID(int cardID)
    {
        return GetEnableCardByID(cardID)!=null;
    }

    //是否有武将可以升级
    public bool CheckItemEnoughToStarUp(int itemID)
    {
        // Only cards whose star-up item is itemID and whose item count is enough qualify.
        for (int i = 0; i < _enableCardList.Count; i++)
        {
            CCard card = _enableCardList[i];
            if (card.m_starUpItem!=null && card.m_starUpItem.ID == itemID && card.CheckCanCall())
            {
                return true;
            }
        }
        return false;
    }

    //武将是否可以进阶
    public bool CheckCardCanAdvUp(int cardID)
    {
        CCard card = GetEnableCardByID(cardID);
        if (card == null)
        {
            return false;
        }
        // Ready when all slots of the current tier are filled and the advance level is below the
        // limit read from ConstantsData.
        if (card.m_equiped.Count == card.m_equipment.Count && card.m_advLevel < (int)ConstantsData.GetValue(50028))
        {
            return true;
        }
        return false;
    }

    //装备是否可以装备
    public bool CheckItemCanEquip(int equipID)
    {
        // True when some owned card has an empty slot (key j+1) that needs this item, the pack
        // holds at least one, and the item's equip level does not exceed the player's.
        // GetEnableCardList(0, true) sorts the owned list in place.
        ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID);
        List<CCard> list = Instance.GetEnableCardList(0, true);
        CCard card = null;
        for (int i = 0; i < list.Count; i++)
        {
            card = list[i];
            for (int j = 0; j < card.m_equipment.Count; j++)
            {
                if (card.m_equipment[j] == equipID && !card.m_equiped.ContainsKey(j + 1) && PackSys.CreateInstance().GetItemByID(equipID).num > 0 && item.equiplevel <= CAccMgr.Instance.Level)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //添加可用卡牌
    private void AddEnableCard(CCard card)
    {
        // Removes the first card with the same ID before appending the new one, so each ID appears
        // once. The per-country cache is marked stale and cleared, wake state is recorded only
        // when non-zero, and the RT check runs last.
        CCardSys.CCard repeatCard = _enableCardList.Find((CCardSys.CCard item) => { return item.m_id == card.m_id; });
        if (repeatCard != null)
        {
            _enableCardList.Remove(repeatCard);
        }
        _enableCardList.Add(card);
        m_cardNumRefresh = true;
        m_selectCountryEnableCardDic.Clear();

        if(card.m_wakeUpSort != 0 || card.m_wakeUpInputTime != 0)
        {
            AddOrUpdateCardWakeUpItem(card.m_id, card.m_wakeUpSort, card.m_wakeUpInputTime);
        }
        CheckBetterWithRTCardWhenGetCard(card);
    }
    /// <summary>
    /// ID test on any card list; a null list gives false.
    /// </summary>
    public static bool CheckContainCard(List<CCard> cards, int id)
    {
        if (cards == null)
        {
            return false;
        }

        for (int i = 0; i < cards.Count; i++)
        {
            if (cards[i].m_id == id)
            {
                return true;
            }
        }
        return false;
    }
    public bool CheckHasCard(int cardID, int advLv)
    {
        // Card ID 0 means any owned card.
        if (cardID == 0)
        {
            for (int i = 0; i < _enableCardList.Count; i++)
            {
                if (_enableCardList[i].m_advLevel >= advLv)
                {
                    return true;
                }
            }
        }
        else
        {
            var tmpCard = GetEnableCardByID(cardID);
            if (tmpCard!=null && tmpCard.m_advLevel >= advLv)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckHasCanCallCard()
    {
        // True when any unowned placeholder's summon item count is enough.
        for (int i = 0; i < _dsbCardList.Count;i++ )
        {
            if (_dsbCardList[i].CheckCanCall())
            {
                return true;
            }
        }
        return false;
    }

    //-------------------------------------------------------------------------------------------
    public void saveCardRelationshipNetData(SCFetterInfoRsp msg)
    {
        // Applies server relationship data to known IDs only. Each one gets its star, is marked
        // active, and gets a score of total * star / 5 with integer division, so total 1000 at
        // star 3 gives 600.
        for(int i=0;i<msg.fetters.Count;i++)
        {
            FetterInfo item = msg.fetters[i];
            if(m_CardRelationshipList.ContainsKey(item.id))
            {
                m_CardRelationshipList[item.id].m_starLevel = item.star;
                m_CardRelationshipList[item.id].m_curStarLevelIsActived = 1;
                m_CardRelationshipList[item.id].m_curScore = m_CardRelationshipList[item.id].m_totalScore * item.star / 5;
            }
        }
    }

    /// <summary>
    /// Rebuilds every relationship record from the relation table at star 1, inactive, skipping
    /// zero card IDs and keeping the ratios in star order. The table is then removed from
    /// ResourceSys. A repeated ID makes Dictionary.Add throw.
    /// </summary>
    public void InitCardRealationShipStaticData()
    {
        int roleLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        var cardRelationshipListTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCardRelationList>();
        m_CardRelationshipList.Clear();
        foreach (var item in cardRelationshipListTable)
        {
            CCardRelationshipItem rItem = new CCardRelationshipItem();
            ResCardRelationItem res = (ResCardRelationItem)(item.Value);
            rItem.m_ID = res.ID;
            rItem.m_name = res.name;
            rItem.m_openLevel = res.playerlevel;
            rItem.m_propertyId = res.property;
            rItem.m_totalScore = res.score;

            for (int j = 0; j < res.card.Count;j++ )
            {
                int key = res.card[j];
                if (key != 0)
                {
                    rItem.m_cardIdList.Add(key);
                }
            }

            for (int j = 0; j < res.level.Count; j++)
            {
                rItem.m_levelRatioList.Add(res.level[j]);
            }

            m_CardRelationshipList.Add(rItem.m_ID,rItem);
        }
        ResourceSys.Instance.RemoveTable<ResCardRelationList>();
    }

    public Dictionary<int, CCardRelationshipItem> getCardRelationshipList()
    {
        return m_CardRelationshipList;
    }

    public int getActivedCardRelationNum()
    {
        int activedNum = 0;
        foreach (CCardRelationshipItem item in m_CardRelationshipList.Values)
        {
            if (item.m_curStarLevelIsActived == 1)
            {
                activedNum = activedNum + 1;
            }
        }
        return activedNum;
    }

    /// <summary>
    /// True when a relationship whose open level is strictly below the player's level can either be
    /// activated at star 1 (inactive) or raised one star (active).
    /// </summary>
    public bool HasRelationsNeedTips()
    {
        foreach(KeyValuePair<int, CCardRelationshipItem> item in m_CardRelationshipList)
        {
            if(item.Value.m_openLevel < CAccMgr.Instance.Level)
            {
                if(item.Value.m_curStarLevelIsActived == 0)
                {
                    if(checkRelationIsActived(item.Value.m_ID,1))
                    {
                        return true;
                    }
                }
                else
                {
                    if(checkRelationIsActived(item.Value.m_ID,item.Value.m_starLevel + 1))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Combat value of the most recently added card, or -1 when none is pending; HasCardForRT
    /// compares it with the CountryBorder team.
    /// </summary>
    private int m_newCardFightValue = -1;
    /// <summary>
    /// True once the RT prompt has been clicked; adding a card can set it back to false.
    /// </summary>
    private bool m_RTHavedClicked = true;
    public void RTCardClick()
    {
        m_RTHavedClicked = true;
    }
    /// <summary>
    /// When there is no CountryBorder team entry, as after Reset clears the teams, the prompt is
    /// armed with no further check. Otherwise HasCardForRT(true) decides and leaves
    /// m_newCardFightValue in place.
    /// </summary>
    private void CheckBetterWithRTCardWhenGetCard(CCard card)
    {
        if(card == null)
        {
            return;
        }
        int team_id = (int)CCardSys.CardTeamType.ECCT_CountryBorder;
        m_newCardFightValue = CombatValue.GetCardCombatByCard(card);
        if (!m_cardTeamList.ContainsKey(team_id)||HasCardForRT(true))
        {
            m_RTHavedClicked = false;
        }
    }
    /// <summary>
    /// The player level must reach the CountryCardRedPointLevel constant, and a non-system call
    /// returns false once the prompt was clicked. The result is true when the CountryBorder team
    /// has fewer cards than open Fujiang slots and more cards are owned than the team holds. It is
    /// also true when the pending new card's combat beats any member. For 2 open slots, 1 member
    /// and 3 owned cards it is true. A non-system call consumes the pending value.
    /// </summary>
    public bool HasCardForRT(bool isSysCheck = false)   //红尘感应头顶的感叹号
    {
        if(CAccMgr.Instance == null || CAccMgr.Instance.Level < (int)ConstantsData.GetValue(EnumConstants.CountryCardRedPointLevel))
        {
            return false;
        }

        if(m_RTHavedClicked&&!isSysCheck)
        {
            return false;
        }
        
        int countrySum = 0;
        if (OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Fujiang1System))
        {
            countrySum++;
        }
        if (OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Fujiang2))
        {
            countrySum++;
        }
        if (OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Fujiang3))
        {
            countrySum++;
        }
        bool hasCreCard = false;
        int team_id = (int)CardTeamType.ECCT_CountryBorder;
        if (m_cardTeamList.ContainsKey(team_id))
        {
            int nowTeamNum = m_cardTeamList[team_id].Count;
            if (countrySum > nowTeamNum && _enableCardList.Count > nowTeamNum)
            {
                hasCreCard = true;
            }
        }
        if(m_newCardFightValue>0)
        {
            for(int i=0;i<m_cardTeamList[team_id].Count;i++)
            {
                int cardID = m_cardTeamList[team_id][i];
                int cardFightingValue = CombatValue.GetCardCombatByID(cardID);
                if(m_newCardFightValue > cardFightingValue)
                {
                    hasCreCard = true;
                    break;
                }
            }
        }
        if (!isSysCheck)
        {
            m_newCardFightValue = -1;
        }
        return hasCreCard;
    }

    /// <summary>
    /// True only when every member card is owned at starLevel or above; an empty member list gives
    /// true. relationId must be a key, because the indexer throws otherwise.
    /// </summary>
    public bool checkRelationIsActived(int relationId,int starLevel)
    {
        List<int> cardIdList = m_CardRelationshipList[relationId].m_cardIdList;
        bool bIsAllActived = true;
        for(int i=0;i<cardIdList.Count;i++)
        {
            CCard card = Instance.GetEnableCardByID(cardIdList[i]);
            if(card != null)
            {
                if(card.m_starLevel >= starLevel)
                {
                    bIsAllActived = bIsAllActived && true;
                }
                else
                {
                    bIsAllActived = bIsAllActived && false;
                    break;
                }
            }
            else
            {
                bIsAllActived = bIsAllActived && false;
                break;
            }
        }
        return bIsAllActived;
    }

    /// <summary>
    /// Lowest star among the members, checking owned cards and then unowned placeholders; if no
    /// member is found, the 10000 sentinel becomes 1.
    /// </summary>
    public int findMinStarLevelOfRelation(int relationId)
    {
        List<int> cardIdList = m_CardRelationshipList[relationId].m_cardIdList;
        int minStar = 10000;
        for (int i = 0; i < cardIdList.Count;i++)
        {
            CCard card = Instance.GetEnableCardByID(cardIdList[i]);
            if(card != null)
            {
                if(card.m_starLevel < minStar)
                {
                    minStar = card.m_starLevel;
                }
            }
            else
            {
                card = Instance.GetDsbCardByID(cardIdList[i]);
                if(card != null)
                {
                    if (card.m_starLevel < minStar)
                    {
                        minStar = card.m_starLevel;
                    }
                }
            }
        }
        if(minStar == 10000)
        {
            minStar = 1;
        }

        return minStar;
    }

    /// <summary>
    /// Ratio in thousandths for a 1-based star, or -1 for an unknown relation or a star past the
    /// list. With ratios [30, 50, 80], star 2 gives 50 and star 4 gives -1.
    /// </summary>
    public int getRelationLevelAddRatio(int relationId, int starLevel)
    {
        if (m_CardRelationshipList.ContainsKey(relationId) && m_CardRelationshipList[relationId].m_levelRatioList.Count > (starLevel - 1))
        {
            return m_CardRelationshipList[relationId].m_levelRatioList[(starLevel - 1)];
        }
        return -1;
    }

    public CCardRelationshipItem getRelationInfo(int relationId)
    {
        if (m_CardRelationshipList.ContainsKey(relationId))
        {
            return m_CardRelationshipList[relationId];
        }
        return null;
    }

    /// <summary>
    /// Same update as the server data path: active, new star and recomputed score.
    /// </summary>
    public void updateRelationLevel(int relationId, int newStarLevel)
    {
        m_CardRelationshipList[relationId].m_curStarLevelIsActived = 1;
        m_CardRelationshipList[relationId].m_starLevel = newStarLevel;
        m_CardRelationshipList[relationId].m_curScore = m_CardRelationshipList[relationId].m_totalScore * newStarLevel / 5;
    }

    public CardRelationProperty getRelationProperty(int relationId)
    {
        return (CardRelationProperty)(m_CardRelationshipList[relationId].m_propertyId);
    }

    private List<int> m_sortCardRelationshipIdList = new List<int>();
    /// <summary>
    /// Orders relationships for display. Open, active ones go to the max group (star 15 or more),
    /// the next-star-ready group, or the remaining active group. Open, inactive ones at star 1 are
    /// split by whether star 1 can be activated now, and inactive ones at any other star are left
    /// out. Closed ones go last. Each group is sorted by resortListByType and the groups are joined
    /// in declaration order.
    /// </summary>
    public void sortCardRelationIdList()
    {
        m_sortCardRelationshipIdList.Clear();
        List<int> activedList = new List<int>();//满足条件
        List<int> canActivedInNextLevelList = new List<int>();//次级激活条件满足，2级，3级
        List<int> irranActivedList = new List<int>();//当前级银色
        List<int> tipActivedList = new List<int>();//可激活，红点提示
        List<int> maxActivedList = new List<int>();//最高级激活
        List<int> noActivedList = new List<int>();//没有激活
        int currentRoleLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        foreach (CCardRelationshipItem item in m_CardRelationshipList.Values)
        {
            if (currentRoleLevel >= item.m_openLevel)
            {
                if (item.m_curStarLevelIsActived == 1)
                {
                    if (item.m_starLevel >= MAX_STAR_LEVEL)
                    {
                        maxActivedList.Add(item.m_ID);
                    }
                    else
                    {
                        if (checkRelationIsActived(item.m_ID, item.m_starLevel + 1))
                        {
                            canActivedInNextLevelList.Add(item.m_ID);
                        }
                        else
                        {
                            tipActivedList.Add(item.m_ID);
                        }
                    }
                }
                else
                {
                    if (item.m_starLevel == 1)
                    {
                        if (checkRelationIsActived(item.m_ID, item.m_starLevel))
                        {
                            activedList.Add(item.m_ID);
                        }
                        else
                        {
                            irranActivedList.Add(item.m_ID);
                        }
                    }
                }
            }
            else
            {
                noActivedList.Add(item.m_ID);
            }
        }

        resortListByType(activedList, 1);
        resortListByType(canActivedInNextLevelList, 1);
        resortListByType(irranActivedList, 2);
        resortListByType(tipActivedList, 4);
        resortListByType(maxActivedList, 3);
        resortListByType(noActivedList, 3);

        for (int i = 0; i < activedList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(activedList[i]);
        }

        for (int i = 0; i < canActivedInNextLevelList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(canActivedInNextLevelList[i]);
        }

        for (int i = 0; i < irranActivedList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(irranActivedList[i]);
        }
        for (int i = 0; i < tipActivedList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(tipActivedList[i]);
        }
        for (int i = 0; i < maxActivedList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(maxActivedList[i]);
        }

        for (int i = 0; i < noActivedList.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(noActivedList[i]);
        }
    }

    /// <summary>
    /// In-place bubble sort that swaps neighbours when rightOrder is true, so equal elements keep
    /// their order. Type 1 puts more member cards first, 2 a higher owned fraction first, 3 a lower
    /// open level first, and 4 a higher getCardFinishRatioByStarLevel fraction first. Any other
    /// type leaves the list as it is.
    /// </summary>
    private void resortListByType(List<int> list, int sortType)
    {
        int tempCardId = 0;
        
        for (int ii = 0; ii < list.Count - 1; ii++)
        {
            for (int jj = 0; jj < list.Count - 1 - ii; jj++)
            {
                bool rightOrder = false;
                switch (sortType)
                {
                    case 1:
                        rightOrder = (m_CardRelationshipList[list[jj]].m_cardIdList.Count < m_CardRelationshipList[list[jj + 1]].m_cardIdList.Count);
                        break;
                    case 2:
                        rightOrder = ((getCardFinishRatioByOwn(list[jj])) < (getCardFinishRatioByOwn(list[jj + 1])));
                        break;
                    case 3:
                        rightOrder = ((m_CardRelationshipList[list[jj]].m_openLevel) > (m_CardRelationshipList[list[jj + 1]].m_openLevel));
                        break;
                    case 4:
                        rightOrder = ((getCardFinishRatioByStarLevel(list[jj])) < (getCardFinishRatioByStarLevel(list[jj + 1])));
                        break;
                    default:
                        break;
                }
                if (rightOrder)
                {
                    tempCardId = list[jj + 1];
                    list[jj + 1] = list[jj];
                    list[jj] = tempCardId;
                }
            }
        }
    }

    /// <summary>
    /// Fraction of member cards that are owned; 2 of 4 gives 0.5. An empty member list divides 0 by
    /// 0 in float and gives NaN.
    /// </summary>
    public float getCardFinishRatioByOwn(int relationId) //用于光谱列表排序
    {
        int tempNum = 0;
        for (int j = 0; j < m_CardRelationshipList[relationId].m_cardIdList.Count; j++)
        {
            for(int i=0;i< _enableCardList.Count;i++)
            {
                if(m_CardRelationshipList[relationId].m_cardIdList[j]==_enableCardList[i].m_id)
                {
                    tempNum++;
                }
            }
        }
        return ((float)tempNum)/ m_CardRelationshipList[relationId].m_cardIdList.Count;
    }

    /// <summary>
    /// Fraction of members that are owned with an advance level equal to the relation's star level
    /// plus one.
    /// </summary>
    public float getCardFinishRatioByStarLevel(int relationId)
    {
        int tempNum = 0;
        for (int j = 0; j < m_CardRelationshipList[relationId].m_cardIdList.Count; j++)
        {
            var card = GetEnableCardByID(m_CardRelationshipList[relationId].m_cardIdList[j]);
            if (card != null)
            {
                if ((card.m_advLevel == m_CardRelationshipList[relationId].m_starLevel + 1))
                {
                    tempNum++;
                }
            }
        }
        return ((float)tempNum) / m_CardRelationshipList[relationId].m_cardIdList.Count;
    }

    /// <summary>
    /// Rebuilds and returns the shared list, so a caller that keeps it sees it rebuilt by the next
    /// call.
    /// </summary>
    public List<int> getSortCardRelationIdList()
    {
        sortCardRelationIdList();
        return m_sortCardRelationshipIdList;
    }

    /// <summary>
    /// Sum of the current scores of active relationships.
    /// </summary>
    public int getAllRelationAddPower()
    {
        int score = 0;
        foreach (CCardRelationshipItem item in m_CardRelationshipList.Values)
        {
            if(item.m_curStarLevelIsActived == 1)
            {
                score = score + item.m_curScore;
            }
        }
        return score;
    }

    /// <summary>
    /// Player base stat that matches a relationship property; unknown properties give 0.
    /// </summary>
    public int selectRoleAttrByPropertyType(ResPlayer resPlayer, CardRelationProperty propetyId)
    {
        int roleAttr = 0;
        switch (propetyId)
        {
            case CardRelationProperty.HP:
                roleAttr = resPlayer.maxHP;
                break;
            case CardRelationProperty.Attack:
                roleAttr = resPlayer.attack;
                break;
            case CardRelationProperty.PhysicDefend:
                roleAttr = resPlayer.defense;
                break;
            case CardRelationProperty.MagicDefend:
                roleAttr = resPlayer.magicDefense;
                break;
            case CardRelationProperty.Hit:
                roleAttr = resPlayer.hit;
                break;
            case CardRelationProperty.Dodge:
                roleAttr = resPlayer.dodge;
                break;
            case CardRelationProperty.Crit:
                roleAttr = resPlayer.crit;
                break;
            default:
                break;
        }

        return roleAttr;
    }

    /// <summary>
    /// Per-property sum, in thousandths, of each active relation's ratio at its current star. Two
    /// active Attack relations at 30 and 50 give Attack 80. All seven properties start at 0.
    /// </summary>
    public Dictionary<CardRelationProperty, int> getCurAllRelationAddRatioValue()
    {
        Dictionary<CardRelationProperty, int> addValueList = new Dictionary<CardRelationProperty,int>();
        addValueList.Add(CardRelationProperty.HP,0);
        addValueList.Add(CardRelationProperty.Attack, 0);
        addValueList.Add(CardRelationProperty.PhysicDefend, 0);
        addValueList.Add(CardRelationProperty.MagicDefend, 0);
        addValueList.Add(CardRelationProperty.Hit, 0);
        addValueList.Add(CardRelationProperty.Dodge, 0);
        addValueList.Add(CardRelationProperty.Crit, 0);
        foreach (CCardRelationshipItem item in m_CardRelationshipList.Values)
        {
            if(item.m_curStarLevelIsActived == 1)
            {
                addValueList[(CardRelationProperty)(item.m_propertyId)] += (item.m_levelRatioList)[item.m_starLevel - 1];//m_levelRatioList[x]对应星级starLevel - 1                
            }
        }
        return addValueList;
    }

    /// <summary>
    /// Turns ratios into flat values against the player's base stats for the current level. Attack
    /// 1200 with ratio 80 gives 1200 * 80 / 1000 = 96 (integer division). Without a player row
    /// every value stays 0.
    /// </summary>
    public Dictionary<CardRelationProperty, int> getCurAllRelationAddAttrValue(Dictionary<CardRelationProperty, int> curAllRelationAddRatioValue)
    {
        Dictionary<CardRelationProperty, int> relationAttrAdd = new Dictionary<CardRelationProperty, int>();
        relationAttrAdd.Add(CardRelationProperty.HP, 0);
        relationAttrAdd.Add(CardRelationProperty.Attack, 0);
        relationAttrAdd.Add(CardRelationProperty.PhysicDefend, 0);
        relationAttrAdd.Add(CardRelationProperty.MagicDefend, 0);
        relationAttrAdd.Add(CardRelationProperty.Hit, 0);
        relationAttrAdd.Add(CardRelationProperty.Dodge, 0);
        relationAttrAdd.Add(CardRelationProperty.Crit, 0);
        ResPlayer resPlayer = (ResPlayer)ResourceSys.Instance.GetEntry<ResPlayerList>(CAccMgr.Instance.Level);
        if (resPlayer == null)
        {
            return relationAttrAdd;
        }
        foreach(KeyValuePair<CardRelationProperty, int> item in curAllRelationAddRatioValue)
        {
            relationAttrAdd[item.Key] = (selectRoleAttrByPropertyType(resPlayer, item.Key) * item.Value / 1000);
        }
        return relationAttrAdd;
    }


    public Dictionary<CardRelationProperty, int> getCurAllRelationAddAttrValueForFight()
    {
        Dictionary<CardRelationProperty, int> curAllRelationAddRatioValue = getCurAllRelationAddRatioValue();
        return getCurAllRelationAddAttrValue(curAllRelationAddRatioValue);
    }

    /// <summary>
    /// Builds the bracketed list of member names with color tags, using a different tag for owned
    /// names than for missing ones; card IDs without a state row are skipped. Every entry ends in a
    /// comma, so dropping the last character removes the trailing one.
    /// </summary>
    public string getRelationCardNameString(int relationId)
    {
        string cardNameStr = "[88999e]（";
        List<int> cardIdList = m_CardRelationshipList[relationId].m_cardIdList;

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0 ; i < cardIdList.Count; i++)
        {
            CardState card = (CardState)(resourceSys.GetEntry<ResCardStateList>(cardIdList[i]));
            if(card != null)
            {
                if (Instance.GetEnableCardByID(cardIdList[i]) != null)
                {
                    cardNameStr = cardNameStr + "[0eef48]" + card.name + "[88999e]" + ",";
                }
                else
                {
                    cardNameStr = cardNameStr + "[88999e]" + card.name + ",";
                }
            }
        }

        if (cardNameStr.Contains(","))
        {
            cardNameStr = cardNameStr.Substring(0, cardNameStr.Length - 1);
        }
        cardNameStr += "[88999e]）";

        return cardNameStr;
    }

    /// <summary>
    /// The ratio is in thousandths, so dividing by 10 gives a percent: 55 becomes "+5.5%". The
    /// label depends on the property, and unknown properties give an empty string.
    /// </summary>
    public string getRelationAddInfoByLevel(int relationId,int starLevel)
    {
        string addInfo = "";
        CardRelationProperty propertyId = getRelationProperty(relationId);
        float temp = getRelationLevelAddRatio(relationId, starLevel) / 10.0f;

        switch (propertyId)
        {
            case CardRelationProperty.HP:
                addInfo = TextData.GetText(4104) + "+" + temp + "%";
                break;
            case CardRelationProperty.Attack:
                addInfo = TextData.GetText(4105) + "+" + temp + "%";
                break;
            case CardRelationProperty.PhysicDefend:
                addInfo = TextData.GetText(4106) + "+" + temp + "%";
                break;
            case CardRelationProperty.MagicDefend:
                addInfo = TextData.GetText(4107) + "+" + temp + "%";
                break;
            case CardRelationProperty.Hit:
                addInfo = TextData.GetText(4108) + "+" + temp + "%";
                break;
            case CardRelationProperty.Dodge:
                addInfo = TextData.GetText(4109) + "+" + temp + "%";
                break;
            case CardRelationProperty.Crit:
                addInfo = TextData.GetText(4110) + "+" + temp + "%";
                break;
            default:
                break;
        }
        return addInfo;
    }

    /// <summary>
    /// Plays the source's clip once at the main camera's position with the source's volume, and
    /// only when a main camera and a clip exist and sound is enabled.
    /// </summary>
    public void PlayCardSound(AudioSource audio)
    {
        if (Camera.main != null && audio.clip != null && SoundManager.isPlaySound)
        {
            AudioSource.PlayClipAtPoint(audio.clip, Camera.main.transform.position, audio.volume);
        }
    }

    public bool CheckCanSelectCard()
    {
        List<CCard> list = Instance.GetEnableCardList(0, false);
        if (list.Count == 0)
        {
            return false;
        }
        return true;
    }

    public int GetEnableCardListCount()
    {
        List<CCard> list = Instance.GetEnableCardList(0, false);
        return list.Count;
    }

    /// <summary>
    /// Requests card data when needed and opens the window only after a successful InitCard, so a
    /// non-zero errno leaves it closed. When the data is current the window opens at once.
    /// </summary>
    public void OpenCardSysWindow()
    {
        if (CheckNeedReq())
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CARD_DATA_ONE, null, (SCPackage msg) =>
            {
                if (msg.head.errno == 0)
                {
                    InitCard(msg.body.cardData_one_Rsp);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.CardSys_ui_window, true);
                }
            }, null, true, false, null, true, false, null);
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.CardSys_ui_window, true);
        }
    }
    /// <summary>
    /// Same request path, without opening the window.
    /// </summary>
    public void CheckNeedReqAgain()
    {
        if (CheckNeedReq())
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CARD_DATA_ONE, null, (SCPackage msg) =>
            {
                if (msg.head.errno == 0)
                {
                    InitCard(msg.body.cardData_one_Rsp);
                }
            }, null, true, false, null, true, false, null);
        }
    }

    /// <summary>
    /// Linear scan for the first card state row whose itermid equals id; returns null when there is
    /// none.
    /// </summary>
    public CardState GetCardIdByEternal(int id)
    {
        var cardStateTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCardStateList>();
        foreach (var item in cardStateTable)
        {
            CardState card = (CardState)(item.Value);
            if (card.itermid == id)
            {
                return card;
            }
        }
        return null;
    }

    public CardState GetCardStateById(int id)
    {
        return (CardState)ResourceSys.Instance.GetEntry<ResCardStateList>(id);
    }

    public int GetEnableCardNumByStar(int starLevel)
    {
        int cardCount = 0;
        for(int i=0;i<_enableCardList.Count;i++)
        {
            if(_enableCardList[i].m_starLevel>=starLevel)
            {
                cardCount++;
            }
        }
        return cardCount;
    }
    public int GetEnableCardNumByQuality(int wakeSort)
    {
        // Counts owned cards whose wake sort is at least the argument.
        int cardCount = 0;
        for (int i = 0; i < _enableCardList.Count; i++)
        {
            if (_enableCardList[i].m_wakeUpSort >= wakeSort)
            {
                cardCount++;
            }
        }
        return cardCount;
    }
    //武将战斗力排序算法，计算敌方队伍武将战斗力用
    public static List<CCard> GetTotalCombatValueTeamList(List<CardInfo_one> cardLs,int level)
    {
        // Builds owned-style cards from the records, orders them as GetEnableCardList does, and
        // keeps as many as the given level unlocks (3, 2, 1 or 0). A level below the first Fujiang
        // unlock returns an empty list.
        List<CCard> list = new List<CCard>();
        for(int i=0;i<cardLs.Count;i++)
        {
            list.Add(new CCard(cardLs[i].id, cardLs[i].adv_level, cardLs[i].star_level, cardLs[i].equips, true, cardLs[i].jiang_type, cardLs[i].jiang_adv));
        }
        list.Sort((card1,card2)=>
        {
            return card1.m_combatValue == card2.m_combatValue ? (card1.m_starLevel == card2.m_starLevel ?  card1.m_id - card2.m_id : -(card1.m_starLevel - card2.m_starLevel)) : -(card1.m_combatValue - card2.m_combatValue);
        }); 
        
        int teamSum = 0;
        if(level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3))
        {
            teamSum = 3;
        }
        else if(level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2))
        {
            teamSum = 2;
        }
        else if(level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System))
        {
            teamSum = 1;
        }
        
        if(list.Count > teamSum)
        {
            list = list.GetRange(0, teamSum);
        }
        
        return list;
    }
    #region 日常宝箱领取汇总
    private Dictionary<int, RewardItem> m_activityRewards = new Dictionary<int, RewardItem>();
    /// <summary>
    /// Merges rewards with the same m_id by adding m_addNum and m_num into the first item kept,
    /// which changes that RewardItem in place. If the merged list is non-empty it shows the reward
    /// window. The map is then cleared, so merging only spans one call.
    /// </summary>
    public void PushRewardData(List<RewardItem> reward)
    {
        for (int i = 0; i < reward.Count; i++)
        {
            if (!m_activityRewards.ContainsKey(reward[i].m_id))
            {
                m_activityRewards.Add(reward[i].m_id, reward[i]);
            }
            else
            {
                m_activityRewards[reward[i].m_id].m_addNum += reward[i].m_addNum;
                m_activityRewards[reward[i].m_id].m_num += reward[i].m_num;
            }
        }
        if (m_activityRewards.Count > 0)
        {
            List<RewardItem> rewardLs = new List<RewardItem>(m_activityRewards.Values);
            HandleTaskResultWindow.m_cbk = null;
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardLs));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
        }
        m_activityRewards.Clear();
    }
    #endregion
    #region 武将觉醒
    /// <summary>
    /// Wake-up state of owned cards by card ID, filled by AddEnableCard and by successful wake-up
    /// requests.
    /// </summary>
    private Dictionary<int,CCardWakeUp> m_cardWakeUpDic = new Dictionary<int, CCardWakeUp>();
    /// <summary>
    /// Wake sort, input count, and the wake-up table row for that card and sort.
    /// </summary>
    public class CCardWakeUp
    {
        public int m_cardID;
        public int m_wakeSort;
        public int m_inputTime;
        public ResCardWakeUp m_data;
        public CCardWakeUp(int cardID,int wakeSort = 0,int inputTime = 0)
        {
            this.m_cardID = cardID;
            this.m_wakeSort = wakeSort;
            this.m_inputTime = inputTime;
            CardWakeUpID tmpID = new CardWakeUpID();
            tmpID.card = cardID;
            tmpID.wakeSort = wakeSort;
            m_data = (ResCardWakeUp)(ResourceSys.Instance.GetEntry<ResCardWakeUpList>(tmpID));
        }
    }
    private void InitWakeUpSys()
    {
        m_cardWakeUpDic.Clear();
    }

    private void ResetWakeUpSys()
    {
        m_cardWakeUpDic.Clear();
    }

    /// <summary>
    /// Filters the last famous card room response by tang_type and orders it by ascending rank;
    /// empty before any response arrives.
    /// </summary>
    public List<card_tang> GetCurShowFamoutCardRoom(int sort)
    {
        List<card_tang> tmpLs = new List<card_tang>();
        if(m_curShowFamouCardRoomInfo == null)
        {
            return tmpLs;
        }
        for(int i=0;i<m_curShowFamouCardRoomInfo.j_tang.Count;i++)
        {
            card_tang tmpItem = m_curShowFamouCardRoomInfo.j_tang[i];
            if(tmpItem.tang_type == sort)
            {
                tmpLs.Add(tmpItem);
            }
        }
        tmpLs.Sort((x, y) =>
        {
            return x.rank - y.rank;
        });
        return tmpLs;
    }

    private SCCardMJTangRsp m_curShowFamouCardRoomInfo;
    public CCardWakeUp GetOwnedCardWakeUpItemByID(int cardId)
    {
        if(m_cardWakeUpDic.ContainsKey(cardId))
        {
            return m_cardWakeUpDic[cardId];
        }
        return null;
    }

    /// <summary>
    /// Creates the record, or updates the existing one in place and reloads its table row for the
    /// new sort.
    /// </summary>
    private void AddOrUpdateCardWakeUpItem(int cardId,int sort = 0,int inputTime = 0)
    {
        if(!m_cardWakeUpDic.ContainsKey(cardId))
        {
            m_cardWakeUpDic.Add(cardId, new CCardWakeUp(cardId, sort,inputTime));
        }
        else
        {
            m_cardWakeUpDic[cardId].m_wakeSort = sort;
            m_cardWakeUpDic[cardId].m_inputTime = inputTime;
            m_cardWakeUpDic[cardId].m_data = GetResCardWakeUp(cardId,sort);
        }
    }
    /// <summary>
    /// Walks tiers 1 to sort and stops at the first missing row. A tier's skill replaces its
    /// replaceSkill if that skill is already in the list; otherwise it is appended. Tier 1 skill
    /// 101 gives [101], tier 2 skill 102 replacing 101 gives [102], and tier 3 skill 201 replacing
    /// an absent skill gives [102, 201].
    /// </summary>
    private List<int> BaseGetCardWakeUpSkillList(int cardId,int sort)
    {
        List<int> skillLs = new List<int>();
        for(int i=1;i<=sort;i++)
        {
            ResCardWakeUp wakeUpData = GetResCardWakeUp(cardId, i);
            if(wakeUpData == null)
            {
                break;
            }
            if(skillLs.Contains(wakeUpData.replaceSkill))
            {
                int index = skillLs.IndexOf(wakeUpData.replaceSkill);
                skillLs[index] = wakeUpData.skill; 
            }
            else
            {
                skillLs.Add(wakeUpData.skill);
            }
        }
        return skillLs;
    }
    /// <summary>
    /// Empty when the card has no wake-up record.
    /// </summary>
    public List<int> GetOwnCardWakeUpSkillList(int cardId)
    {
        List<int> skillLs = new List<int>();
        if(m_cardWakeUpDic.ContainsKey(cardId))
        {
            CCardWakeUp cardWakeUpData = m_cardWakeUpDic[cardId];
            skillLs = BaseGetCardWakeUpSkillList(cardId, cardWakeUpData.m_wakeSort);
        }
        return skillLs;
    }

    public List<int> GetOtherCardWakeUPSkillList(int cardId,int sort)
    {
        return BaseGetCardWakeUpSkillList(cardId, sort);
    }

    private CardSkill BaseGetCardWakeUpSkill(int cardId, int sort)
    {
        ResCardWakeUp wakeUpData = GetResCardWakeUp(cardId, sort);
        if(wakeUpData != null)
        {
            return GetResCardSkill(wakeUpData.skill);
        }
        return null;
    }
    /// <summary>
    /// Skill of the tier after the recorded one, or tier 1 when there is no record; null when that
    /// tier's row is missing.
    /// </summary>
    public CardSkill GetCardWakeUpNextSkill(int cardId)
    {
        int nowSort = 0;
        if (m_cardWakeUpDic.ContainsKey(cardId))
        {
            nowSort = m_cardWakeUpDic[cardId].m_wakeSort;
        }
        return BaseGetCardWakeUpSkill(cardId, nowSort + 1);
    }
    public CardSkill GetCardWakeUpSkillBySort(int cardId,int sort)
    {
        CardSkill skill = BaseGetCardWakeUpSkill(cardId, sort);
        return skill;
    }
    /// <summary>
    /// Combat gain from wake-up for a 0-based sort and an input count. Tiers before tier sort + 1
    /// count in full: (wakeNum * input ratio + wake ratio) / 1000 times the base, plus the row
    /// score, and each raises the base for the next tier. Tier sort + 1 counts only inputTime *
    /// input ratio / 1000 times the base while inputTime is within wakeNum. With sort 3 or more,
    /// all three tiers count in full. Base 1000, sort 0, input 2 and ratio 10 give 20.
    /// </summary>
    private int BaseGetCardWakeUpScore(CCard card,int sort,int inputTime = 0)
    {
        float addRatio = 0.0f;
        float baseFigtingValue = CombatValue.GetCardBasicCombatByID(card);
        float tmpFightingValue = baseFigtingValue;
        bool isMaxInputTime = false;
        int inputCalSort = sort + 1;
        if(inputCalSort > 3)
        {
            inputCalSort = 3;
            isMaxInputTime = true;
        }
        for(int i=0;i<inputCalSort;i++)
        {
            ResCardWakeUp resWakeUpInfo = GetResCardWakeUp(card.m_id, i + 1);
            if(resWakeUpInfo != null)
            {
                if(i == sort)
                {
                    if(inputTime <= resWakeUpInfo.wakeNum && !isMaxInputTime)
                    {
                        addRatio += (inputTime * resWakeUpInfo.inputPropertyRatio / 1000.0f) * baseFigtingValue;                       
                    }
                    else
                    {
                        addRatio += ((resWakeUpInfo.wakeNum * resWakeUpInfo.inputPropertyRatio + resWakeUpInfo.wakePropertyRatio) / 1000.0f) * baseFigtingValue + resWakeUpInfo.score;
                    }
                    
                }
                else
                {
                    float tmpValue = ((resWakeUpInfo.wakeNum * resWakeUpInfo.inputPropertyRatio + resWakeUpInfo.wakePropertyRatio) / 1000.0f) * baseFigtingValue + resWakeUpInfo.score;
                    addRatio += tmpValue;
                    baseFigtingValue = tmpFightingValue + addRatio;
                }
            }
            
        }
        return (int)System.Math.Ceiling(addRatio);
    }
    public int GetOtherCardWakeUpScore(CCard card,int sort,int inputTime = 0)
    {
        return BaseGetCardWakeUpScore(card, sort, inputTime);
    }

    /// <summary>
    /// One tier's ratio in thousandths. It is inputTime * input ratio while inputTime is within
    /// wakeNum, otherwise the full wakeNum * input ratio + wake ratio. With wakeNum 5, ratio 10 and
    /// wake ratio 50, input 3 gives 30 and input 6 gives 100. Callers pass wakeNum + 1 to get the
    /// full value.
    /// </summary>
    public int GetSingleAddRatio(int id,int sort,int inputTime = 0)
    {
        int addRatio = 0;
        ResCardWakeUp resWakeUpInfo = GetResCardWakeUp(id, sort);
        if (inputTime <= resWakeUpInfo.wakeNum)
        {
            addRatio += inputTime * resWakeUpInfo.inputPropertyRatio;
        }
        else
        {
            addRatio += resWakeUpInfo.wakeNum * resWakeUpInfo.inputPropertyRatio + resWakeUpInfo.wakePropertyRatio;
        }
        return addRatio;
    }

    /// <summary>
    /// Compound attribute bonus in thousandths, where sort counts tiers from 1 (callers pass wake
    /// sort + 1). Each tier multiplies by 1 + its ratio / 1000. Earlier tiers count in full and the
    /// last is partial by inputTime, while a sort above 3 gives three full tiers. Tier 1 full at
    /// 500 and tier 2 partial at 250 give 1.5 * 1.25 = 1.875, returned as 875. A sort of 0 or less
    /// gives 0.
    /// </summary>
    private int BaseGetCardAttributeAddRatio(int cardId,int sort,int inputTime)
    {
        float addRatio = 1;
        bool isMaxInputTime = false;
        int inputCalSort = sort;
        if (inputCalSort > 3)
        {
            inputCalSort = 3;
            isMaxInputTime = true;
        }
        for (int i = 1; i <= inputCalSort; i++)
        {
            ResCardWakeUp resWakeUpInfo = GetResCardWakeUp(cardId, i);
            if (i == inputCalSort)
            {
                if (inputTime <= resWakeUpInfo.wakeNum && !isMaxInputTime)
                {
                    addRatio *= ((1 + GetSingleAddRatio(cardId,i, inputTime) / 1000.0f));
                }
                else
                {
                    addRatio *= ((1 + GetSingleAddRatio(cardId,i, resWakeUpInfo.wakeNum + 1) / 1000.0f));
                }

            }
            else
            {
                addRatio *= ((1 + GetSingleAddRatio(cardId,i, resWakeUpInfo.wakeNum + 1) / 1000.0f));
            }
        }
        return (int)System.Math.Ceiling(((addRatio - 1) * 1000.0f));
    }
    /// <summary>
    /// Uses the recorded wake state and converts its 0-based sort; returns 0 without a record.
    /// </summary>
    public int GetOwnCardAttributeAddRatio(int cardId)
    {
        if (m_cardWakeUpDic.ContainsKey(cardId))
        {
            return BaseGetCardAttributeAddRatio(cardId, m_cardWakeUpDic[cardId].m_wakeSort + 1, m_cardWakeUpDic[cardId].m_inputTime);
        }
        return 0;
    }
    public int GetOtherCardAttributeAddRatio(int cardId,int sort,int inputTime)
    {
        return BaseGetCardAttributeAddRatio(cardId, sort + 1, inputTime);
    }

    /// <summary>
    /// Flat wake-up bonus per stat for an owned card, whose stats are read directly. A negative
    /// inputTime means input count 10 when sort is above 0, and no bonus otherwise. Each stat's
    /// wake base times the ratio is truncated to int.
    /// </summary>
    public Dictionary<CardRelationProperty, int> GetCardWarkUpAddAtrrDic(int cardId, int sort, int inputTime = 0)
    {
        Dictionary<CardRelationProperty, int> relationAttrAdd = new Dictionary<CardRelationProperty, int>();
        int calSort = sort;
        int calInputTime = inputTime;
        float addRatio = 0.0f;
        if (inputTime < 0)
        {
            if (sort > 0)
            {
                calSort = sort;
                calInputTime = 10;
                addRatio = BaseGetCardAttributeAddRatio(cardId, calSort + 1, calInputTime) / 1000.0f;
            }
            else
            {
                addRatio = 0;
            }
        }
        else
        {
            addRatio = BaseGetCardAttributeAddRatio(cardId, calSort + 1, calInputTime) / 1000.0f;
        }
        
        CCard card = GetEnableCardByID(cardId);
        relationAttrAdd.Add(CardRelationProperty.HP, (int)(card.m_maxHP.m_wakeUpBasicValue * addRatio));
        relationAttrAdd.Add(CardRelationProperty.Attack, (int)(card.m_attack.m_wakeUpBasicValue * addRatio));
        relationAttrAdd.Add(CardRelationProperty.PhysicDefend, (int)(card.m_defense.m_wakeUpBasicValue * addRatio));
        relationAttrAdd.Add(CardRelationProperty.MagicDefend, (int)(card.m_magicDefense.m_wakeUpBasicValue * addRatio));
        relationAttrAdd.Add(CardRelationProperty.Hit, (int)(card.m_hit.m_wakeUpBasicValue * addRatio));
        relationAttrAdd.Add(CardRelationProperty.Dodge, (int)(card.m_dodge.m_wakeUpBasicValue * addRatio));
        relationAttrAdd.Add(CardRelationProperty.Crit, (int)(card.m_crit.m_wakeUpBasicValue * addRatio));
        return relationAttrAdd;
    }
    
    /// <summary>
    /// Requires an owned card at MAX_STAR_LEVEL with a wake sort below 3, a row for the next tier,
    /// and a player level at least the row's level. While the input count is within wakeNum, counts
    /// below 10 test the input items and 10 or more test the wake items. Past wakeNum no item test
    /// runs and the result is true.
    /// </summary>
    public bool CheckCardCanInputOrWake(int cardID)
    {
        bool enough = true;
        CCard card = GetEnableCardByID(cardID);
        if (card.m_starLevel < MAX_STAR_LEVEL || (card.m_wakeUpSort >= 3))
        {
            return false;
        }
        ResCardWakeUp resWakeUpInfo = GetResCardWakeUp(cardID, card.m_wakeUpSort + 1);

        if(resWakeUpInfo == null || CAccMgr.Instance.Level < resWakeUpInfo.level)
        {
            return false;
        }
        if (card.m_wakeUpInputTime <= resWakeUpInfo.wakeNum)
        {
            if (card.m_wakeUpInputTime < 10)
            {
                for (int i = 0; i < resWakeUpInfo.inputItem.Count; i++)
                {
                    int itemId = resWakeUpInfo.inputItem[i].id;
                    int itemNum = resWakeUpInfo.inputItem[i].num;
                    BagItem item = PackSys.CreateInstance().GetItemByID(itemId);
                    if (item.num < itemNum)
                    {
                        enough = false;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < resWakeUpInfo.wakeItem.Count; i++)
                {
                    CardWakeUseItem useItem = resWakeUpInfo.wakeItem[i];
                    int itemId = useItem.id;
                    int itemNum = useItem.num;
                    BagItem item = PackSys.CreateInstance().GetItemByID(itemId);
                    if (item.num < itemNum)
                    {
                        enough = false;
                        break;
                    }
                }
            }
        }
        return enough;
    }
    /// <summary>
    /// inputOrWake false requests one input step and true a wake-up, matching how
    /// OnWakeUpReqSuccess advances the record. A failed local check calls failCb and sends nothing.
    /// On success the local record and card are updated before cb runs, and then the combat-change
    /// and wake-update events fire.
    /// </summary>
    public void SendNetReq_WakeUp(int cardId,bool inputOrWake = false,System.Action<bool> cb = null, System.Action failCb = null)
    {
        if (!WakeUpCheck(cardId))
        {
            if (failCb != null)
            {
                failCb();
            }
            return;
        }
        CSPackageBody body = new CSPackageBody();
        CSCardZhuLingReq msg = new CSCardZhuLingReq();
        msg.cid = cardId;
        msg.wakeup = inputOrWake;
        body.cardZhuLing = msg;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_CARD_ZHULING, body, (SCPackage package) => 
        { 
            OnWakeUpReqSuccess(cardId,inputOrWake);
            if(cb != null)
            {
                cb(inputOrWake);
            }
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_CardWakeUpdate);
            var card = GetEnableCardByID(cardId);
            if (card != null)
            {
                DataEyeSys.Instance.onEventCardWakeUpNum(card.m_name);
            }
        }, true, (SCPackage package) => 
        {
            if(failCb != null)
            {
                failCb();
            }
            OnWakeUpReqFail(package); 
        }, true, false, null, true, false, null);
    }

    /// <summary>
    /// Same conditions as CheckCardCanInputOrWake, but it shows a tip when the player level is too
    /// low or items are missing.
    /// </summary>
    private bool WakeUpCheck(int cardID)
    {
        bool enough = true;
        CCard card = GetEnableCardByID(cardID);
        if (card.m_starLevel < MAX_STAR_LEVEL || (card.m_wakeUpSort >= 3))
        {
            return false;
        }
        ResCardWakeUp resWakeUpInfo = GetResCardWakeUp(cardID, card.m_wakeUpSort + 1);
        if (CAccMgr.Instance.Level < resWakeUpInfo.level)
        {
            WindowRoot.ShowTips(TextData.GetText(61000));
            return false;
        }
        if (card.m_wakeUpInputTime <= resWakeUpInfo.wakeNum)
        {
            if (card.m_wakeUpInputTime < 10)
            {
                for (int i = 0; i < resWakeUpInfo.inputItem.Count; i++)
                {
                    CardWakeUseItem useItem = resWakeUpInfo.inputItem[i];
                    int itemId = useItem.id;
                    int itemNum = useItem.num;
                    BagItem item = PackSys.CreateInstance().GetItemByID(itemId);
                    if (item.num < itemNum)
                    {
                        enough = false;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < resWakeUpInfo.wakeItem.Count; i++)
                {
                    CardWakeUseItem useItem = resWakeUpInfo.wakeItem[i];
                    int itemId = useItem.id;
                    int itemNum = useItem.num;
                    BagItem item = PackSys.CreateInstance().GetItemByID(itemId);
                    if (item.num < itemNum)
                    {
                        enough = false;
                        break;
                    }
                }
            }
        }
        if (!enough)
        {
            WindowRoot.ShowTips(TextData.GetText(61003));
        }
        return enough;
    }

    /// <summary>
    /// Advances the local record. A wake-up raises the sort by one (1 for a new record), resets the
    /// input count, and is ignored at sort 3. An input step adds one to the count (1 for a new
    /// record). Record (1, 4) becomes (2, 0) on wake-up or (1, 5) on input. The rebuilt card is
    /// stored as the selected card for the UI.
    /// </summary>
    private void OnWakeUpReqSuccess(int cardId,bool inputorWake)
    {
        bool isContainKey = m_cardWakeUpDic.ContainsKey(cardId);
        int tmpWakeSort = 0;
        int tmpInputTime = 0;
        if (inputorWake)
        {
            if(isContainKey && m_cardWakeUpDic[cardId].m_wakeSort >= 3)
            {
                return ;
            }
            tmpWakeSort = isContainKey ? m_cardWakeUpDic[cardId].m_wakeSort + 1 : 1;
            tmpInputTime = 0;
        }
        else
        {
            tmpWakeSort = isContainKey ? m_cardWakeUpDic[cardId].m_wakeSort : 0;
            tmpInputTime = isContainKey ? m_cardWakeUpDic[cardId].m_inputTime + 1 : 1;
        }
        
        AddOrUpdateCardWakeUpItem(cardId, tmpWakeSort, tmpInputTime);
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, Wake(GetEnableCardByID(cardId), tmpWakeSort, tmpInputTime));
    }

    private void OnWakeUpReqFail(SCPackage msg)
    {
    }

    /// <summary>
    /// On success stores the response and then calls cb; on failure shows an error window.
    /// </summary>
    public void SendNetReq_FamousCardRoom(int cardId,System.Action cb = null)
    {
        CSPackageBody body = new CSPackageBody();
        CSCardMJTangReq msg = new CSCardMJTangReq();
        msg.cid = cardId;
        body.MJTang = msg;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_CARD_MJTANG, body,
        (SCPackage package) =>
        {
            OnFamousCardRoomReqSuccess(package);
            if(cb != null)
            {
                cb();
            }
        }, false, (SCPackage package) => { OnFamousCardRoomFail(package); }, true, false, null, true, false, null);
    }

    /// <summary>
    /// A null message or body clears the stored room data.
    /// </summary>
    private void OnFamousCardRoomReqSuccess(SCPackage msg)
    {
        if(msg == null || msg.body == null)
        {
            m_curShowFamouCardRoomInfo = null;
            return;
        }
        m_curShowFamouCardRoomInfo = msg.body.cardMJTangRsp;
    }

    private void OnFamousCardRoomFail(SCPackage msg)
    {
        HandleErrTipsWindow.m_contentStr = TextData.GetText(400688);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
    }

    #endregion

    /// <summary>
    /// Row for the card and wake sort; callers treat null as no such tier.
    /// </summary>
    public ResCardWakeUp GetResCardWakeUp(int cardId,int sort)
    {
        CardWakeUpID tmpID = new CardWakeUpID();
        tmpID.card = cardId;
        tmpID.wakeSort = sort;
        return (ResCardWakeUp)(ResourceSys.Instance.GetEntry<ResCardWakeUpList>(tmpID));
    }

    public CardSkill GetResCardSkill(int skillId)
    {
        return (CardSkill)(ResourceSys.Instance.GetEntry<ResCardSkillList>(skillId));
    }
}
