/*
 * Keeps four lazily created shared lists of candidate GameObjects and picks attack targets and
 * facing directions from them. Callers register objects with Add, Remove and Clear, and most
 * queries first prune destroyed entries with CheckTargetLegal. GetTargetGB prefers targets in
 * weapon range and within 30 degrees of the caller's Creature facing, falls back to the whole
 * list, and lets GetNearestGB make the final pick. GetAttackRotation and GetAttackDistance build
 * on that pick, while GetNumAccurateRotation and GetCenterTargetObject choose a direction or a
 * center for area skills.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAutoFocusTarget
{
	private static CAutoFocusTarget _m_monsterTarget;

	private static CAutoFocusTarget _m_playerTarget;

	private static CAutoFocusTarget _m_friendTarget;

	private static CAutoFocusTarget _m_friendIncludeSelfTarget;

	private List<GameObject> m_gbList = new List<GameObject>();

	private EventSys m_eventSys;

	/// <summary>
	/// Each accessor creates its instance on first use, and the four instances hold separate lists.
	/// </summary>
	public static CAutoFocusTarget m_monsterTarget => _m_monsterTarget ?? (_m_monsterTarget = new CAutoFocusTarget());

	public static CAutoFocusTarget m_playerTarget => _m_playerTarget ?? (_m_playerTarget = new CAutoFocusTarget());

	public static CAutoFocusTarget m_friendTarget => _m_friendTarget ?? (_m_friendTarget = new CAutoFocusTarget());

	public static CAutoFocusTarget m_friendIncludeSelfTarget => _m_friendIncludeSelfTarget ?? (_m_friendIncludeSelfTarget = new CAutoFocusTarget());

	/// <summary>
	/// Private, so the four static accessors are the only way to get an instance.
	/// </summary>
	private CAutoFocusTarget()
	{
	}

	public static Transform GetCurrentPlayerTransform()
	{
		Transform result = null;
		// There is no break, so when several entries are tagged "Player" the last one wins; with
		// none the result is null.
		for (int i = 0; i < m_playerTarget.m_gbList.Count; i++)
		{
			if (m_playerTarget.m_gbList[i].tag == "Player")
			{
				result = m_playerTarget.m_gbList[i].transform;
			}
		}
		return result;
	}

	public void Add(GameObject gb)
	{
		// Duplicates are ignored, so an object appears at most once through Add.
		if (!m_gbList.Contains(gb))
		{
			m_gbList.Add(gb);
		}
	}

	public void Remove(GameObject gb)
	{
		m_gbList.Remove(gb);
	}

	public void Clear()
	{
		m_gbList.Clear();
	}

	/// <summary>
	/// Unity's overloaded == reports destroyed objects as null. The i-- rechecks the element that
	/// shifts into the freed slot, so [A, null, null, B] loses both nulls.
	/// </summary>
	private void CheckTargetLegal()
	{
		for (int i = 0; i < m_gbList.Count; i++)
		{
			if (m_gbList[i] == null)
			{
				m_gbList.RemoveAt(i);
				i--;
			}
		}
	}

	public List<GameObject> GetTargetList()
	{
		CheckTargetLegal();
		// This is the live shared list, not a copy, so callers that change it change the pool.
		return m_gbList;
	}

	public GameObject GetTargetGB(Transform selfTrans)
	{
		GameObject result = null;
		if (selfTrans == null)
		{
			return null;
		}
		List<GameObject> list = new List<GameObject>();
		CheckTargetLegal();
		// The equipped weapon's range is the default; a Creature on the caller overrides it.
		float attackDistance = EquipSys.Instance.GetCurrentWeaponAttackDistance();
		Creature creature = selfTrans.GetComponent<Creature>();
		if (creature != null)
		{
			attackDistance = creature.GetCurrentWeaponAttackDistance();
		}
		for (int i = 0; i < m_gbList.Count; i++)
		{
			// Without a Creature on the caller there is no facing to compare, so every candidate
			// is skipped and the full-list fallback is used.
			if (TortaDorTools.Get2MonsterDis(selfTrans, m_gbList[i].transform) > attackDistance || selfTrans.GetComponent<Creature>() == null)
			{
				continue;
			}
			Quaternion quaternion = selfTrans.GetComponent<Creature>().m_quaternion;
			// For an almost overlapping target, LookRotation of a near-zero vector is avoided. The
			// facing is kept, so the angle is 0 and the target counts as in front.
			if ((m_gbList[i].transform.position - selfTrans.position).sqrMagnitude > 1E-05f)
			{
				quaternion = Quaternion.LookRotation(m_gbList[i].transform.position - selfTrans.position);
			}
			if (Quaternion.Angle(quaternion, selfTrans.GetComponent<Creature>().m_quaternion) <= 30f)
			{
				list.Add(m_gbList[i]);
			}
		}
		if (list.Count >= 1)
		{
			result = GetNearestGB(list, selfTrans);
		}
		else
		{
			result = GetNearestGB(m_gbList, selfTrans);
		}
		return result;
	}

	/// <summary>
	/// A treasure RTAreaBoss is returned at once, whatever its distance. Traps are skipped. A
	/// type-1 CBroken within 3 is taken without lowering nearestDistance. With a broken object at 2
	/// and a monster at 4 under range 5, the monster still replaces it.
	/// </summary>
	private GameObject GetNearestGB(List<GameObject> gbList, Transform selfTrans)
	{
		GameObject result = null;
		float nearestDistance = float.MaxValue;
		for (int i = 0; i < gbList.Count; i++)
		{
			Creature creature = gbList[i].GetComponent<Creature>();
			if (creature is RTAreaBoss && (creature as RTAreaBoss).IsSelfTreasureMonster())
			{
				result = gbList[i];
				break;
			}
			float distance = TortaDorTools.Get2MonsterDis(selfTrans, gbList[i].transform);
			if (creature is CTrapCreature)
			{
				continue;
			}
			if (creature is CBroken)
			{
				if (gbList[i].GetComponent<CBroken>().m_brokenData.m_type == 1 && distance <= 3f)
				{
					result = gbList[i];
				}
				else
				{
					continue;
				}
			}
			else if (distance <= EquipSys.Instance.GetCurrentWeaponAttackDistance() && distance < nearestDistance)
			{
				result = gbList[i];
				nearestDistance = distance;
			}
		}
		return result;
	}

	public Quaternion GetAttackRotation(Transform selfTrans, Transform targetTrans = null)
	{
		Quaternion result;
		GameObject targetGO = null;
		if (targetTrans != null)
		{
			targetGO = targetTrans.gameObject;
		}
		else
		{
			targetGO = GetTargetGB(selfTrans);
		}
		if (targetGO != null)
		{
			Vector3 direction = targetGO.transform.position - selfTrans.position;
			// Zeroing y keeps the turn horizontal.
			direction.y = 0f;
			if (direction.sqrMagnitude > 1E-05f)
			{
				result = Quaternion.LookRotation(direction);
			}
			else
			{
				result = selfTrans.rotation;
			}
		}
		else
		{
			result = selfTrans.rotation;
		}
		return result;
	}

	public Quaternion GetTouchInputDir(Transform selfTrans)
	{
		return selfTrans.GetComponent<Creature>().m_quaternion;
	}

	public Quaternion GetNumAccurateRotation(Transform selfTrans, float skillDis, Transform targetTrans = null)
	{
		int maxMonsterCount = 0;
		float minAngle = 360f;
		Quaternion rotation = selfTrans.rotation;
		Vector3 position = selfTrans.position;
		Quaternion result = rotation;
		if (targetTrans != null)
		{
			// An explicit target is faced directly, without flattening y.
			return Quaternion.LookRotation(targetTrans.position - selfTrans.position);
		}
		List<GameObject> list = new List<GameObject>();
		list.Clear();
		CheckTargetLegal();
		for (int i = 0; i < m_gbList.Count; i++)
		{
			// Candidates are chosen by planar distance under skillDis.
			if (TortaDorTools.Get2DDistance(m_gbList[i].transform.position, selfTrans.position, TortaDorTools.AxleType.y) < skillDis)
			{
				list.Add(m_gbList[i]);
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			Creature creature = list[j].GetComponent<Creature>();
			if (creature is CBroken || creature is CTrapCreature)
			{
				continue;
			}
			Vector3 direction = list[j].transform.position - position;
			direction.y = 0f;
			// The direction to each candidate is scored by how many in-range entries lie within 30
			// degrees of it. On a tie the earlier direction is kept; with no candidate the current
			// rotation is returned.
			Quaternion quaternion = Quaternion.LookRotation(direction);
			int directionMonsterNum = GetDirectionMonsterNum(position, quaternion, list);
			if (directionMonsterNum > maxMonsterCount)
			{
				maxMonsterCount = directionMonsterNum;
				result = quaternion;
			}
			else if (directionMonsterNum == maxMonsterCount)
			{
				float angle = Quaternion.Angle(Quaternion.LookRotation(list[j].transform.position - position), rotation);
				if (angle < minAngle)
				{
					minAngle = angle;
				}
			}
		}
		return result;
	}

	private int GetDirectionMonsterNum(Vector3 pos, Quaternion rotation, List<GameObject> inDistanceList)
	{
		int monsterCount = 0;
		for (int i = 0; i < inDistanceList.Count; i++)
		{
			Vector3 direction = inDistanceList[i].transform.position - pos;
			direction.y = 0f;
			// The check is inclusive, and broken objects and traps in the list are counted too.
			if (Quaternion.Angle(Quaternion.LookRotation(direction), rotation) <= 30f)
			{
				monsterCount++;
			}
		}
		return monsterCount;
	}

	public float GetAttackDistance(Transform selfTrans)
	{
		GameObject targetGB = GetTargetGB(selfTrans);
		if (targetGB != null)
		{
			return TortaDorTools.Get2MonsterDis(selfTrans, targetGB.transform);
		}
		// Returns 0 when there is no target.
		return 0f;
	}

	public GameObject GetCenterTargetObject(Transform selfTrans, float skillDis)
	{
		float minDistanceSum = float.MaxValue;
		GameObject result = null;
		CheckTargetLegal();
		// Returns null while the level is in the monster stand-by state.
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy)
		{
			for (int i = 0; i < m_gbList.Count; i++)
			{
				Creature creature = m_gbList[i].GetComponent<Creature>();
				if (creature is CBroken || creature is CTrapCreature || TortaDorTools.Get2MonsterDis(selfTrans, m_gbList[i].transform) > skillDis)
				{
					continue;
				}
				// The sum runs over every entry, even those out of range. For objects at 0, 1 and
				// 2 on a line the sums are 3, 2 and 3, so the middle one is picked.
				float distanceSum = GetDistanceSumToOthers(m_gbList[i], m_gbList);
				if (distanceSum < minDistanceSum)
				{
					minDistanceSum = distanceSum;
					result = m_gbList[i];
				}
			}
		}
		return result;
	}

	private float GetDistanceSumToOthers(GameObject center, List<GameObject> targetObject)
	{
		float distanceSum = 0f;
		for (int i = 0; i < targetObject.Count; i++)
		{
			// Compares references so the center adds no distance to itself.
			if (center != targetObject[i])
			{
				distanceSum += TortaDorTools.Get2MonsterDis(center.transform, targetObject[i].transform);
			}
		}
		return distanceSum;
	}
}
