/*
 * Stationary target that always stands by and can vanish a fixed time after spawning. InitPara
 * records the spawn time. When m_isNeedDisapear is set, Update starts a transparency fade on the
 * mesh three seconds before the configured disappear time. At that time it marks the creature
 * dead, destroys it and removes it from the target manager and the monster focus list.
 */
using UnityEngine;

public class WoodTargetAIController : AIController
{
    private Quaternion m_currentDirection;
    private float m_bornTime;
    private bool m_isPlayTween;
    private bool m_isInit;
    public bool m_isNeedDisapear;

    public override void Init()
    {
        base.Init();
        float ranAngel = Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(ranAngel, Vector3.up);
        InitPara();
    }

    public void InitPara()
    {
        m_bornTime = GameRoot.m_gameTime;
        m_isInit = true;
        m_isPlayTween = false;
    }

    protected override void SetAIState(float distance)
    {
        m_currentAiState = AI_State.AS_StandBy;
        base.SetAIState(distance);
    }

    void Update()
    {
        // Update does nothing until InitPara has run.
        if (!m_isInit)
        {
            return;
        }
        //此处3表示在消失前渐变透明的时间
        if (m_isNeedDisapear && GameRoot.m_gameTime - m_bornTime >= ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterDisappear) - 3f && !m_isPlayTween)
        {
            TortaDorUITools.GetTrans(transform, "MeshRenderer").GetComponent<ShaderController>().StartTransparent(true);
            // The flag keeps the fade from being restarted every frame.
            m_isPlayTween = true;
        }

        if (m_isNeedDisapear && GameRoot.m_gameTime - m_bornTime >= ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterDisappear))
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Death;
            ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
            GameTargetManager.CreateInstance().erase(m_creature.key);
            CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
            return;
        }
    }
}
