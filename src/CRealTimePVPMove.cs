/*
 * Snaps facing to one of 16 sectors and decides when to send direction and speed sync requests
 * during real-time PVP. GetDirection, ChangeSpeedBonus and ReqDobleKnifeRotation write the current
 * direction, speed, bonus and position, then call CheckNeedSyncMove. That method compares these
 * values with the last sent snapshot and refreshes the snapshot when it allows a send.
 * CheckNeedUpdateSyn sends GetDirection through with the position check turned on, and Reset
 * returns the snapshot to its start values.
 */
using UnityEngine;

public class CRealTimePVPMove
{
    /// <summary>
    /// Gives a sector width of 360/16 = 22.5 degrees.
    /// </summary>
    const int M_PVP_MAX_DIRECTION = 16;
    const float M_MAX_NO_SYNC_TIME = 1.0f;
    /// <summary>
    /// 当前方向
    /// </summary>
    public int m_currentSyncDirection { get; private set; }
    /// <summary>
    /// Starts at -1 so that the first real direction always differs and forces a sync.
    /// </summary>
    int m_lastSyncDirection = -1;
    Vector3 m_lastSyncPos = Vector3.zero;
    Vector3 m_curSyncPos = Vector3.zero;
    public Creature.CreatureGameState m_currentCreatureState { get; private set; }
    private float m_lastSyncSpeed;/// 方向变化判断条件
    public float m_currentSyncSpeed { get; private set; }
    public float m_currentSyncSpeedBonus { get; private set; }
    private float m_lastSyncSpeedBonus;/// 方向变化判断条件
    private float m_lastSyncDeltaTime;
    /// <summary>
    /// One-shot flag set by GetDirection and cleared by the next CheckNeedSyncMove.
    /// </summary>
    bool m_bNeedCheckPos = false;
    /// <summary>
    /// Stops the standing-still sync from repeating while the position stays the same; cleared when
    /// direction, speed or bonus change.
    /// </summary>
    bool m_isSyncedWhenInSame = false;

    int m_lastUpdateSyncDirection = -1;
    Vector3 m_lastUpdateVec = Vector3.zero;
    float m_lastUpdateSyncSpeed;
    float m_lastUpdateSyncSpeedBonus;
    /// <summary>
    /// 获取角度方向 判定是否需要同步
    /// </summary>
    /// <param name="input"></param>
    /// <param name="speed"></param>
    /// <param name="speedBonus"></param>
    /// <param name="sync">是否同步</param>
    /// <returns></returns>
    public Quaternion GetDirection(Vector3 input, float speed, float speedBonus, Creature.CreatureGameState creatureState, bool sync,Vector3 curPos, bool bCheckPos = false)
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {

        }
        else
        {
            // Outside PVP the rotation is returned as is, with no snapping and no sync.
            return Quaternion.LookRotation(input);
        }

        Quaternion qua = Quaternion.LookRotation(input);
        Vector3 euler = qua.eulerAngles;

        float step = 360.0f / M_PVP_MAX_DIRECTION;
        // Rounds to the nearest sector: a y of 100 gives 100/22.5 + 0.5 = 4.94, so direction 4 (90
        // degrees). Since y lies in [0, 360), angles from 348.75 upward give 16 rather than 0.
        int direction = (int)((euler.y / step) + 0.5f);
        euler.y = direction * step;
        qua.eulerAngles = euler;


        if (sync == true)
        {
            m_currentSyncSpeed = speed;
            m_currentSyncSpeedBonus = speedBonus;
            m_curSyncPos = curPos;
            m_bNeedCheckPos = bCheckPos;
            // Direction is only updated while moving, so stopping keeps the last facing.
            if (speed * speedBonus > 0.0f)
            {
                m_currentSyncDirection = direction;
            }
            
            m_currentCreatureState = creatureState;
            //process sync
            if (CheckNeedSyncMove())
            {
                //发送同步协议
                RealTimePVPSys.Instance.ReqSyncDirAndSpeed();
            }
        }

        return qua;
    }

    public bool CheckDirectionChange(Vector3 input, float speed, float speedBonus, Creature.CreatureGameState state)
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            Quaternion qua = Quaternion.LookRotation(input);

            Vector3 euler = qua.eulerAngles;

            { 
                float step = 360.0f / M_PVP_MAX_DIRECTION;
                int direction = (int)((euler.y / step) + 0.5f);

                // Compares against the last sent direction and changes no state.
                if (speed * speedBonus > 0.0f && direction != m_lastSyncDirection && state == Creature.CreatureGameState.CGS_Move)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void ReqDobleKnifeRotation(Vector3 euler)
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            // Only the direction changes, and ReqPlayAttackPosition is sent instead of
            // ReqSyncDirAndSpeed.
            m_currentSyncDirection = GetDirectionByEuler(euler);

            if (CheckNeedSyncMove())
            {
                //发送同步协议
                RealTimePVPSys.Instance.ReqPlayAttackPosition(false);
            }
        }
    }

    public void ChangeSpeedBonus(float speedBonus, Creature.CreatureGameState creatureState)
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            m_currentSyncSpeedBonus = speedBonus;
            m_currentCreatureState = creatureState;

            //process sync
            if (CheckNeedSyncMove())
            {
                //发送同步协议
                RealTimePVPSys.Instance.ReqSyncDirAndSpeed();
            }
        }
    }


    bool CheckNeedSyncMove()
    {
        //兵团试炼　且距离比较近　则不用同步
        if (CountryWarSys.Instance.CheckShowGuardHPTitle(false) && Vector3.Distance(m_curSyncPos, m_lastSyncPos) < 5.0f)
        {
            // Returns without touching the snapshot, so the skipped change is still pending next
            // time.
            return false;
        }

        //特殊处理停止走动时位置不同步的问题
        if (m_bNeedCheckPos)
        {
            m_bNeedCheckPos = false;
            if (Vector3.Distance(m_curSyncPos, m_lastSyncPos) < 0.01f && !m_isSyncedWhenInSame)
            {
                // Zeroing speed and bonus makes the request report a stop; the last snapshot keeps
                // its speeds.
                m_isSyncedWhenInSame = true;
                m_lastSyncPos = m_curSyncPos;
                m_currentSyncSpeed = 0.0f;
                m_currentSyncSpeedBonus = 0.0f;
                return true;
            }
        }
        if (m_currentSyncDirection == m_lastSyncDirection
            && m_currentSyncSpeed == m_lastSyncSpeed
            && m_currentSyncSpeedBonus == m_lastSyncSpeedBonus)
        {
            // Splits positions into 10-unit cells by truncation: x 9.9 gives cell 0 and 10.1 gives
            // cell 1, so a sync is sent. Because truncation goes toward zero, cell 0 spans -10 to
            // 10.
            int cur_curSyncPos_x = (int)(m_curSyncPos.x / 10f);
            int cur_curSyncPos_z = (int)(m_curSyncPos.z / 10f);
            int cur_lastSyncPos_x = (int)(m_lastSyncPos.x / 10f);
            int cur_lastSyncPos_z = (int)(m_lastSyncPos.z / 10f);
            if (System.Math.Abs(cur_curSyncPos_x - cur_lastSyncPos_x) > 0
                || System.Math.Abs(cur_curSyncPos_z - cur_lastSyncPos_z) > 0)
            {
                m_lastSyncPos = m_curSyncPos;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Any change in direction, speed or bonus sends and becomes the new snapshot.
            m_isSyncedWhenInSame = false;
            m_lastSyncDirection = m_currentSyncDirection;
            m_lastSyncSpeed = m_currentSyncSpeed;
            m_lastSyncSpeedBonus = m_currentSyncSpeedBonus;
            m_lastSyncPos = m_curSyncPos;
            return true;
        }
    }

    public Vector3 GetEulerAnglesByDirection(int direction)
    {
        Vector3 euler = Vector3.zero;

        float step = 360.0f / M_PVP_MAX_DIRECTION;

        // Inverse of GetDirectionByEulers: direction 4 gives y = 90.
        euler.y = direction * step;

        return euler;
    }

    public int GetDirectionByEuler(Vector3 euler)
    {
        return GetDirectionByEulers(euler);
    }

    public static int GetDirectionByEulers(Vector3 euler)
    {
        float step = 360.0f / M_PVP_MAX_DIRECTION;

        // Same rounding as GetDirection: y 33.75 gives 1.5 + 0.5 = 2.
        return (int)((euler.y / step) + 0.5f);
    }

    public void Reset()
    {
        m_lastSyncDirection = -1;
        // Both set to -1, so direction alone no longer counts as a change until a moving
        // GetDirection call sets it.
        m_currentSyncDirection = -1;
        m_lastSyncPos = Vector3.zero;
        m_curSyncPos = Vector3.zero;
        m_bNeedCheckPos = false;
        m_currentCreatureState = Creature.CreatureGameState.CGS_None;
        m_lastSyncSpeed = 0;
        m_currentSyncSpeed = 0;
        m_lastSyncSpeedBonus = 0;
        m_currentSyncSpeedBonus = 0;
        m_lastSyncDeltaTime = 0;
    }

 
    public void CheckNeedUpdateSyn(Creature.CreatureGameState createState, Vector3 input, float m_currentSyncSpeed, float m_currentSyncSpeedBonus, Vector3 m_currentVec)
    {
        // The parameters hide the properties of the same name. The check compares against the last
        // synced position with a squared threshold of 0.1, about 0.32 units.
        if ((m_currentVec - m_lastSyncPos).sqrMagnitude > 0.1)
        {
            GetDirection(input, m_currentSyncSpeed, m_currentSyncSpeedBonus, createState, true, m_currentVec, true);
        }
    }
    
}
