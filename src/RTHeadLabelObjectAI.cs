/*
 * Moves a label object toward a target point and stops it there. Start binds the transform and the
 * RTHeadLabelCreature component before Init, which needs that component and does not call
 * base.Init.
 */
using UnityEngine;
using tortador;

public class RTHeadLabelObjectAI : RTObjectAI
{
    private RTHeadLabelCreature m_rtCreature;
    public Vector3 m_targetPos = Vector3.zero;
    private Vector3 m_moveDir = Vector3.zero;

	// Use this for initialization
	void Start () 
    {
        m_currentTrans = transform;
        m_rtCreature = gameObject.GetComponent<RTHeadLabelCreature>();
        m_creature = m_rtCreature;
        Init();
	}

    protected override void Init()
    {
        m_moveDir = Vector3.zero;
        m_targetPos = Vector3.zero;
        m_rtCreature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    public void SetIdle()
    {
        m_rtCreature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        m_targetPos = m_currentTrans.position;
    }

    public override void MoveToPos(Vector3 position)
    {
        base.MoveToPos(position);
        m_targetPos = position;
        // The direction is normalized before y is cleared, so it is not unit length when heights
        // differ: (3,4,0) becomes (0.6,0.8,0) and then (0.6,0,0).
        m_moveDir = (m_targetPos - m_currentTrans.position).normalized;
        m_moveDir.y = 0;
    }

	// Update is called once per frame
	void Update () 
    {
        // Once IsGetPosition reports the target reached along m_moveDir, SetIdle ends the move.
        if (m_rtCreature.CreatureState == Creature.CreatureGameState.CGS_Move && TortaDorTools.IsGetPosition(m_currentTrans.position, m_targetPos, m_moveDir, 1))
        {
            SetIdle();
        }
	}
}
