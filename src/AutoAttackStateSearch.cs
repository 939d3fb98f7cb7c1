/*
 * Chooses the next target and the next state. GetBestRotate runs first on every call and writes
 * the shared target as a side effect: it scans monsters within weapon distance, returns early for
 * a boss, otherwise prefers the direction holding the most monsters, and finally overrides the
 * choice with the nearest one. While looking for a door, it targets the convoy NPC or a door
 * chosen by batch and switches to move. When a monster is in range, it snaps the player's facing
 * and attacks; otherwise it targets the nearest attacked monster, or a swing trigger object of the
 * next pass, and moves.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 自动搜索状态
/// </summary>
public class AutoAttackStateSearch : AutoAttackState
{
    public override void UpdateCheck()
    {
        base.UpdateCheck();
        bool hasInDistance = false;
        // Runs before the branches, so it can set the shared target even when the door branch
        // later replaces it.
        Quaternion bestRotate = GetBestRotate(out hasInDistance);
        if (AutoAttackSys.instance.m_lookingDoor)
        {
            // A door or NPC is picked only when the nav agent is used and the camera is not
            // moving; otherwise any target left by GetBestRotate is used at the null check below.
            if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent && !TriggerController.IsCameraMoving())
            {
                if (GameType.TYPE_Convoy == GameState.GetGameType ()) {
                    AutoAttackState.m_target = GameTargetManager.CreateInstance ().GetNPC().gameObject;
                } else {
                    GameObject npc_gameobject = AutoAttackSys.instance.GetPlayerCtrl ().GetAutoMoveNextGB ();
                    CDoor curDoor = npc_gameobject == null ? null : npc_gameobject.GetComponent<CDoor>();
                    if (curDoor != null)
                    {
                        // A door with a stop trigger, or one in the highest batch of its pass,
                        // becomes the target directly; otherwise the code asks for the current
                        // pass's highest-batch door.
                        if (curDoor.m_isHaveStropTrigger)
                        {
                            AutoAttackState.m_target = npc_gameobject;
                        }
                        else if (curDoor.m_data.batch == GameTargetManager.CreateInstance().GetDoorMaxBatch(curDoor.m_data.pass))
                        {
                            AutoAttackState.m_target = npc_gameobject;
                        }
                        else
                        {
                            curDoor = GameTargetManager.CreateInstance().GetCurPassMaxBatchDoor(curDoor);
                            if(curDoor != null)
                                AutoAttackState.m_target = curDoor.gameObject;
                            else
                            {
                                // With no such door, the fallback is the nearest monster, then the
                                // swing trigger object of the next pass. If neither exists, the
                                // call returns and the state stays unchanged.
                                AutoAttackState.m_target = GetNearestGB ();
                                if (AutoAttackState.m_target == null)
                                {
                                    //when swing, next state begin maybe been in bornpoint area, and no monster
                                    if (SceneTriggerSys.Instance.HasTrigger(TriggerType.TriggerType_Swing, GameState.instance.getCurrentState().pass + 1, 1))
                                    {
                                        AutoAttackState.m_target = SceneTriggerSys.Instance.GetAutoAttackObject(GameState.instance.getCurrentState().pass + 1, 1);
                                    }
                                    else
                                        return;
                                }

                                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
                            }
                        }
                    }
                    else
                    {
                        AutoAttackState.m_target = npc_gameobject;
                    }
                }
            }
            if (AutoAttackState.m_target != null)
            {
                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
                // The attack UI message is cleared immediately when heading off to a door or NPC.
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear);
            }
            
        }
        else if (hasInDistance && !AutoAttackSys.instance.GetPlayerCtrl().IsCurrentHard())
        {
            // Here the transform rotation itself is set, not m_quaternion, so the player faces the
            // best direction at once before attacking.
            AutoAttackSys.instance.GetPlayer().transform.rotation = bestRotate;
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateAttack);
            if (AutoAttackSys.instance.GetNavMeshAgent().enabled)
            {
                AutoAttackSys.instance.GetNavMeshAgent().enabled = false;
            }
        }
        else
        {
            AutoAttackState.m_target = GetNearestGB();
            if (AutoAttackState.m_target == null)
            {
                // With no monster left, the swing trigger object of the next pass becomes the
                // target; otherwise the call returns without changing state.
                if (SceneTriggerSys.Instance.HasTrigger(TriggerType.TriggerType_Swing, GameState.instance.getCurrentState().pass + 1, 1))
                {
                    AutoAttackState.m_target = SceneTriggerSys.Instance.GetAutoAttackObject(GameState.instance.getCurrentState().pass + 1, 1);
                }
                else
                    return;
            }
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
            // The attack UI message is cleared only when the target is farther than the
            // EC_KnifeChargeMinDis constant.
            if(TortaDorTools.Get2DDistance(AutoAttackState.m_target.transform.position,AutoAttackSys.instance.GetPlayer().transform.position,TortaDorTools.AxleType.y)>ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMinDis))
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear);
            }
        }
    }

    /// <summary>
    /// 取得最大方向范围内的敌人数，方向大小采用夹角法
    /// </summary>
    private Quaternion GetBestRotate(out bool hasInDistance)
    {
        int max_num = 0;//最大数量
        // Starts above any Quaternion.Angle result, which is at most 180, so the first tie always
        // sets it.
        float min_enemy_angle = 360;
        CPlayer selfPlayer = AutoAttackSys.instance.GetPlayer();
        Quaternion self_rotation = selfPlayer.transform.rotation;
        Vector3 self_pos = selfPlayer.transform.position;
        Quaternion best_rotation = self_rotation;
        List<GameObject> inDistanceList = GetChargeDistanceGBList(selfPlayer.transform);

        if (inDistanceList.Count == 0)
        {
            hasInDistance = false;
        }
        else
        {
            hasInDistance = true;
            for (int i = 0; i < inDistanceList.Count; i++)
            {
                Quaternion temp_rotation = Quaternion.LookRotation(inDistanceList[i].transform.position - self_pos);

                CMonster monsterTarget = inDistanceList[i].GetComponent<CMonster>();
                // A monster of boss quality wins at once; returning here skips both the count
                // comparison and the nearest-monster override.
                if (monsterTarget != null && monsterTarget.m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                {
                    AutoAttackState.m_target = inDistanceList[i];
                    // Returns the boss direction; the caller faces it.
                    return temp_rotation;
                }

                // For example, with monsters at bearings 0, 20 and 90 degrees, the first two
                // directions each count 2 and the third counts 1. The tie goes to whichever
                // direction is closer to the current facing.
                int temp_num = GetDirectionMonsterNum(self_pos, temp_rotation, inDistanceList);
                if (temp_num > max_num)
                {
                    max_num = temp_num;
                    best_rotation = temp_rotation;
                    AutoAttackState.m_target = inDistanceList[i];

                }
                else if (temp_num == max_num)
                {
                    float temp_angle = Quaternion.Angle(Quaternion.LookRotation(inDistanceList[i].transform.position - self_pos), self_rotation);
                    if(temp_angle < min_enemy_angle)
                    {
                        AutoAttackState.m_target = inDistanceList[i];
                        best_rotation = temp_rotation;
                        min_enemy_angle = temp_angle;
                    }
                }
            }
        }

        // After the loop, the nearest in-range monster replaces whichever one won, so the result
        // is the nearest monster unless a boss returned early.
        GameObject nearest = GetNearstGBInGBList(inDistanceList);
        if(nearest != null && nearest != AutoAttackState.m_target)
        {
            best_rotation = Quaternion.LookRotation(nearest.transform.position - self_pos);
            AutoAttackState.m_target = nearest;
        }
        return best_rotation;
    }

    /// <summary>
    /// 在列表中找最近的
    /// </summary>
    /// <param name="gbList"></param>
    /// <returns></returns>
    public GameObject GetNearstGBInGBList(List<GameObject> gbList)
    {
        return TargetSelectSys.SearchNearstGBInGBList(AutoAttackSys.instance.GetPlayer().transform, gbList);
    }

    /// <summary>
    /// 取得某方向上的敌人数
    /// </summary>
    /// <param name="rotation"></param>
    /// <returns></returns>
    private int GetDirectionMonsterNum(Vector3 pos, Quaternion rotation, List<GameObject> inDistanceList)
    {
        int temp_num = 0;
        for (int i = 0; i < inDistanceList.Count; i++)
        {
            float angle = Quaternion.Angle(Quaternion.LookRotation(inDistanceList[i].transform.position - pos), rotation);
            // Quaternion.Angle is unsigned, so this is a 30-degree cone on either side. The
            // monster that defines the direction is at angle 0, so each count is at least 1.
            if (angle <= 30)
            {
                temp_num++;
            }
        }
        return temp_num;
    }
}
