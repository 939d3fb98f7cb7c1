/*
 * Controls a door collider that escorted NPC movement waits on. Each frame, Update reads the
 * current pass from the game state and switches the box collider between trigger, solid and
 * disabled. The two passed flags are kept equal through SetIsPassed. Once the door is passed,
 * Update sends the NPC-move-ready event a single time, as soon as no monsters or hidden monsters
 * remain in the current pass and batch.
 */
using UnityEngine;

public class CNPCPassDoor : TortaDorMonoBehaviour
{
	public EvalueBool IsPassed;
	
	/// <summary>
	/// Reads the shared IsPassed value, which SetIsPassed keeps in step with m_isPassed.
	/// </summary>
	public bool GetIsPassed()
	{
		return IsPassed.m_value;
	}
	
	public class DoorData
	{
		public int batch = 1;
		public int pass = 1;
		public int level = 1;
	}
	
	/// <summary>
	/// Pass number compared against the game state's current pass in Update; it defaults to 1.
	/// </summary>
	public DoorData m_data = new DoorData();
	
	private Quaternion m_rotation;
	private float posX = 0f;
	
	private NPCPassDoorColider colliderCheckBox;
	public bool m_isFristDoor = false;
	private bool m_needUpdate = true;
	
	/// <summary>
	/// Latch so NPCMoveIsReady is posted only once per door.
	/// </summary>
	public bool m_isSendOpenNextMove = false;
	public bool m_isPassed = false;
	
	
	void Start ()
	{
		IsPassed.m_value = false;
		m_isPassed = IsPassed.m_value;
		gameObject.tag = "Untagged";
	}
	
	/// <summary>
	/// Update reads only m_isPassed, so passing must go through this setter to keep both flags
	/// equal.
	/// </summary>
	public void SetIsPassed(bool isPassed)
	{
		IsPassed.m_value = isPassed;
		m_isPassed = isPassed;
	}
	
	
	
	void OnTriggerEnter (Collider other)
	{
	}
	
	void OnTriggerExit (Collider other)
	{
	}
	
	public void OnDoorLeave ()
	{
		transform.GetComponent<BoxCollider>().isTrigger = false;
	}
	
	/// <summary>
	/// The m_needUpdate latch lets OnDoorLeave run at most once from here.
	/// </summary>
	void updateDoorAnimation()
	{
		if (!m_needUpdate)
		{
			return;
		}
		OnDoorLeave();
		m_needUpdate = false;
	}
	

	void Update ()
	{
		CBaseGameType.state nowState = ((GameState)GameRoot.Instance.GetState (JalvoLiaStateType.GameState)).getCurrentState ();
		BoxCollider graphicCollider = transform.GetComponent<BoxCollider>();
		if (m_isFristDoor)
		{
			if (!m_isPassed)
			{
				graphicCollider.isTrigger = true;
			}
			else
			{
				graphicCollider.isTrigger = false;
			}
		}
		else
		{
			// A later door becomes a trigger only once the game has reached its pass, so it stays
			// inactive until then.
			if (m_data.pass <= nowState.pass && !m_isPassed)
			{
				graphicCollider.enabled = true;
				graphicCollider.isTrigger = true;
			}
			else
			{
				graphicCollider.isTrigger = false;
				graphicCollider.enabled = false;
			}
		}
		
		// Overrides both branches above, so a passed door never keeps a collider.
		if (m_isPassed)
		{
			graphicCollider.enabled = false;
		}
		
		if (!m_isPassed)
		{
			return;
		}
		
		if (GameState.GetGameType() == GameType.TYPE_ActivityGold
   			|| GameState.GetGameType() == GameType.TYPE_ActivityExp)
		{
			return;
		}
		
		// Find(...).GetEnumerator().MoveNext() is false when a result set is empty, so this checks
		// that no monsters or hidden monsters remain in the current pass and batch.
		if (!GameTargetManager.CreateInstance().Find(PointType.PT_Monster, nowState.pass, nowState.batch).GetEnumerator().MoveNext()
		    && !GameTargetManager.CreateInstance().Find(PointType.PT_HideMonster, nowState.pass, nowState.batch).GetEnumerator().MoveNext()
		    && GameState.GetLevelStateType () != GameState.ELevelStateType.Level_Complete
		    && !m_isSendOpenNextMove)
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.NPCMoveIsReady, true);
			if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
			}
			m_isSendOpenNextMove = true;
		}
	}
	
}
