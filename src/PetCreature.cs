/*
 * Holds a pet's scene-side state. Init links the pet to its master's components, prepares loading
 * and the PetController, and registers a scene-entry handler. Each LateUpdate steps manual
 * movement and, while the pet is alive, corrects its height. Local damage is capped per hit and
 * reported to PetSys, while server HP replaces it outright; both paths then run CheckDeath. Death
 * clears combat state once, and the end of the death animation raises events and asks PetSys to
 * destroy the pet by key. Release removes the scene object and returns the data to the pool.
 */
using System;
using UnityEngine;

/// <summary>
/// 宠物本体类.
/// </summary>
public class PetCreature : Creature
{
	public PetData m_petData;
	public Creature m_masterCreature;
	public SceneObject m_masterSo;
	/// <summary>
	/// Master game object. The controller's distance checks use its transform.
	/// </summary>
	public GameObject m_masterGB;
    public PetLoadingController m_loadController;
	
	/// <summary>
	/// Cap factor for a single hit in SyncDamaged, recomputed by Init from PetMaxDamagePercent.
	/// </summary>
	private float m_maxDamage = ConstantNumValue.Float1.m_value;
	
	void Start ()
	{
		base.Start();
	}
	
    public void Init(PetData monsterData, GameObject masterGB)
	{
		// The data is set before the PetController's Init runs, because that Init reads
		// m_creatureData.
		m_creatureData = monsterData;
		m_petData = monsterData;
		
		m_creatureGameState = CreatureGameState.CGS_Idle;
		if ( masterGB != null)
		{
			m_masterCreature = masterGB.GetComponent<Creature>();
			m_masterSo = masterGB.GetComponent<SceneObject>();
			m_masterGB = masterGB;
		}

        InitLoadController();
		
		/// 设置主人
		if ( m_masterCreature != null && m_masterSo != null)
		{
			// When the master has both components, the Creature is kept and the SceneObject
			// dropped, so CheckMasterLegal then depends on the master's death state.
			m_masterSo = null;
		}
		if ( m_animMgr != null)
		{
			m_animMgr.PlayIdle(1f);
		}
		
		if ( m_fightLogic != null)
		{
			(m_fightLogic as PetController).Init();
		}
		if ( m_currentTrans == null)
		{
			m_currentTrans = transform;
		}
		// The table's model size scales the pet evenly on all axes.
		transform.localScale = monsterData.m_scale * Vector3.one;
		/// 添加事件
		EventSys.Instance.AddHander(EEventType.Pet_UpScene, (eventId, p1, p2) =>
		{
			// On Pet_UpScene, if the master is auto-fighting, PetSys is asked to force the pet
			// onto the master's current target.
			if ( m_masterCreature != null && m_masterCreature.m_fightLogic != null && m_masterCreature.m_fightLogic.m_fightState == FightState.AUTO)
			{
				PlayerController player = m_masterCreature.m_fightLogic as PlayerController;
				PetSys.Instance.NotifyPetSetTarget(m_masterCreature.m_rid, player.TargetCreature, true);				
			}
		});
		// The factor is the PetMaxDamagePercent constant multiplied by ConstantNumValue.Float0_01.
		m_maxDamage = ConstantsData.GetValue(EnumConstants.PetMaxDamagePercent) * ConstantNumValue.Float0_01.m_value;
	}

    private void InitLoadController()
    {
        if (m_loadController == null)
        {
            m_loadController = new PetLoadingController();
            m_loadController.CurGB = gameObject;
        }

        // For the local account's pet, or when there is no data, the loading level is reset to 0
        // and then set to 15.
        if (m_petData == null || m_petData.m_masterRoleID == CAccMgr.Instance.RID)
        {
            m_loadController.m_loadingLevel = 0;
            m_loadController.SetLoadingLevel(15, false);
        }
    }
	
	void LateUpdate()
	{
		// Movement runs before the height correction, so the corrected height applies to the new
		// position.
		HandleAnimalMove();

		if ( m_creatureGameState != CreatureGameState.CGS_Death)
		{
			CorrectHeight(m_currentTrans);
		}
	}
	
	/// <summary>
	/// 受到伤害时进行的处理.
	/// </summary>
	/// <param name="damage">伤害. 为-1时不处理.</param>
	new public void SyncDamaged(int damage = -1)
	{
		if( m_creatureGameState == CreatureGameState.CGS_Death)
		{
			return;
		}
		// -1, the default, marks a call with no damage to apply.
		if ( damage == -1)
		{
			return;
		}
		if ( m_isInvincible)
		{
			return;
		}
		// Example: with m_maxHP 1000 and a factor of 0.3, a hit of 1500 is cut to 300.
		if (damage > m_creatureData.m_maxHP * m_maxDamage)
		{
			damage = (int)(m_creatureData.m_maxHP * m_maxDamage);
		}
		m_creatureData.m_currentHP -= damage;
		m_petData.m_isShowHP = true;
		PetSys.Instance.AddSelfPetDamaged(m_petData.m_masterRoleID,m_petData.m_petKey.m_petID,damage,m_creatureData.m_currentHP);
		OpenHighLight();
		CheckDeath();
	}
	
	/// <summary>
	/// Syncs the svr damaged.
	/// </summary>
	/// <param name="syncHp">Sync hp.</param>
	new public void SyncSvrDamaged(long syncHP)
	{
		if ( m_creatureGameState == CreatureGameState.CGS_Death)
		{
			return;
		}
		// Server HP replaces the local value with no cap, and a dead pet ignores it.
		m_creatureData.m_currentHP = syncHP;
		CheckDeath();
	}
	
	/// <summary>
	/// 死亡检查.
	/// </summary>
	protected void CheckDeath()
	{
		// HP at or below 0 triggers death. Otherwise a visible HP bar receives an update event.
		if ( m_creatureData.m_currentHP <= 0)
		{
			HandleDeath();
		}
		else if (m_petData.m_isShowHP)
		{
			EventSys.Instance.AddEventNow(EEventType.PetAddOrUpdateHP,m_petData,m_petData.m_isShowHP);
		}			
	}
	
	/// <summary>
	/// 重写显示高亮.
	/// </summary>
	protected override void OpenHighLight()
	{
		// Highlighting is skipped while the country war guard HP title is shown.
		if (CountryWarSys.Instance != null && CountryWarSys.Instance.CheckShowGuardHPTitle(true))
		{
			return;
		}
		for (int i=0;i<m_highLightList.Count;i++)
		{
			m_highLightList[i].HightLightOn();
		}
	}
	
		/// <summary>
	/// 处理动物运动.
	/// </summary>		
	protected override bool HandleAnimalMove()
	{
		
		if ( CreatureState == CreatureGameState.CGS_Move && m_speed>0)
		{
			// Turns within 22.5 degrees are smoothed, with a factor of deltaTime×20 per frame.
			// Wider turns snap at once.
			if( Quaternion.Angle( m_currentTrans.rotation,m_quaternion) <= 22.5f)
			{
				m_currentTrans.rotation = Quaternion.Slerp( m_currentTrans.rotation, m_quaternion, Time.deltaTime*20);
			}
			else
			{
				m_currentTrans.rotation = m_quaternion;
			}
			Vector3 tempvec3 = m_currentTrans.TransformDirection(Vector3.forward);
			// Example: speed 4, m_moveSpeedAdd 1 and deltaTime 0.02 move the pet 0.08 units
			// forward this frame.
			tempvec3 = tempvec3 * m_speed * m_creatureData.m_moveSpeedAdd;
			
			m_currentTrans.position += tempvec3 * Time.deltaTime;
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 释放.
	/// </summary>
	public void Release()
	{
		// Exceptions are logged and not rethrown, so any step after a failure is skipped.
		try
		{
			// With no transform, nothing is removed, destroyed or pooled.
			if ( _m_currentTrans != null)
			{
				CAutoFocusTarget.m_monsterTarget.Remove(_m_currentTrans.gameObject);
				ResourceAdaptImp.Instance.Destroy(RessType.RT_Pet,_m_currentTrans.gameObject, null);
				PetSys.Instance.ClearPassiveSkillBuf(m_masterCreature, m_petData);
				EventSys.Instance.AddEventNow(EEventType.Pet_RemoveHP,m_petData);
				ObjectPool.PushObject(m_petData);
			}
		}
		catch(Exception e)
		{
			CDebug.LogError(e.ToString());
		}
	}
	
	/// <summary>
	/// 处理死亡.
	/// </summary>
	public override void HandleDeath()
	{
		// The guard makes repeated death calls do nothing.
		if ( CreatureState == CreatureGameState.CGS_Death)
		{
			return;
		}
		m_isDizziness = false;
		m_isFrozen = false;
		m_attackedInfoList.Clear();
		m_fightLogic.ClearAttack(true);
		// The cast to MonsterData holds because PetData derives from it.
		SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise);
		CreatureState = CreatureGameState.CGS_Death;	
		/// 清除GameObjBuff和Buff
		ClearCurrrentBuffList();
	}
	
	/// <summary>
	/// 处理死亡动画结束.
	/// </summary>
	protected override void HandleDieAnimEnd()
	{
		m_animMgr.AnimState = CreatureGameState.CGS_Death;
		if ( PetSys.Instance.IsSelfPet(m_petData))
		{
			// The local account's pet raises Pet_Die. Another player's pet in PVP instead gets a
			// cooldown and an event to bring out that player's next pet.
			EventSys.Instance.AddEvent(EEventType.Pet_Die,m_petData.m_petKey);
		}
		else if ( GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState)
		{
			PetSys.Instance.AddDeathPetCoolDown(m_petData.m_petKey);
			//通知服务器自己的宠物上场
			EventSys.Instance.AddEvent(EEventType.Pet_PVPOtherPlayerNextPetGoUp);
		}
		// Destruction is requested in every case, after the events above.
		PetSys.Instance.DestroyObject(m_petData.m_petKey);
	}	
}
