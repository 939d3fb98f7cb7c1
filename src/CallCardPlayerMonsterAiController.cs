/*
 * Player-monster AI that summons card creatures from a preset list, one card at a time. Every
 * Update first checks the level state and its own creature state, and then checks the cooldown and
 * the remaining cards before summoning. Each summon creates a monster for the enemy team and links
 * it back to this creature as its owner. It then applies the summon buff, plays a sound and
 * schedules the next summon time.
 */
using System.Collections.Generic;
using static CCardSys;
using UnityEngine;

public class CallCardPlayerMonsterAiController : PlayerMonsterAIController {
  private List<CCard> m_cardList = new List<CCard>();
  private int m_cardIndex = 0;
  private float m_nextCallCardTime = 0;
  private float m_baseCardColdTime = 10;
  private float m_randomCardColdTime;

  /// <summary>
  /// Summoning is tried before the base update, so it happens even on frames where the base logic
  /// acts.
  /// </summary>
  protected override void Update() {
    if (CheckCanAttack()) {
      TrySummonCard();
    }
    base.Update();
  }

  /// <summary>
  /// Summoning is blocked before the level starts, after it ends, during countdown and monster
  /// stand-by, or while this creature is dizzy or frozen.
  /// </summary>
  private bool CheckCanAttack() {
    if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Uncalled ||
        GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
        GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
        GameState.GetLevelStateType() == GameState.ELevelStateType.Level_CountDown ||
        GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy)
      return false;
    if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness ||
       m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        return false;
    return true;
  }

  /// <summary>
  /// The list is kept as the caller's reference, and the index restarts at zero. A new list
  /// therefore begins from its first card, while m_nextCallCardTime keeps its current value.
  /// </summary>
  public void InitCardsData(List<CCard> cards, float minTime, float randTime) {
    m_cardIndex = 0;
    m_cardList = cards;
    m_baseCardColdTime = minTime;
    m_randomCardColdTime = randTime;
  }

  protected virtual void TrySummonCard() {
    if (CheckCallCardParam()) {
      var m_calledCard = CallCardAction();
      HandCallCard(m_calledCard, m_creature);
    }
  }

  /// <summary>
  /// This is false once every card has been used, and it is always false for an empty list.
  /// CallCardAction relies on this check for a valid index.
  /// </summary>
  public bool CheckCallCardParam() {

    if (GameRoot.m_gameTime < m_nextCallCardTime) {
      return false;
    }else if (m_cardIndex >= m_cardList.Count) {
      return false;
    }

    return true;
  }

  public CCard CallCardAction() {
    // The index is incremented after it is read. A call with index 0 returns card 0 and leaves the
    // index at 1.
    return m_cardList[m_cardIndex++];
  }

  private void HandCallCard(CCard m_calledCard, Creature fromCreature) {
    // A null card still uses up its index but sets no cooldown, so the next card can be tried on
    // the following frame.
    if (m_calledCard != null) {
      // The index passed here has already been advanced by CallCardAction.
      var cardCreature = InitMonsterCommom(new MonsterData(m_calledCard.m_monsterID, 1, m_calledCard), false, m_cardIndex);
      cardCreature.GetComponent<Creature>().m_cardOwnerCreature = fromCreature;
      CBuffSys.Instance.HandleSummonCardBuff(fromCreature, m_calledCard);
      SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_Summon_Lieutenant_1);
      // Example: a summon at game time 100, with a constant of 10 and a roll of 3.2, allows the
      // next summon from 113.2. The roll is from 2 to 5.
      m_nextCallCardTime = GameRoot.m_gameTime + ConstantsData.GetValue(EnumConstants.EC_PVPCardColdTime) + UnityEngine.Random.Range(2f, 5f);
    }
  }
  /// <summary>
  /// The card creature is placed at this summoner's position. Attack components are added only when
  /// a "Bon_Weapon" child carries a BoxCollider. The creature is set to the enemy team for both its
  /// Creature and its AI, and is tagged "CardCreature".
  /// </summary>
  private GameObject InitMonsterCommom(MonsterData monsterData, bool isHide, int index) {
    GameObject monster = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath,
        RessStorgeType.RST_Never, monsterData.m_type == 2);
    monster.SetActive(true);
    monster.transform.position = transform.position;
    TortaDorTools.GetOrAddComponent<AnimMgr>(monster);

    Transform weaponTrans = TortaDorUITools.GetTrans(monster.transform, "Bon_Weapon");
    if (weaponTrans != null && TortaDorTools.GetComponent<BoxCollider>(weaponTrans.gameObject) != null) {
      TortaDorTools.GetOrAddComponent<AttackItemCtrl>(weaponTrans.gameObject);
      TortaDorTools.GetOrAddComponent<AttackCollision>(weaponTrans.gameObject);
    }
    TortaDorTools.GetOrAddComponent<CCardCreture>(monster).Init(monsterData, PVPTeam.enemy);
    monster.tag = "CardCreature";
    var ai = TortaDorTools.GetOrAddComponent<PlayerMonsterCardAIController>(monster);
    ai.SetTeam(PVPTeam.enemy);
    return monster;
  }
}
