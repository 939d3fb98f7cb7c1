/*
 * An invincible creature used in cutscenes. Init sets its data, idle state and AI. When the die
 * animation ends, a boss-quality creature sinks 2 units over 4 s and remains. Any other creature
 * spawns a hit_death effect and is destroyed. Both kinds leave the focus list and the target
 * manager.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class CCutSceneCreature : Creature
{
    public MonsterData m_monsterData;

    public void Init(MonsterData monsterData)
    {
        base.m_creatureData = monsterData;
        this.m_monsterData = monsterData;
        base.m_creatureGameState = Creature.CreatureGameState.CGS_Idle;
        // Invincible from the start.
        base.m_isInvincible = true;
        if (this.m_animMgr != null)
        {
            this.m_animMgr.PlayIdle(1f);
        }
        if (this.m_fightLogic != null)
        {
            ((AIController) this.m_fightLogic).Init();
        }
        if (this.m_currentTrans == null)
        {
            this.m_currentTrans = base.transform;
        }
    }

    protected override void HandleDieAnimEnd()
    {
        // Compares quality against the boss threshold. For example, a creature at y = 0 tweens
        // down to y = -2 over 4 s instead of being destroyed.
        if (this.m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            Vector3 to = new Vector3(this.m_currentTrans.position.x, this.m_currentTrans.position.y - 2f, this.m_currentTrans.position.z);
            TweenPosition.Begin(base.gameObject, 4f, to);
        }
        else
        {
            base.AddFx("hit_death", 1.5f, this.m_currentTrans, Vector3.zero, false);
            ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, base.gameObject, null);
        }
        CAutoFocusTarget.m_monsterTarget.Remove(base.gameObject);
        GameTargetManager.CreateInstance().erase(base.key);
        base.m_creatureGameState = Creature.CreatureGameState.CGS_Death;
        this.m_animMgr.AnimState = Creature.CreatureGameState.CGS_Death;
        base.HandleDieAnimEnd();
    }
}
