/*
 * Switches a pet's visual parts on and off from a bit-packed loading level and keeps its HP bar in
 * step through events. The creature and controller components are looked up lazily and cached once
 * the instance GameObject exists.
 */
using UnityEngine;

public class PetLoadingController : CreatureLoadingController {
	private PetCreature _m_creature;
	private PetCreature m_creature {
		get {
			if (_m_creature == null && m_instanceObject.m_GameObject != null) {
				_m_creature = m_instanceObject.m_GameObject.GetComponent<PetCreature>();
			}
			return _m_creature;
		}
	}

	private PetController _m_aiController;
	private PetController m_aiController {
		get {
			if (_m_aiController == null && m_instanceObject.m_GameObject != null) {
				_m_aiController = m_instanceObject.m_GameObject.GetComponent<PetController>();
			}
			return _m_aiController;
		}
	}

	private Vector3 m_lastPos = new Vector3(0, 0, 0);
	private bool m_loadLevelChange = false;

	public override void SetLoadingLevel(int level, bool isForceUpdate = false) {
		if (m_loadingLevel == level) return;
		m_loadingLevel = level;
		// This is set before the null checks, so a level change made before the object has loaded
		// still forces an HP bar update on the next blood-state call.
		m_loadLevelChange = true;
		if (m_instanceObject.m_GameObject == null || m_creature == null || m_aiController == null) {
			return;
		}
		if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Death) {
			// Bit 3 controls the model, bit 2 the weapon, bit 1 the skill and bit 0 the blood bar.
			// Level 9 (binary 1001) shows the model and HP bar and hides the weapon and skill.
			LoadLevelModelState((level >> 3 & 0x1) == 1);
			LoadLevelWeaponState((level >> 2 & 0x1) == 1);
			LoadLevelSkillState((level >> 1 & 0x1) == 1);
			LoadLevelBloodState((level & 0x1) == 1);
		} else {
			 // A dead pet only has its HP bar removed, and only when the level has dropped to zero
			 // or below.
			 if (m_loadingLevel <= 0) {
				LoadLevelBloodState(false);
			}
		}
	}

	protected override void LoadLevelObjState(bool state) {
	}

	protected override void LoadLevelBloodState(bool state) {
		if (m_creature != null) {
			PetCreature creature = m_creature;
			if (creature != null) {
				// The decision is made from m_loadingLevel, not from the state argument. The
				// add-or-update event is sent only when the pet has moved since the last call or
				// the level has changed.
				if (m_loadingLevel > 0) {
					bool isMove = false;
					if (!object.Equals(m_lastPos, creature.transform.position)) {
						m_lastPos = creature.transform.position;
						isMove = true;
					}
					if (isMove || m_loadLevelChange) {
						EventSys.Instance.AddEventNow(EEventType.PetAddOrUpdateHP, creature.m_petData, creature.m_petData.m_isShowHP);
						m_loadLevelChange = false;
					}
				} else {
					EventSys.Instance.AddEventNow(EEventType.Pet_RemoveHP, creature.m_petData, null);
				}
			}
		}
	}
}
