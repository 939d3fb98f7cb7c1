/*
 * Manages how much of one real-time world object is loaded. A loading level is split into four bit
 * flags that switch the model, weapon, skill and HP-bar parts on or off. The RTObject and
 * RTObjectAI components are found on the instance's GameObject when first needed and then cached.
 * The HP bar is handled only through add/update and remove events, and the player's locked target
 * is forced to the full level.
 */
using UnityEngine;

public class RTObjectLoadController : CreatureLoadingController
{
	private RTObject _m_creature;
	private RTObject m_creature
	{
		get
		{
			// The lookup repeats on each access until a component is found; after that the cached
			// reference is returned without checking the GameObject again.
			if (_m_creature == null && m_instanceObject.m_GameObject!= null)
			{
				_m_creature = m_instanceObject.m_GameObject.GetComponent<RTObject>();
			}
			return _m_creature;
		}
	}

	private RTObjectAI _m_aiController;
	private RTObjectAI m_aiController
	{
		get
		{
			if (_m_aiController == null && m_instanceObject.m_GameObject!= null)
			{
				_m_aiController = m_instanceObject.m_GameObject.GetComponent<RTObjectAI>();
			}
			return _m_aiController;
		}
	}

	/// <summary>
	/// Set on every level change and cleared once an HP add/update event has been sent, so the next
	/// HP-bar update posts even if the object has not moved.
	/// </summary>
	bool m_loadLevelChange = false;

	public RTObjectLoadController()
	{
		
	}

    /// <summary>
    /// Position sent with the last HP event; a different position triggers a fresh update.
    /// </summary>
    private Vector3 m_lastPos = new Vector3(0, 0, 0);

	//设置加载等级
	public override void SetLoadingLevel(int level, bool isForceUpdate = false)
	{
        //加载优先级: 模型，武器，技能，血条
        if(CheckIsLockedTarget())
        {
            // 15 is binary 1111, which turns on all four parts.
            level = 15;
        }
		if (m_loadingLevel == level)
		{
			return;
		}
		m_loadingLevel = level;
		// Set before the readiness check below, so a level change that arrives before the object
		// exists still forces the next HP event.
		m_loadLevelChange = true;
		if (m_instanceObject.m_GameObject == null || m_creature == null || m_aiController == null)
		{
			return;
		}

		// Bit 3 is model, bit 2 weapon, bit 1 skill and bit 0 HP bar; for example, level 9 (1001)
		// loads the model and HP bar but not the weapon or skill.
		if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
		{
			//模型
			LoadLevelModelState(((level>>0x03) & 0x1) == 1);
			//武器
			LoadLevelWeaponState(((level>>0x02) & 0x1) == 1);
			//技能
			LoadLevelSkillState(((level>>0x01) & 0x1) == 1);
			//血条
			LoadLevelBloodState((level & 0x1) == 1);
		}
		else
		{
			// A dead object is only touched once its level drops to zero or below, and then only
			// to remove its HP bar.
			if (m_loadingLevel <= 0)
			{
				LoadLevelBloodState(false);
			}
		}
	}

	//加载时物体显示状态
	protected override void LoadLevelObjState(bool state)
	{
		base.LoadLevelObjState(state);
		m_creature.enabled = state;
		m_aiController.enabled = state;
	}

	protected override void LoadLevelBloodState(bool state)
	{
		if (m_creature != null)
		{
			RTObject creature = m_creature;
			if (creature != null)
			{
				// Only these five object types get an HP bar; other types are left alone.
				if (creature.m_rtType == RTObjectMainMgr.RTObjectType.Monster||
				    creature.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature||
				    creature.m_rtType == RTObjectMainMgr.RTObjectType.BusinessCar||
				    creature.m_rtType == RTObjectMainMgr.RTObjectType.RTAreaBoss||
					creature.m_rtType == RTObjectMainMgr.RTObjectType.GiftBox)
				{
					// The decision reads m_loadingLevel, not the state argument, so any positive
					// level keeps the bar even when bit 0 is clear.
					if (m_loadingLevel > 0)
					{
						bool isChange = false;		//是否位置改变
						if (!m_lastPos.Equals(creature.transform.position))
						{
							m_lastPos = creature.transform.position;
							isChange = true;
						}
						if (isChange || m_loadLevelChange)
						{
							EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP, creature.m_rtObjectData, creature.m_rtObjectData.m_isShowHP);
							m_loadLevelChange = false;
						}
					}
					else
					{
						EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterRemoveHP, creature.m_rtObjectData);
					}
				}
			}
		}
	}

    private bool CheckIsLockedTarget()
    {
        if (CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.m_fightLogic != null)
        {
            RTObject target = (CPlayer.GetSelf().m_player.m_fightLogic as PlayerController).TargetCreature as RTObject;
            if (target != null && m_creature != null)
            {
                // Objects are matched by ID rather than by reference.
                if (target.m_rtObjectData.m_ID == m_creature.m_rtObjectData.m_ID)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
