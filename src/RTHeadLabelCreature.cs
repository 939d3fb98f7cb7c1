/*
 * Moves a head-label marker for a role across the map. Init stores the label data without the base
 * setup. UpdateData turns a changed network position into a MoveToPos on its AI. Update moves the
 * marker at a fixed speed and LateUpdate keeps it at ground height.
 */
using UnityEngine;

/// <summary>
/// 行为主要是依照 npcCreature
/// </summary>
public class RTHeadLabelCreature : RTObject
{
    public RTHeadLabelObjectData m_headLabelData;

    void Start()
    {
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        m_characterController = m_currentTrans.GetComponentInChildren<CharacterController>();
        if (m_characterController != null)
        {
            // The controller is switched off because HandleAnimalMove writes the position
            // directly.
            m_characterController.enabled = false;
        }

        m_fightLogic = GetComponentInChildren<FightLogic>();
    }

    override public void Init(RTObjectData rtObjectData)
    {
        // Skips base.Init; it only stores the data and links it to this GameObject.
        m_rtObjectData = rtObjectData;
        if (gameObject != null)
        {
            m_rtObjectData.m_gb = gameObject;
        }
        m_headLabelData = m_rtObjectData as RTHeadLabelObjectData;

        m_creatureData = null;

        CreatureState = CreatureGameState.CGS_Idle;

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
    }

    public override void Release()
    {
        // Tells listeners the label for this role ID is gone.
        EventSys.Instance.AddEvent(EEventType.Country_PlayerHeadLabelRemove, m_headLabelData.m_roleInfo.rid);
        base.Release();
    }

    public void UpdateData(tortador.AreaName item)
    {
        // Updates with an unchanged position are ignored, so the AI is not given the same target
        // again.
        if(item.pos != m_headLabelData.m_roleInfo.pos)
        {
            m_headLabelData.m_roleInfo = item;
            m_headLabelData.m_pos = m_headLabelData.NetPosToVector(item.pos);
            if (m_fightLogic != null && m_fightLogic as RTHeadLabelObjectAI != null)
            {
                (m_fightLogic as RTHeadLabelObjectAI).MoveToPos(m_headLabelData.m_pos);
            }
        }
    }

    void Update()
    {
        HandleAnimalMove();
    }

    private void LateUpdate()
    {
        // Running in LateUpdate, after Update's move, lets the height correction use this frame's
        // position.
        Creature.CorrectHeight(m_currentTrans, 0, "Ground",100);
    }

    override protected bool HandleAnimalMove()
    {
        if (CreatureState == CreatureGameState.CGS_Move)
        {
            if (Quaternion.Angle(m_currentTrans.rotation, m_quaternion) <= 22.5f)
            {
                m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_quaternion, Time.deltaTime * 20.0f);
            }
            else
            {
                m_currentTrans.rotation = m_quaternion;
            }

            // Fixed speed of 6.25 units per second, taken from no data; rotation eases or snaps
            // exactly as in the business car.
            Vector3 moveForward = m_currentTrans.TransformDirection(Vector3.forward * 6.25f);
            m_currentTrans.position += moveForward * Time.deltaTime;
            return true;
        }
        else
        {
            return false;
        }
    }

}
