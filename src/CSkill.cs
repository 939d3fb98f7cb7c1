/*
 * Builds a runtime skill description from two config tables that share one id. Init reads the
 * skill's basic row through ResourceSys and scales times by Constants.TIME_RATIO and speed and
 * distances by Constants.VALUE_RATIO. It then reads the display row and rebuilds the effect,
 * sound, hit, camera, visibility, weapon, buff, warning, movement, summon and collider lists,
 * mostly from ObjectPool objects. Rows that look empty in the table, such as those with a zero or
 * empty key field or a weapon-anim id with no row, are skipped. Clone hands out another pooled
 * CSkill that copies the scalar values and shares every list and the BulletTime with its source.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using zenrelin;

public class CSkill
{
	public int m_id;
	public string m_cSkillName = "";
	public string m_iconName = "";
	public string m_animName = "";
	public string m_desc = "";
	public int m_level;
	public int m_consumeType;// 技能消耗类型 大于0为固定值 小于0位百分比

	/// <summary>
	/// Consume value, total value and cooldown live inside EvalueFloat wrappers. The public float
	/// properties read and write the wrapper's m_value, so Init and Clone never handle the wrapper
	/// itself.
	/// </summary>
	private EvalueFloat _m_consumeValue = new EvalueFloat(0.0f);        // 技能进入cd需要消耗的值
    public float m_consumeValue
	{
		get { return _m_consumeValue.m_value; }
		set { _m_consumeValue.m_value = value; }
	}
	private EvalueFloat _m_consumeTotalValue = new EvalueFloat(0.0f); // 技能释放需要消耗的总值，hp类型为 如果总生命值小于消耗的话，则不可释放。
    public float m_consumeTotalValue
	{
		get { return _m_consumeTotalValue.m_value; }
		set { _m_consumeTotalValue.m_value = value; }
	}
	private EvalueFloat _m_coolDownTime = new EvalueFloat(0.0f);	      // 技能cd时间
    public float m_coolDownTime
	{
		get { return _m_coolDownTime.m_value; }
		set { _m_coolDownTime.m_value = value; }
	}
	/// <summary>
	/// Each Vector2 window is filled from a config list by TortaDorTools.ListToVect2 and then
	/// multiplied by Constants.TIME_RATIO, which scales both components. If the display row is
	/// missing, these windows keep whatever value they held before Init.
	/// </summary>
	public Vector2 m_hardTime;	      // 受击硬值时间
	public Vector2 m_inputTime;	      // 可操作时间
	public float m_duration;	      // 技能持续时间
	public float m_animLength;	      // 技能播放动画的长度，默认1，也就是动画原本的长度
	public float m_moveSpeed;	      // 技能移动速度
	public Vector2 m_superArmorTime;  // 有霸体时间内，人物受到攻击还是可以继续执行动作
	public Vector2 m_pvpSuperArmorTime;  // 有霸体时间内，人物受到攻击还是可以继续执行动作
	public Vector2 m_rtpvpLargeSuperArmorTime;  // 有霸体时间内，人物受到攻击还是可以继续执行动作
	public Vector2 m_meshDisappearTime; // 人物消失时间
	public List<CFx> m_cfx = new List<CFx>();		    	  // 所有的特效
	public List<CSound> m_sound = new List<CSound>();         // 所有的声音
	/// <summary>
	/// Holds one entry per display Attack row with a nonzero ID. Each entry is stamped with this
	/// skill's m_id after its own Init.
	/// </summary>
	public List<CAttackedInfo> m_attckedInfoList = new List<CAttackedInfo>();	// 命中字典
	/// <summary>
	/// Union of the hit sounds of all entries in m_attckedInfoList, with each name kept once in
	/// first-seen order.
	/// </summary>
	public List<string> m_hitSoundNameLs = new List<string>();	// 命中音效
	public int m_isControlDir;		  // 0，方向面板的朝向，1，人物摇杆的朝向
    public List<ShakeCamera> m_shakeCameraList = new List<ShakeCamera>();    // 所有的震屏信息
	public bool m_chargeSkillType;          // 蓄力技能类型，如果是蓄力技能，则按键按下延长蓄力时间
	public float m_chargetSkillTime;	      // 蓄力时间 （停顿时间，蓄力时间，需要放技能后台开启延长时间）需要配置倍率
	public bool m_isChargeSkillDamage;	  // 是否蓄力时间增加技能伤害
	public float m_chargeSkillPrecent;	  // 蓄力技能增加伤害百分比
	public bool m_isLoopSkillLockTarget;  // 是否连招技能锁定目标，换言之是否连招可重新计算方向，用于单机
	/// <summary>
	/// Null unless the display row's BulletTime has a nonzero Last value.
	/// </summary>
	public BulletTime m_bulletTime;
	public List<MeshDisappear> m_meshDisappearList = new List<MeshDisappear>();    // 所有的消失角色信息
	public List<SceneDisappear> m_sceneDisappearList = new List<SceneDisappear>();    // 所有的场景消失信息
	public List<CameraMove> m_cameraMove = new List<CameraMove>();//镜头移动
	public List<WeaponAnim> m_weaponAnimList = new List<WeaponAnim>();    // 武器动画信息列表[拔枪收枪]
    public List<int> m_buffID = new List<int>();    // 释放技能增加的buff
	public List<Warning> m_warningList = new List<Warning>();    // 预警列表
	public List<PositionMove> m_positionMoveList = new List<PositionMove>();    //所有的攻击 [位置控制]
	/// <summary>
	/// Init never writes this, so it stays at 1 unless a caller changes it.
	/// </summary>
	public float m_animSpeed = 1;
	public List<SkillWeaponAnim> m_skillWeaponAnim = new List<SkillWeaponAnim>();    //释放技能的时候，武器动画
	/// <summary>
	/// Skill and attack distances are written at the very end of Init, scaled by VALUE_RATIO. They
	/// are therefore not set when the display row is missing.
	/// </summary>
	public float m_skillDistance;
    public int m_targetType;
    public int m_lockTargetType;
    public float m_atkDistance;
    public int m_skillPri;//技能优先级(取消后摇优先级判定)
    public List<CallEnemy> m_callEnemyList = new List<CallEnemy>();//召唤一个实体
    public float m_rotation;
    public List<IngoreCollider> m_ingoneColliderList = new List<IngoreCollider>();//不受碰撞体积影响
    public List<IngoreCollider> m_pvpIngoneColliderList = new List<IngoreCollider>();//不受碰撞体积影响
    public int m_playRate;
	
	/// <summary>
	/// Fills the object through Init. If no ResSkill row exists for id, the declared defaults
	/// remain: empty strings, zeros and empty lists.
	/// </summary>
	public CSkill(int id, int level = 0)
	{		
		Init(id, level);		
	}	
	
	/// <summary>
	/// Leaves every field at its declared default until Init or Clone fills it.
	/// </summary>
	public CSkill()
	{	
	}
	
	/// <summary>
	/// Returns true only for one or more ASCII digits. For example, "123" is true, while "", "12a"
	/// and "-3" are false. A null argument makes Regex.IsMatch throw ArgumentNullException.
	/// </summary>
	bool IsNumString( string name )
	{
		Regex reg = new Regex(@"^[0-9]+$");
		return reg.IsMatch(name);
	}
	
	/// <summary>
	/// Can run again on the same object: each list is cleared before refilling and m_bulletTime is
	/// reset, so a second call does not append to the first. Two early returns let it stop partway.
	/// </summary>
	public void Init(int id, int level = 0)
	{			
		//1，配置的基本信息
		
		ResourceSys resourceSys = ResourceSys.Instance;
        ResSkill res = (ResSkill)resourceSys.GetEntry<ResSkillList>(id);
		// With no basic row, nothing has been written yet, so every field keeps its prior value.
		if(res == null)
		{
			return;
		}
		// The id comes from the table row rather than the argument. It is copied later into each
		// CAttackedInfo.
		m_id = res.ID;
		m_level = level;
		m_cSkillName = res.Name;
		m_iconName = res.SkillIcon;
		m_animName = res.AnimName;
		m_desc = res.Describe;
		m_consumeType = res.ConsumeType;
		// Consume values use the same TIME_RATIO factor as times, whatever m_consumeType says.
		m_consumeValue = res.ConsumeValue * Constants.TIME_RATIO;
		m_consumeTotalValue = res.ConsumeTotalValue * Constants.TIME_RATIO;
		
		m_coolDownTime = res.CoolDown * Constants.TIME_RATIO;
		m_isControlDir = res.IsControlDir;
		
		//2，配置表现信息
		m_duration = res.Duration * Constants.TIME_RATIO;
        m_animLength = res.AnimLength * Constants.TIME_RATIO;

		// Only a config value of exactly 1 gives true; 0 or 2 gives false. Isroundlocked below
		// follows the same rule.
		m_chargeSkillType = res.ChargeSkill == 1;
		m_chargetSkillTime = res.ChargeSkillTime * Constants.TIME_RATIO;

		m_moveSpeed = res.MoveSpeed * Constants.VALUE_RATIO;
		
		m_isLoopSkillLockTarget = (res.Isroundlocked == 1);
		m_skillPri = res.skillPRI;
        m_rotation = res.rotateAngle;
        m_playRate = res.rate;
		ResSkillDisplay disPlayRes = (ResSkillDisplay)resourceSys.GetEntry<ResSkillDisplayList>(id);
		// Without a display row, the basic fields above are already set. The windows, lists,
		// bullet time, distances and target types keep their previous values.
		if(disPlayRes == null)
		{
			return;
		}
		m_hardTime = TortaDorTools.ListToVect2(disPlayRes.HardTime) * Constants.TIME_RATIO;
		m_inputTime = TortaDorTools.ListToVect2(disPlayRes.InputTime) * Constants.TIME_RATIO;
		m_superArmorTime = TortaDorTools.ListToVect2(disPlayRes.SuperArmorTime) * Constants.TIME_RATIO;
		m_pvpSuperArmorTime = TortaDorTools.ListToVect2(disPlayRes.PVPSuperArmorTime) * Constants.TIME_RATIO;
		m_rtpvpLargeSuperArmorTime = TortaDorTools.ListToVect2(disPlayRes.KPVPSuperArmorTime) * Constants.TIME_RATIO;

		// Rows with no effect Type are skipped. Effect times are passed on unscaled, while sound
		// times below are multiplied by TIME_RATIO.
		m_cfx.Clear();	
		for (int i = 0; i < disPlayRes.Effect.Count; i++)
		{
			ResEffect fRes = disPlayRes.Effect[i];
			if (string.IsNullOrEmpty(fRes.Type))
			{
				continue;
			}
			CFx fx = ObjectPool.PopObject<CFx>();
			fx.Init(fRes.Type, fRes.Time, fRes.Position, fRes.IsRepeat, fRes.disappear, fRes.BuffId, fRes.IsThroughResist, false, fRes.BoneName,fRes.IsRemove);	
			m_cfx.Add(fx);
		}
		
		m_sound.Clear();	
		for (int i = 0; i < disPlayRes.Sound.Count; i++)
		{
			ResSound sRes = disPlayRes.Sound[i];
			if (string.IsNullOrEmpty(sRes.Name))
			{
				continue;
			}
			CSound sound = ObjectPool.PopObject<CSound>();
			sound.Init(sRes.Name, sRes.Time * Constants.TIME_RATIO, sRes.IsRepeat);	
			m_sound.Add(sound);
		}

		m_attckedInfoList.Clear();
		m_hitSoundNameLs.Clear();
		for (int i = 0; i < disPlayRes.Attack.Count; i++)
		{
			ResAttackInfo attackRes = disPlayRes.Attack[i];
			if (attackRes.ID == 0)
			{
				continue;
			}
			CAttackedInfo attackedInfo = ObjectPool.PopObject<CAttackedInfo>();
			// Hit entries receive the level argument of this call, which matches m_level.
			attackedInfo.Init(attackRes.ID, attackRes.Time, level, attackRes.RepeatTime);
            attackedInfo.m_skillId = this.m_id;
            m_attckedInfoList.Add(attackedInfo);
            List<string> bloodSounds = attackedInfo.m_attInfo.m_hitSounds;
			// The Contains check removes duplicates. For example, attacks with sounds [a,b] and
			// [b,c] leave the list as [a,b,c].
			for (int j = 0; j < bloodSounds.Count; j++)
			{
				if (!m_hitSoundNameLs.Contains(bloodSounds[j]))
				{
					m_hitSoundNameLs.Add(bloodSounds[j]);
				}
			}
		}
		
		// 技能释放时候的震屏配置表
		m_shakeCameraList.Clear();
		for (int i = 0; i < disPlayRes.ShakeCamera.Count; i++)
		{
			ResShakeCamera shakeRes = disPlayRes.ShakeCamera[i];

			// 配置表没有数据,则跳过
			if (shakeRes.Value == 0)
			{
				continue;
			}
            
			ShakeCamera shake = ObjectPool.PopObject<ShakeCamera>();
			shake.Init(shakeRes.Time, shakeRes.Value);	
			m_shakeCameraList.Add(shake);
		}

        //技能释放时候的时间慢放
		m_bulletTime = null;
		// BulletTime is built with new, not taken from ObjectPool like the list entries.
		if (disPlayRes.BulletTime.Last != 0)
		{
			m_bulletTime = new BulletTime(disPlayRes.BulletTime);
		}
		
		m_meshDisappearList.Clear();	
		for (int i = 0; i < disPlayRes.MeshDisappear.Count; i++)
		{
			ResSkillMeshDisappear md = disPlayRes.MeshDisappear[i];
			// Disappear rows with EndTime 0 are skipped; scene disappears below use the same rule.
			if (md.EndTime == 0)
			{
				continue;
			}
			MeshDisappear meshDisappear = ObjectPool.PopObject<MeshDisappear>();
			meshDisappear.Init(md);	
			m_meshDisappearList.Add(meshDisappear);	
		}

		m_sceneDisappearList.Clear();	
		for (int i = 0; i < disPlayRes.SceneDisappear.Count; i++)
		{
			ResSkillSceneDisappear sd = disPlayRes.SceneDisappear[i];
			if (sd.EndTime == 0)
			{
				continue;
			}
			SceneDisappear sceneDisappear = ObjectPool.PopObject<SceneDisappear>();
			sceneDisappear.Init(sd);	
			m_sceneDisappearList.Add(sceneDisappear);
		}
		
		m_cameraMove.Clear();			
		for (int i = 0; i < disPlayRes.CameraMove.Count; i++)
		{			
			// A camera move is skipped if either StartTime or Range is 0.
			if (disPlayRes.CameraMove[i].StartTime == 0 || disPlayRes.CameraMove[i].Range == 0)
			{
				continue;
			}
			CameraMove cm = ObjectPool.PopObject<CameraMove>();
			cm.Init(disPlayRes.CameraMove[i]);				
			m_cameraMove.Add(cm);
		}
		
		m_weaponAnimList.Clear();	
		for (int i = 0; i < disPlayRes.WeaponAnim.Count; i++)
		{
			ResSkillDisplayWeaponAnim wa = disPlayRes.WeaponAnim[i];
			// A weapon anim row is skipped only when both times are 0. A row with start 0 and end
			// 5 is kept.
			if (wa.StartTime == 0 && wa.EndTime == 0)
			{
				continue;
			}
			WeaponAnim weaponAnim = ObjectPool.PopObject<WeaponAnim>();
			weaponAnim.Init(wa);	
			m_weaponAnimList.Add(weaponAnim);
		}

        m_buffID.Clear();
        for (int i = 0; i < disPlayRes.BuffId.Count; i++)
        {
            // Zero buff ids are dropped; repeated ids are kept as listed.
            if (disPlayRes.BuffId[i] == 0)
            {
                continue;
            }
            m_buffID.Add(disPlayRes.BuffId[i]);
        }

		m_warningList.Clear();
		for (int i = 0; i < disPlayRes.Warning.Count; i++)
		{
			if (disPlayRes.Warning[i].EndTime == 0)
			{
				continue;
			}
			Warning warning = ObjectPool.PopObject<Warning>();
			warning.Init(disPlayRes.Warning[i]);	
			m_warningList.Add(warning);	
		}

		m_positionMoveList.Clear();	
		for (int i = 0; i < disPlayRes.PositionMove.Count; i++)
		{
			if (disPlayRes.PositionMove[i].StartTime == 0)
			{
				continue;
			}
			PositionMove positionMove = ObjectPool.PopObject<PositionMove>();
			positionMove.Init(disPlayRes.PositionMove[i]);	
			m_positionMoveList.Add(positionMove);
		}

		m_skillWeaponAnim.Clear();
		for (int i = 0; i < disPlayRes.WeaponAnims.Count; i++)
		{
			ResSkillWeaponAnims weaponAnim = disPlayRes.WeaponAnims[i];
            // Each entry needs a second lookup in the weapon-anim table. Ids with no row there are
            // skipped.
            ResWeaponAnim weaponAnimResTemp = (ResWeaponAnim)resourceSys.GetEntry<ResWeaponAnimList>(weaponAnim.Id);
			if(weaponAnimResTemp == null)
			{
				continue;
			}
            SkillWeaponAnim skillWeaponAnim = ObjectPool.PopObject<SkillWeaponAnim>();
            skillWeaponAnim.Init(weaponAnimResTemp.AnimName, weaponAnimResTemp.StartTime,false);
            // Repeat is passed as false to Init and turned on afterwards only when IsRepeat is
            // exactly 1.
            if (weaponAnim.IsRepeat == 1)
            {
                skillWeaponAnim.m_isRepeat = true;
            }
            m_skillWeaponAnim.Add(skillWeaponAnim);
		}


        m_callEnemyList.Clear();
        for (int i = 0; i < disPlayRes.CallEnemy.Count; i++)
        {
            // Summons with id 0 are skipped.
            if (disPlayRes.CallEnemy[i].id == 0)
                continue;
            CallEnemy callEnemy = ObjectPool.PopObject<CallEnemy>();
            callEnemy.Init(disPlayRes.CallEnemy[i]);
            m_callEnemyList.Add(callEnemy);
        }

        m_ingoneColliderList.Clear();
        for (int i = 0; i < disPlayRes.IngoneCollider.Count; i++)
        {
            // The PvE and PvP collider lists are filled the same way from different display
            // columns, and an endTime of 0 skips the row.
            if (disPlayRes.IngoneCollider[i].endTime == 0)
                continue;
            IngoreCollider ingoreCollider = ObjectPool.PopObject<IngoreCollider>();
            ingoreCollider.Init(disPlayRes.IngoneCollider[i]);
            m_ingoneColliderList.Add(ingoreCollider);
        }

        m_pvpIngoneColliderList.Clear();
        for (int i = 0; i < disPlayRes.PVPIngoneCollider.Count; i++)
        {
            if (disPlayRes.PVPIngoneCollider[i].endTime == 0)
                continue;
            IngoreCollider ingoreCollider = ObjectPool.PopObject<IngoreCollider>();
            ingoreCollider.Init(disPlayRes.PVPIngoneCollider[i]);
            m_pvpIngoneColliderList.Add(ingoreCollider);
        }

        m_skillDistance = res.skillrange*Constants.VALUE_RATIO;
        m_atkDistance = res.atkrange*Constants.VALUE_RATIO;

        // Target and lock-target types come straight from the basic row with no scaling.
        m_targetType = res.target;
        m_lockTargetType = res.lockTargetType;
    }
	
	/// <summary>
	/// Returns a pooled copy. Scalar and Vector2 fields are copied by value.
	/// </summary>
	public CSkill Clone()
	{
		CSkill cSkill = ObjectPool.PopObject<CSkill>();
		cSkill.m_id = m_id;
		cSkill.m_level = m_level;
		cSkill.m_cSkillName = m_cSkillName;
		cSkill.m_iconName = m_iconName;
		cSkill.m_animName = m_animName;
		cSkill.m_desc = m_desc;
		cSkill.m_consumeType = m_consumeType;
		// Assigning through the properties writes into the clone's own EvalueFloat wrappers, not
		// the source's.
		cSkill.m_consumeValue = m_consumeValue;
		cSkill.m_consumeTotalValue = m_consumeTotalValue;
		cSkill.m_coolDownTime = m_coolDownTime;

		cSkill.m_isControlDir = m_isControlDir;
		cSkill.m_duration = m_duration;
        cSkill.m_animLength = m_animLength;
		cSkill.m_chargeSkillType = m_chargeSkillType;
		cSkill.m_chargetSkillTime = m_chargetSkillTime;
		cSkill.m_moveSpeed = m_moveSpeed;
		cSkill.m_isLoopSkillLockTarget = m_isLoopSkillLockTarget;
		cSkill.m_skillPri = m_skillPri;
        cSkill.m_rotation = m_rotation;

		cSkill.m_hardTime = m_hardTime;
		cSkill.m_inputTime = m_inputTime;
		cSkill.m_superArmorTime = m_superArmorTime;
		cSkill.m_pvpSuperArmorTime = m_pvpSuperArmorTime;
		cSkill.m_rtpvpLargeSuperArmorTime = m_rtpvpLargeSuperArmorTime;
		// From here on, lists and m_bulletTime are assigned by reference. Adding to, removing
		// from, or re-Initting either object's lists changes them for both objects.
		cSkill.m_cfx = m_cfx;
		cSkill.m_sound = m_sound;
		cSkill.m_attckedInfoList = m_attckedInfoList;
		cSkill.m_hitSoundNameLs = m_hitSoundNameLs;
        cSkill.m_shakeCameraList = m_shakeCameraList;
		cSkill.m_bulletTime = m_bulletTime;
		cSkill.m_meshDisappearList = m_meshDisappearList;
		cSkill.m_sceneDisappearList = m_sceneDisappearList;
		cSkill.m_cameraMove = m_cameraMove;
		cSkill.m_weaponAnimList = m_weaponAnimList;
        cSkill.m_buffID = m_buffID;
		cSkill.m_warningList = m_warningList;
        cSkill.m_positionMoveList = m_positionMoveList;
		cSkill.m_skillWeaponAnim = m_skillWeaponAnim;
        cSkill.m_callEnemyList = m_callEnemyList;
        cSkill.m_ingoneColliderList = m_ingoneColliderList;
        cSkill.m_pvpIngoneColliderList = m_pvpIngoneColliderList;
        cSkill.m_skillDistance = m_skillDistance;
        cSkill.m_atkDistance = m_atkDistance;
        cSkill.m_playRate = m_playRate;
        cSkill.m_targetType = m_targetType;
        cSkill.m_lockTargetType = m_lockTargetType;
		return cSkill;
	}
}
