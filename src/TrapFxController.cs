/*
 * A one-shot trap: the first qualifying creature passed to HandleSkillDamage after the object is
 * enabled triggers a circular area hit through the owner's fight logic. It then spawns a
 * level-specific explosion effect where the trap stands, plays a sound and hands the trap back to
 * the resource system. The m_isDamgeDone flag, cleared in Start and OnEnable, keeps a reused
 * instance from firing more than once per activation.
 */
using UnityEngine;

public class TrapFxController : AttackItemCtrl
{
	Transform m_trans;
	Transform m_skillTrans;
	private bool m_isDamgeDone;
    public string m_targetFxName;
    public int m_targetSkillLevel = 0;
	
	void Start()
	{
		base.Start();
		m_trans = transform;
		m_skillTrans = TortaDorUITools.GetTrans(m_trans,"Effect");
		m_isDamgeDone = false;
	}

	void OnEnable()
	{
		m_isDamgeDone = false;
	}

	public void HandleSkillDamage(GameObject hitObject)
	{
		// Outside real-time PVP a dead player does not set off the trap, while dead creatures of
		// other kinds still do.
		if(!m_isDamgeDone)
		{
			Creature creature = hitObject.GetComponent<Creature>();
			if(creature == null)
			{
				return;
			}else if((true != RealTimePVPSys.Instance.CheckIsRTPVPState()) && (creature is CPlayer) && creature.CreatureState == Creature.CreatureGameState.CGS_Death)
			{
				return;
	    	}
			if(m_fightLogicScript != null && m_fightLogicScript.transform != null)
			{
				m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
				m_creaturePos = m_fightLogicScript.transform.position;
			}
			m_fightLogicScript.HandleCircleSkillDamage(m_skillTrans, m_damageRadius, 0, m_skillId);
			m_isDamgeDone = true;

            // For example m_targetFxName "fire" with level 0 gives "fire_bao_1".
            string effectName = m_targetFxName + "_bao_" + (m_targetSkillLevel + 1);

            GameObject attackItem =
                                (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, effectName, RessStorgeType.RST_Never);

            if (attackItem != null)
            {
                NGUITools.SetActive(attackItem, true);
                Transform itemTrans = attackItem.transform;
                // Parenting, zeroing the local pose, then unparenting places the effect at the
                // trap's world position and rotation without it following the trap afterwards.
                itemTrans.parent = m_trans;
                itemTrans.localPosition = Vector3.zero;
                itemTrans.localEulerAngles = Vector3.zero;
                itemTrans.parent = null;
                AttackItemCtrl prefabScript = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(attackItem);
                if (prefabScript != null)
                {
                    prefabScript.Init(m_fightLogicScript, ConstantsData.GetValue(EnumConstants.EC_GunExplodeTime), 0, 0);
                }
            }

            NGUITools.SetActive(gameObject, false);
            ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, gameObject);

            PlayExplodeSound(m_targetSkillLevel);
		}
	}
    private void PlayExplodeSound(int skillLevel)
    {
        if (skillLevel == 0)
        {
            SoundManager.instance.PlaySound(EnumFightCommonSounds.Gun_Explode);
        }
        else
        {
            SoundManager.instance.PlaySound(EnumFightCommonSounds.Gun_Burn);
        }
    }
}
