/*
 * A creature used as a card unit. Its trigger buffs also go to the buff system, always with cause
 * None. Init stores the data, enters idle, and starts the AI if present. It then attaches a ground
 * ring effect chosen by team and sets the card creature layer.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class CCardCreture : Creature
{
    public MonsterData m_monsterData;

    protected override void AddTriggerTempBuff(BuffData buffObj, Creature selfCre, Creature carrierCre, Creature targetCre, Creature fromCre, BuffCauseType causeType = BuffCauseType.None)
    {
        base.AddTriggerTempBuff(buffObj, selfCre, carrierCre, targetCre, fromCre, causeType);
        CBuffSys.Instance.AddCreatureTriggerBuff(buffObj, selfCre, carrierCre, targetCre, fromCre, BuffCauseType.None);
    }

    public void Init(MonsterData monsterData, PVPTeam team = PVPTeam.self)
    {
        base.m_creatureData = monsterData;
        this.m_monsterData = monsterData;
        base.m_creatureGameState = Creature.CreatureGameState.CGS_Idle;
        // The animation manager and fight logic may be absent; each step runs only when its object
        // exists.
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
        // Teams other than self get the enemy ring; self gets the friendly ring.
        GameObject targetResource = (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, (team != PVPTeam.self) ? "fx_direnquan" : "fx_youjunquan", RessStorgeType.RST_Never, false, null);
        NGUITools.SetActive(targetResource, true);
        Transform ringTrans = targetResource.transform;
        // The ring becomes a child at the creature's local origin, with scale one.
        ringTrans.parent = base.transform;
        ringTrans.localPosition = Vector3.zero;
        ringTrans.localScale = Vector3.one;
        WindowRoot.SetLayer(base.gameObject, LayerMask.NameToLayer("CardCreature"));
        base.transform.localScale = Vector3.one;
    }
}
