/*
 * Moves a car object along a path using one AI state, RTPathMoveState. RegisterAIState creates it,
 * and GetStateByType returns it for PathMove only. Update ticks that state before the base update.
 * MoveToPos sets facing and a fixed speed from the car data.
 */
using UnityEngine;

public class RTBusinessCarAI : RTObjectAI
{
    protected RTBusinessCar m_rtCar;
    protected RTPathMoveState m_serverMoveState;

	// Use this for initialization
	void Start () 
    {
        base.Start();
        Init();
	}

    protected override void Init()
    {
        base.Init();
        CurStateType = StateType.None;
        m_rtCar = m_creature as RTBusinessCar;
        m_layer = gameObject.layer;
        m_isIngoreBlock = false;
        ChangeState(StateType.PathMove);
    }

    public void InitState()
    {
        m_targetCreature = null;
        ChangeState(StateType.PathMove);
    }

    protected override void RegisterAIState()
    {
        m_serverMoveState = new RTPathMoveState(this);
    }

    public override RTAIBaseState GetStateByType(StateType type)
    {
        RTAIBaseState ret = null;
        // Any type other than PathMove yields null.
        if(type == StateType.PathMove)
        {
            ret = m_serverMoveState;
        }
        return ret;
    }

	// Update is called once per frame
    protected void Update()
    {
        if (CurState != null)
        {
            CurState.OnUpdate();
        }

        base.Update();
    }

    public override void MoveToPos(Vector3 position)
    {
        if(m_creature.CreatureState != Creature.CreatureGameState.CGS_Move)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        }

        SetQuaterniton(m_currentTrans.position, position);	// 角度计算放这里了。
        // Speed always comes from the car data, never from the creature's own data.
        m_creature.m_speed = m_rtCar.m_carData.m_speed;
        m_creature.m_creatureData.m_moveSpeedAdd = 1.0f;    //老板座驾趋势速度写死为标准速度，这里设置是防止速度被buff加快了
        // Keeps the animator's move speed equal to the creature speed.
        m_animMgr.m_moveSpeed = m_creature.m_speed;
    }

    public override float GetMoveSpeed()
    {
        return m_rtCar.m_carData.m_speed;
    }
}
