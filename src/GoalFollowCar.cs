/*
 * Drives the local player after a moving car identified by m_carId, reading the car's zone and
 * position at most once per real-time second. Each Process runs MoveToCar, which either asks
 * SceneManager.HandleMoveToScene for a path or hands off to PlayerMove for direct steering.
 * m_useNav selects between the two, and both methods can flip it. PlayerMove keeps a small
 * start/stop state in m_isMove and m_needCheckStop. The goal completes when the car's zone is -1,
 * its scene type is None, or a StopPlayerMoveGoals event arrives.
 */
using UnityEngine;

public class GoalFollowCar : GoalBase
{
    int m_carId;
    /// <summary>
    /// Distances here are compared against Get2DDistance with AxleType.y. Direct steering starts
    /// beyond m_followDist (5), control returns to navigation beyond m_navDist (8), and m_stopDist
    /// (3) drives the stop check.
    /// </summary>
    float m_stopDist = 3;
    float m_followDist = 5;
    float m_navDist = 8;
    /// <summary>
    /// True while movement goes through HandleMoveToScene path requests; false while PlayerMove
    /// steers the player itself.
    /// </summary>
    bool m_useNav = true;

    Vector3 m_targetPos;
    Vector3 m_lastPos;
    float m_lastCheckTime;
    bool m_isMove;
    /// <summary>
    /// MoveToCar treats -1 as "car not found" and completes the goal; every lookup overwrites it.
    /// </summary>
    int m_curZone = -1;
    bool m_needCheckStop;
    /// <summary>
    /// Counts lookups so that a path request is issued once every c_checkSceneCnt (3) lookups,
    /// which is roughly every third second.
    /// </summary>
    int m_searchCnt;
    const int c_checkSceneCnt = 3;

    public GoalFollowCar(int carId)
    {
        m_carId = carId;
        GoalType = GoalTypeEnum.MoveToPos;
    }

    public override void Activate()
    {
        base.Activate();
        m_useNav = true;
        m_isMove = false;
        m_needCheckStop = false;
        // Starting at 3 makes the first lookup raise the count to 4, which passes the check, so
        // the first position read also requests a path.
        m_searchCnt = c_checkSceneCnt;
        MoveToCar();
    }

    public override GoalStatusEnum Process()
    {
        // Status changes made by MoveToCar or HandleEvent are already in m_status when
        // base.Process is called.
        ActivateIfNot();
        MoveToCar();
        return base.Process();
    }

    public override void Terminate()
    {
        // IsNavi is only cleared for a SceneCountrySelf player, the same type PlayerMove requires
        // before it sets IsNavi.
        if (SceneManager.Instance.player is SceneCountrySelf)
        {
            (SceneManager.Instance.player as SceneCountrySelf).GetPlayerCtrl().IsNavi = false;
        }
        // Posted however the goal ended, whether by arrival, a lost car or an event.
        EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
    }

    public override void HandleEvent(GoalMessageType eventID, object p1, object p2)
    {
        if (eventID == GoalMessageType.StopPlayerMoveGoals)
        {
            m_status = GoalStatusEnum.Completed;
        }
    }

    void MoveToCar()
    {
        // Nothing runs while loading is in progress: no lookup, no path request and no steering.
        if (!HandleLoadingWindow.m_loadingOver)
        {
            return;
        }
        // 定时跑路径搜寻，需要切场景的议程场景
        bool isNeedToSearchPath = false;
        // 关联位置更新追踪
        if (Time.realtimeSinceStartup - m_lastCheckTime > 1)
        {
            // Uses real time, so the once-per-second throttle does not depend on the game's time
            // scale.
            m_lastCheckTime = Time.realtimeSinceStartup;
            RealTimeMonsterSys.Instance.GetRTBusinessCarCurrentZoneAndPos(m_carId, out m_curZone, out m_targetPos);
            if (++m_searchCnt >= c_checkSceneCnt)
            {
                isNeedToSearchPath = true;
                m_searchCnt = 0;
            }
        }

        // Car not found: besides completing, the player creature is forced to idle and any mount
        // to MountIdle so it does not keep moving.
        if (m_curZone == -1)
        {
            m_status = GoalStatusEnum.Completed;

            if (SceneManager.Instance.player is SceneCountrySelf)
            {
                PlayerController selfController = (SceneManager.Instance.player as SceneCountrySelf).GetPlayerCtrl();
                if (selfController != null)
                {
                    selfController.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    if (selfController.m_creature.MountSo != null)
                    {
                        selfController.m_creature.MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
                    }
                }
            }
            return;
        }

        SceneObjectData.SceneType sceneType = SceneManager.Instance.GetSceneObjectDataTypeMapID(m_curZone);
        if (sceneType == SceneObjectData.SceneType.None)
        {
            m_status = GoalStatusEnum.Completed;
            return;
        }
        // 如果关联者在同一场景则跑路径
        if (sceneType == SceneManager.Instance.GetSceneObjectDataType())
        {
            // Distance is measured from the mount when riding. Once inside m_followDist this
            // switches to direct steering; only PlayerMove switches back, when the distance
            // exceeds m_navDist.
            Vector3 selfPos = SceneManager.Instance.player.MountSo != null ? SceneManager.Instance.player.MountSo.transform.position : SceneManager.Instance.player.transform.position;
            if (m_useNav && TortaDorTools.Get2DDistance(m_targetPos, selfPos, TortaDorTools.AxleType.y) < m_followDist)
            {
                m_useNav = false;
            }
        }
        else
        {
            // Leaving direct steering for another scene forces a path request right away and
            // restarts the count, so the next periodic request comes three lookups later.
            if (!m_useNav)
            {
                isNeedToSearchPath = true;
                m_searchCnt = 0;
            }
            m_useNav = true;
        }
        if (m_useNav)
        {
            // In navigation mode requests are made only on counted lookups; nothing is issued
            // between them.
            if (isNeedToSearchPath)
            {
                SceneManager.Instance.HandleMoveToScene(sceneType, m_targetPos, null, m_curZone, 3, false);
            }
        }
        else
        {
            PlayerMove();
        }
    }

    void PlayerMove()
    {
        // Only a SceneCountrySelf player has the PlayerController used below.
        if (!(SceneManager.Instance.player is SceneCountrySelf))
        {
            return;
        }
        PlayerController playerCtrl = (SceneManager.Instance.player as SceneCountrySelf).GetPlayerCtrl();
        bool isMount = SceneManager.Instance.player.MountSo != null;
        Vector3 selfForward = isMount ? SceneManager.Instance.player.MountSo.transform.forward : SceneManager.Instance.player.transform.forward;
        Vector3 selfPos = isMount ? SceneManager.Instance.player.MountSo.transform.position : SceneManager.Instance.player.transform.position;
        // When mounted, the mount's constant speed is used with a bonus of 1; otherwise the
        // creature's own speed and bonus are used. Both values go to GetDirection.
        float sceneSpeed = isMount ? SceneManager.Instance.player.MountSo.m_data.m_ConstantSpeed : playerCtrl.m_creature.m_speed;
        float speedBouns = isMount ? 1 : playerCtrl.m_creature.m_speedBonus;
        
        // 根据和发令者的距离判断是否移动，差距范围内则不移动
        if (!m_isMove)
        {
            // From rest, walking starts only beyond m_followDist, and the stop check is re-armed
            // as false.
            if (TortaDorTools.Get2DDistance(selfPos, m_targetPos, TortaDorTools.AxleType.y) > m_followDist)
            {
                m_needCheckStop = false;
                m_isMove = true;
            }
        }
        else
        {
            float dist = TortaDorTools.Get2DDistance(selfPos, m_targetPos, TortaDorTools.AxleType.y);
            // Returns without steering. The next path request waits for a counted lookup in
            // MoveToCar.
            if (dist > m_navDist)
            {
                m_useNav = true;
                return;
            }
            // Example with stop 3 and follow 5: starting at 6 the player moves; at 2.5
            // m_needCheckStop becomes true; if the distance later rises to 3.5 the player stops
            // and idles, and it moves again only beyond 5.
            if (dist > m_stopDist)
            {
                if (m_needCheckStop)
                {
                    m_isMove = false;
                    // During a skill move the creature state is left to the skill; only the speed
                    // is zeroed.
                    if (!playerCtrl.m_isSkillMove)
                    {
                        if (playerCtrl.m_creature.MountSo != null)
                        {
                            playerCtrl.m_creature.MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
                        }
                        playerCtrl.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    }
                    playerCtrl.m_creature.m_speed = 0;
                    RealTimePVPSys.Instance.m_move.GetDirection(selfForward, sceneSpeed, speedBouns, playerCtrl.m_creature.CreatureState, true, selfPos);
                }
            }
            else
            {
                m_needCheckStop = true;
            }
        }

        if (m_isMove)
        {
            // Steering is issued only while the creature can move and is not already in CGS_Move,
            // so it is not recomputed every frame.
            if (playerCtrl.CanMove() && playerCtrl.m_creature.CreatureState != Creature.CreatureGameState.CGS_Move)
            {
                playerCtrl.IsNavi = true;
                if (playerCtrl.m_isSkillMove && playerCtrl.GetCurrrentSkill() != null)
                {
                    // During a skill move the skill's speed is used and the state is not changed.
                    playerCtrl.m_creature.m_speed = playerCtrl.GetCurrrentSkill().m_moveSpeed;
                }
                else if (playerCtrl.m_creature.MountSo == null)// 检测是否在骑坐骑
                {
                    playerCtrl.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                    // For example, an m_moveSpeedAdd of 1.2 gives 6.525 × 1.2 ≈ 7.83. When
                    // mounted, neither state nor speed is set here.
                    playerCtrl.m_creature.m_speed = 6.525f * playerCtrl.m_creature.m_creatureData.m_moveSpeedAdd;
                }

                Vector3 target = m_targetPos - selfPos;
                // Flattening the offset keeps the heading horizontal; the quaternion GetDirection
                // returns becomes the creature's rotation.
                target.y = 0;
                playerCtrl.m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(target, sceneSpeed, speedBouns, playerCtrl.m_creature.CreatureState, true, selfPos);
            }
        }
    }
}
