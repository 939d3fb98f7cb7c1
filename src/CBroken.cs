/*
 * A destructible enemy that dies on its first attack. Each frame, Update takes one queued attack,
 * plays its damage and death sounds, sets the death state, and may drop items. A
 * TeamFubenRewardBoxDie event also sets death directly. When the die animation ends, it leaves
 * targeting and the target manager, disables its colliders and is destroyed after 1.6 s, except
 * for one ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class CBroken : Creature
{
    public MonsterData m_brokenData;
    private bool isDie;
    private BoxCollider m_collider;

    public void Init(MonsterData brokenData)
    {
        base.m_creatureData = brokenData;
        this.m_brokenData = brokenData;
        CAutoFocusTarget.m_monsterTarget.Add(base.gameObject);
        base.gameObject.layer = LayerMask.NameToLayer("Enemy");
        base.gameObject.tag = "Enemy";
        // Every instance that ran Init sets its own death state when this event fires, whatever
        // the event arguments are.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenRewardBoxDie, delegate (EEventType eventId, object p1, object p2) {
            this.m_creatureGameState = CreatureGameState.CGS_Death;
        });
        this.m_collider = base.GetComponent<BoxCollider>();
    }

    protected override void HandleDieAnimEnd()
    {
        CAutoFocusTarget.m_monsterTarget.Remove(base.gameObject);
        GameTargetManager.CreateInstance().erase(base.key);
        this.m_creatureGameState = Creature.CreatureGameState.CGS_Death;
        this.m_animMgr.AnimState = Creature.CreatureGameState.CGS_Death;
        Transform trans = TortaDorUITools.GetTrans(base.transform, "NoneIngore");
        if (trans != null)
        {
            trans.GetComponent<BoxCollider>().enabled = false;
        }
        // For any ID other than 0xf5fc, the object is destroyed 1.6 s later; with that ID it is
        // left in the scene.
        if (this.m_brokenData.m_ID != 0xf5fc)
        {
            UnityEngine.Object.Destroy(base.gameObject, 1.6f);
        }
        if (this.m_collider != null)
        {
            this.m_collider.enabled = false;
        }
        base.HandleDieAnimEnd();
    }

    protected void Update()
    {
        // Queued attacks are handled here before the base update runs.
        this.UpdateAttacked();
        base.Update();
    }

    private void UpdateAttacked()
    {
        // isDie lets this block run only once, so any later attacks stay in the queue.
        if ((this.m_attackedInfoList.Count > 0) && !this.isDie)
        {
            this.isDie = true;
            // Clears the leftover movement distance.
            base.m_leftMoveDistance = 0f;
            base.m_currAttackedInfo = this.m_attackedInfoList.Dequeue();
            string randomDamageSound = base.GetRandomDamageSound(base.m_currAttackedInfo.m_attInfo);
            SoundManager.instance.PlayGameStateSound(randomDamageSound, -1, false, null);
            this.m_creatureGameState = Creature.CreatureGameState.CGS_Death;
            CFightInfoSys gameSystem = GameRoot.GetGameSystem<CFightInfoSys>();
            int id = ((MonsterData) base.m_creatureData).m_ID;
            // Items drop only outside team dungeons, and only when addKillMonsterID returns true
            // for this ID.
            if ((GameState.GetGameType() != GameType.TYPE_TeamFuBen) && gameSystem.addKillMonsterID(id, false))
            {
                int level = ((MonsterData) base.m_creatureData).m_level;
                GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop(id, level, base.m_currentTrans.position);
            }
            this.PlayDeadSound();
            // Both collider lookups are null-checked, so a missing component is skipped.
            BoxCollider boxCollider = base.transform.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
            CharacterController controller = base.transform.GetComponent<CharacterController>();
            if (controller != null)
            {
                controller.enabled = false;
            }
        }
    }

    private void PlayDeadSound()
    {
        // Plays nothing when the data is null, is not MonsterData, or has a null or empty death
        // voice.
        if ((base.m_creatureData != null) && (base.m_creatureData is MonsterData))
        {
            string deadSound = ((MonsterData) base.m_creatureData).m_deadVoise;
            if ((deadSound != null) && !deadSound.Equals(""))
            {
                SoundManager.instance.PlayGameStateSound(((MonsterData) base.m_creatureData).m_deadVoise, -1, false, null);
            }
        }
    }
}
