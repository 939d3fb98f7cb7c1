/*
 * Tracks the player's rage in an EvalueFloat. DealRage turns damage into rage according to the
 * kind of creature data and clamps each hit. AddRageValue applies any buff multiplier, and
 * CheckRageValueAndUpdate caps the total at the max, fires the guide and cutscene hooks, and
 * refreshes the UI. CheckCanAddRage gates nearly every change: rage is blocked in real-time PVP,
 * allowed in cutscenes, and blocked below the peerless unlock level or in world boss games.
 */
using UnityEngine;

public class Rage
{
  private EvalueFloat m_RageValue = new EvalueFloat(0);
  private float m_CoeficientOfCrit;
  private bool m_isBuffRange;
  private float m_buffRange;

  /// <summary>
  /// With isDirectAdd true, the value is added at once, with no gate and no cap. With false, it is
  /// stored as a bonus ratio. For example, 0.2 makes AddRageValue(10) add 12.
  /// </summary>
  public void SetBuffConstantValue(float value, bool isDirectAdd = true)
  {
    if (isDirectAdd)
    {
      m_RageValue.m_value += value;
    }
    else
    {
      m_isBuffRange = true;
      m_buffRange = value;
    }
  }

  public void RestBuffVale()
  {
    m_isBuffRange = false;
    m_buffRange = 0;
  }

  public float GetValue()
  {
    return m_RageValue.m_value;
  }

  public void SetValue(float value)
  {
    // When rage is blocked, the value is forced to 0 instead. Neither branch clamps to the max.
    if (!CheckCanAddRage())
    {
      m_RageValue.m_value = 0;
    }
    else
    {
      m_RageValue.m_value = value;
    }
  }

  public void AddRageValue(float value)
  {
    if (!CheckCanAddRage())
    {
      return;
    }
    if (m_isBuffRange)
    {
      // For example, with m_buffRange 0.5, adding 10 gives 10 × 1.5 = 15.
      m_RageValue.m_value += (value * (1 + m_buffRange));
    }
    else
    {
      m_RageValue.m_value += value;
    }
  }


  // 0.0 -1.0
  public void AddRagePersent(float value)
  {
    if (!CheckCanAddRage())
    {
      return;
    }
    // For example, 0.5 with a max of 100 adds 50. This path notifies the UI directly and does not
    // cap the total.
    m_RageValue.m_value += ConstantsData.GetValue(EnumConstants.EC_MaxRageValue) * value;
    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerRage);
  }

  //重置怒气值
  public void InitData()
  {
    m_RageValue.m_value = 0;
    m_isBuffRange = false;
    m_buffRange = 0;
  }

  private void CheckRageValueAndUpdate()
  {
    if (!CheckCanAddRage())
    {
      return;
    }
    // Caps only overflow. For example, 130 with a max of 100 becomes 100, and only then do the
    // guide and cutscene hooks fire.
    if (m_RageValue.m_value > ConstantsData.GetValue(EnumConstants.EC_MaxRageValue))
    {
      m_RageValue.m_value = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
      if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.RageFull))
      {
        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.RageFull);
      }
      if (CutSceneSys.Instance.CheckIsInCutScene())
      {
        EventSys.Instance.AddEventNow(EEventType.CutSceneTrigger, CutSceneTriggerType.RageFull);
      }
    }
    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerRage);
  }

  public bool IsRageFull()
  {
    // Also returns false whenever rage is blocked, whatever the stored value.
    return CheckCanAddRage() && m_RageValue.m_value >= ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
  }

  public void DealRage(CreatureData creatureData, float damage, float critValue)
  {
    if (!CheckCanAddRage())
    {
      return;
    }
    if (creatureData is MonsterData)
    {
      MonsterData monsterData = (MonsterData)creatureData;
      int isCrit = (critValue > ConstantNumValue.Float1.m_value) ? ConstantNumValue.Int1.m_value : 0;
      // rage = damage / maxHP × angerC × (Float1 + isCrit × m_CoeficientOfCrit). For example, 200
      // damage on 1000 max HP with angerC 50 gives 10 times that factor before clamping.
      float playerAddRage = (float)(damage / monsterData.m_maxHP) * monsterData.m_angerC * (ConstantNumValue.Float1.m_value + isCrit * m_CoeficientOfCrit);
      // Together with the next line, this clamps the per-hit rage between the
      // EC_MinSingleAttRageValue and EC_MAXSingleAttRageValue constants.
      float singleAttRageValue = playerAddRage > ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) : playerAddRage;//取单次上限和计算得到的怒气值中小的一个
      singleAttRageValue = singleAttRageValue < ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) : singleAttRageValue;//取单次下限和计算得到的怒气值中大的一个

      // In a cutscene, the computed amount is replaced by max / Int100 when rage is allowed and no
      // peerless is playing, and by Float0 otherwise.
      if (CutSceneSys.Instance.CheckIsInCutScene())
      {
        if (CutSceneSys.Instance.m_canAddRage && CutSceneSys.Instance.m_isPlayPeerless == 0)
        {
          singleAttRageValue = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue) / ConstantNumValue.Int100.m_value;
        }
        else
        {
          singleAttRageValue = ConstantNumValue.Float0.m_value;
        }
      }

      AddRageValue(singleAttRageValue);
    }
    else if (creatureData is PlayerData)
    {
      // Player data uses max × damage / maxHP / Float2, with no per-hit clamp, and is skipped
      // entirely in cutscenes.
      if (!CutSceneSys.Instance.CheckIsInCutScene())
        AddRageValue(((float)(ConstantsData.GetValue(EnumConstants.EC_MaxRageValue) * damage / creatureData.m_maxHP / ConstantNumValue.Float2.m_value)));
    }
    else if (creatureData is PlayerMonsterData)
    {
      PlayerMonsterData monsterData = (PlayerMonsterData)creatureData;
      int isCrit = (critValue > ConstantNumValue.Float1.m_value) ? ConstantNumValue.Int1.m_value : ConstantNumValue.Int0.m_value;
      float playerAddRage = (float)(damage / monsterData.m_maxHP) * monsterData.m_angerC * (ConstantNumValue.Float1.m_value + isCrit * m_CoeficientOfCrit);
      float singleAttRageValue = playerAddRage > ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) : playerAddRage;//取单次上限和计算得到的怒气值中小的一个
      singleAttRageValue = singleAttRageValue < ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) : singleAttRageValue;//取单次下限和计算得到的怒气值中大的一个

      AddRageValue(singleAttRageValue);
    }
    // Runs for every data type, so the cap and the UI refresh happen even when no branch matched.
    CheckRageValueAndUpdate();
  }

  public void DealRageWhenQTE()
  {
    if (!CheckCanAddRage())
    {
      return;
    }
    AddRageValue(ConstantsData.GetValue(EnumConstants.EC_QteExtraRageValue));
    CheckRageValueAndUpdate();
  }

  public void DeductRage()
  {
    // Clears rage even when it is blocked, but CheckRageValueAndUpdate then sends the UI refresh
    // only if rage is allowed.
    m_RageValue.m_value = ConstantNumValue.Int0.m_value;
    CheckRageValueAndUpdate();
  }

  private bool CheckCanAddRage()
  {
    // The order matters: PVP blocks first, then a cutscene allows rage before the level and
    // world-boss rules are checked.
    bool isCanAdd = true;
    if (RealTimePVPSys.Instance.CheckIsRTPVPState())
    {
      isCanAdd = false;
    }
    else if (CutSceneSys.Instance.CheckIsInCutScene())
    {
      isCanAdd = true;
    }
    else if (CPlayer.GetSelf().m_level < PSkillSys.Instance.skill_unlock_level[PSkillSys.PEERLESS_INDEX])
    {
      isCanAdd = false;
    }
    else if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
    {
      return false;
    }
    return isCanAdd;
  }
}
