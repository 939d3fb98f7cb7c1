/*
 * Shows or hides the parent's Root_node child, plus its shadow for NPCs and players that had one
 * active, as the renderer enters or leaves camera view for those two types. For any type, it also
 * hides the child 0.18 s after Init if m_cameraDic is still empty.
 */
using System.Collections.Generic;
using UnityEngine;
public class SceneLODVisible : MonoBehaviour
{
	public bool m_isStartNeedCulledCheck = true;
	public long m_id;
	public SceneObjectType m_type;
	public string m_typeId;

	public const float RefreshTime = 0.1f;
	private const float FirstCheckTime = 0.18f;
	public float m_time = RefreshTime;

	public Transform m_prent;
	private Transform m_shadow;
	public bool m_needShadow;
	public Dictionary<string, int> m_cameraDic = new Dictionary<string, int>();
	public bool m_isMainCamera = false;
	public bool m_isCulled = false;

	public void Init(long id, SceneObjectType type = SceneObjectType.None)
	{
		m_id = id;
		m_type = type;
		// For example, a Player with id 42 gives "Player_42".
		m_typeId = type + "_" + m_id;

		m_prent = transform.parent;
		m_shadow = TortaDorUITools.GetTrans(m_prent, "shadow");

		if(type == SceneObjectType.NPC || type == SceneObjectType.Player)
		{
			if(m_shadow != null && m_shadow.gameObject.activeSelf)
			{
				m_needShadow = true;
			}
		}
		// One-off check: with no camera entry recorded, the object starts hidden.
		TimerSys.Instance.AddTimerEventByLeftTime(() =>
		{
			if(m_cameraDic.Count == 0)
			{
				SetObjectState(false);
			}
		},FirstCheckTime);
	}

	private void OnBecameInvisible()
	{
		// These Unity visibility callbacks act only for NPCs and players.
		if(m_type == SceneObjectType.NPC || m_type == SceneObjectType.Player)
		{
			SetObjectState(false);
		}
	}

	private void OnBecameVisible()
	{
		if(m_type == SceneObjectType.NPC || m_type == SceneObjectType.Player)
		{
			SetObjectState(true);
		}
	}

	private void SetObjectState(bool enable)
	{
		Transform rootNode = TortaDorUITools.GetTrans(m_prent, "Root_node");
		if(rootNode == null)
		{
			return;
		}

		TortaDorUITools.SetActive(rootNode, enable);
		if(m_needShadow)
		{
			TortaDorUITools.SetActive(m_shadow, enable);
		}
		m_isCulled = !enable;
		// Each state change clears the camera record and restarts m_time.
		m_cameraDic.Clear();
		m_time = RefreshTime;
	}
}
