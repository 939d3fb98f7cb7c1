/*
 * Keeps the scene's trigger registries and per-frame lighting choice. It holds three lists: scene
 * trigger records (deduplicated by id and type), config trigger records that are looked up by
 * type, pass and batch, and controllers that own a render setting. TriggerDataInit sorts each
 * incoming config record into one of these stores, and the Has, Get and Remove methods scan them
 * linearly. SysUpdate turns on the render setting of the controller nearest the local player and
 * turns the others off. PlayTeamFubenSceneAnim plays tweens under two stored target points, then
 * swaps two child objects between them on a timer.
 */
using System.Collections.Generic;
using UnityEngine;

//=========================================
//描述：场景触发系统
//========================================

public class SceneTriggerSys : ISystem {
    /// <summary>
    /// When a trigger bound in the scene starts (the map item's trigger time; -1 is never on its own).
    /// </summary>
    public enum TriggerTime
    {
        TT_Init = 0,
        TT_Now = 1,
        TT_PlayInsceneOver = 2,
        TT_BatchMonsterDie = 3,
        TT_PlayedAnim = 4,
    }

    /// <summary>
    /// Kinds of scene trigger (map data's trigger type); the binder passes 3 for ESTT_PlayInscene.
    /// </summary>
    public enum eSceneTriggerType
    {
        ESTT_Trigger = 0,
        ESTT_Door = 1,
        ESTT_PlayAnim = 2,
        ESTT_PlayInscene = 3,
        ESTT_InscenePlaying = 4,
        ESTT_ChangeSettings = 5,
    }

    public enum HideFightUIType
    {
        HFUIT_None = 0,
        HFUIT_Reverse,
        HFUIT_Show,
        HFUIT_Alternately,
    }

    public enum HideDoorType
    {
        HDT_None = 0,
        HDT_Reverse,
        HDT_Show,
        HDT_Alternately,
    }

    public enum HideSceneObjectType
    {
        HSOT_None = 0,
        HSOT_SceneSpecificMonster,
    }

    /// <summary>
    /// Assigned in Init, so it stays null until Init has run; a later Init replaces it with the
    /// newer system.
    /// </summary>
    public static SceneTriggerSys Instance;
    /// <summary>
    /// Filled only through SceneTriggerInit and read by both HasCurrentTypeSceneTrigger overloads
    /// and RemoveSceneTrigger.
    /// </summary>
    public List<SceneTriggerData> m_sceneTriggerDataList = new List<SceneTriggerData>();
    /// <summary>
    /// 为TriggerSysData类型
    /// </summary>
    public List<SceneTriggerSysData.TriggerData> m_triggerDataList = new List<SceneTriggerSysData.TriggerData>();
    /// <summary>
    /// Cached lazily by UpdateRenderSettings; a frame that finds it null only fetches it and skips
    /// the distance pass.
    /// </summary>
    private Transform player;
    /// <summary>
    /// 当前触发批次
    /// </summary>
    public int TriggerBatch {
        // Backed by m_triggerBatch, which starts at 1; within this class only this setter changes
        // it.
        get { return m_triggerBatch; }
        set { m_triggerBatch = value; }
    }
    /// <summary>
    /// 此系统只改变灯光渲染
    /// </summary>
    private List<TriggerController> m_renderSetting = new List<TriggerController>();
    /// <summary>
    /// 队伍副本移动到指定对象
    /// </summary>
    public TriggerController[] m_teamFubenCtl = new TriggerController[2];
    /// <summary>
    /// 队伍副本动画是否是第一段
    /// </summary>
    private bool m_isFirstPlay = true;
    /// <summary>
    /// 触发批次
    /// </summary>
    private int m_triggerBatch = 1;
    /// <summary>
    /// 动画对象放到对方下面后的起始位置
    /// </summary>
    private readonly Vector3 TeamFubenAnimStartPos = new Vector3(67.32f, 69.3f, 16.52f);
    /// <summary>
    /// 父对象移动时的第二段时间起始位置
    /// </summary>
    private readonly Vector3 TeamFubenParentStartPos = new Vector3(0.0f, 69.3f, 0.0f);
    /// <summary>
    /// 动画完成，旋转的角度
    /// </summary>
    private readonly Vector3 TeamFubenRotate = new Vector3(0, 45f, 0);
    /// <summary>
    /// The reparenting timer waits this long plus two frames of deltaTime; at 0.02 s per frame that
    /// is 4 + 0.04 = 4.04 s.
    /// </summary>
    public const float TeamFubenAnimTime = 4f;
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init() {
        base.Init();
        Instance = this;
        // Only the scene-trigger list and the render controllers are emptied here;
        // m_triggerDataList, the two team slots and m_isFirstPlay keep their contents.
        m_sceneTriggerDataList.Clear();
        m_renderSetting.Clear();
        m_renderSetting.Clear();
    }
    /// <summary>
    /// 初始化配置数据
    /// </summary>
    /// <param name="data"></param>
    public void TriggerDataInit(SceneTriggerSysData.TriggerData data, TriggerController ctl) {
        // Render-setting controllers join the nearest-light selection, and team-opening records
        // fill the two animation slots; in both cases the controller is kept. For every other type
        // only the data record is kept, in m_triggerDataList, where the query and remove methods
        // search.
        switch (data.m_type) {
            case (int)ETriggerType.RenderSetting:
                m_renderSetting.Add(ctl);
                break;
            case (int)ETriggerType.TeamFubenOpenging:
                InitTeamFubenObject(data, ctl);
                break;
            default:
                m_triggerDataList.Add(data);
                break;
        }
    }
    /// <summary>
    /// 队伍副本对象初始化
    /// </summary>
    /// <param name="data"></param>
    public void InitTeamFubenObject(SceneTriggerSysData.TriggerData data, TriggerController ctl) {
        // A record with id 100 fills slot 0, which PlayTeamFubenSceneAnim uses as the opening
        // point; any other id fills slot 1. A later record for the same slot overwrites the
        // earlier one.
        if (data.m_id == 100) {
            m_teamFubenCtl[0] = ctl;
        } else {
            m_teamFubenCtl[1] = ctl;
        }
        // Each call resets the flag, so the first animation after setup takes the non-first branch
        // for its rotation and its parent swap.
        m_isFirstPlay = false;
    }
    /// <summary>
    /// 是否含有当前波次的同类型宝箱门触发
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasTriggerByType(int type, int pass = 0) {
        // Batch is not compared here, and pass defaults to 0; the first match ends the scan.
        for (int i = 0; i < m_triggerDataList.Count; i++) {
            if (m_triggerDataList[i].m_type == type && m_triggerDataList[i].m_pass == pass)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 是否含有当前同类型的触发 提供外界调用
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasTrigger(int type, int pass, int batch) {
        // A record counts only when type, pass and batch all match.
        for (int i = 0; i < m_triggerDataList.Count; i++) {
            if (m_triggerDataList[i].m_pass == pass && m_triggerDataList[i].m_batch == batch && m_triggerDataList[i].m_type == type)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 取得寻路对象
    /// </summary>
    /// <returns></returns>
    public GameObject GetAutoAttackObject(int pass, int batch) {
        // Returns the game object of the first auto-attack record with this pass and batch, or
        // null when none matches.
        for (int i = 0; i < m_triggerDataList.Count; i++) {
            if (m_triggerDataList[i].m_type == (int)ETriggerType.AutoAttackObject &&
                m_triggerDataList[i].m_pass == pass && m_triggerDataList[i].m_batch == batch)
                return m_triggerDataList[i].m_trans.gameObject;
        }
        return null;
    }
    /// <summary>
    /// 清理当前批次中的开门开关
    /// </summary>
    public void RemoveTriggerById(int id, int pass, int batch) {
        // The loop walks backward so that shrinking the list only affects indices already visited;
        // every matching record is removed, not just the first.
        for (int i = m_triggerDataList.Count - 1; i >= 0; i--) {
            if (m_triggerDataList[i].m_id == id &&
                m_triggerDataList[i].m_pass == pass && m_triggerDataList[i].m_batch == batch) {
                m_triggerDataList.Remove(m_triggerDataList[i]);
            }
        }
    }
    /// <summary>
    /// 清理当前批次中的开门开关
    /// </summary>
    public void RemoveTriggerByType(int type, int pass, int batch) {
        // Same backward removal as RemoveTriggerById, but it matches on type instead of id.
        for (int i = m_triggerDataList.Count - 1; i >= 0; i--) {
            if (m_triggerDataList[i].m_type == type &&
                m_triggerDataList[i].m_pass == pass && m_triggerDataList[i].m_batch == batch) {
                m_triggerDataList.Remove(m_triggerDataList[i]);
            }
        }
    }
    /// <summary>
    /// 清理场景触发器的触发条件
    /// </summary>
    public void ClearSceneTrigger() {
        // Empties all three lists but leaves the two team slots and m_isFirstPlay untouched.
        m_sceneTriggerDataList.Clear();
        m_triggerDataList.Clear();
        m_renderSetting.Clear();
    }
    /// <summary>
    /// 组队副本开启场景魔法阵交换
    /// </summary>
    public void PlayTeamFubenSceneAnim() {
        // Both controllers and their target objects must exist, or the call does nothing.
        if (m_teamFubenCtl[0] != null && m_teamFubenCtl[0].m_targetObject != null && m_teamFubenCtl[0].m_targetObject.transform != null &&
            m_teamFubenCtl[1] != null && m_teamFubenCtl[1].m_targetObject != null && m_teamFubenCtl[1].m_targetObject.transform != null) {
            Transform openingPoint = m_teamFubenCtl[0].m_targetObject.transform;
            Transform closedPoint = m_teamFubenCtl[1].m_targetObject.transform;
            //播放开门动画
            TweenPosition openingTween = openingPoint.GetComponentInChildren<TweenPosition>();
            TweenPosition closeTween = closedPoint.GetComponentInChildren<TweenPosition>();
            //找到两段动画对象，播放前设置其角度
            Transform motionTrans1 = TortaDorUITools.GetTrans(openingPoint, "xiajiangdonghua1"),
                        motionTrans2 = TortaDorUITools.GetTrans(closedPoint, "xiajiangdonghua2");
            // Each motion object is searched under its usual point first and then under the other
            // one, because the timer below moves them between points on every play. If either
            // object cannot be found, nothing is played.
            if (motionTrans1 == null) {
                motionTrans1 = TortaDorUITools.GetTrans(closedPoint, "xiajiangdonghua1");
                if (motionTrans1 == null) {
                    return;
                }
            }
            if (motionTrans2 == null) {
                motionTrans2 = TortaDorUITools.GetTrans(openingPoint, "xiajiangdonghua2");
                if (motionTrans2 == null) {
                    return;
                }
            }
            // The object that will sit on the other side copies its partner's local angles plus
            // 45° around Y; for example, a partner at (0, 90, 0) gives (0, 135, 0).
            if (m_isFirstPlay) {
                motionTrans1.localEulerAngles = motionTrans2.localEulerAngles + TeamFubenRotate;
            } else {
                motionTrans2.localEulerAngles = motionTrans1.localEulerAngles + TeamFubenRotate;
            }

            // The tweens are enabled and rewound before playing forward, so a repeated call starts
            // again from each tween's beginning.
            openingTween.enabled = true;
            closeTween.enabled = true;
            openingTween.ResetToBeginning();
            closeTween.ResetToBeginning();
            openingTween.PlayForward();
            closeTween.PlayForward();
            //在一段时间后把自己放到对方下面
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                if (m_isFirstPlay) {
                    m_isFirstPlay = false;
                    // On the first branch motionTrans2 goes under closedPoint and motionTrans1
                    // under openingPoint; the other branch does the opposite. Both are placed at
                    // the same local start position.
                    motionTrans2.parent = closedPoint;
                    motionTrans2.localPosition = TeamFubenAnimStartPos;
                    motionTrans1.parent = openingPoint;
                    motionTrans1.localPosition = TeamFubenAnimStartPos;
                } else {
                    m_isFirstPlay = true;
                    motionTrans1.parent = closedPoint;
                    motionTrans1.localPosition = TeamFubenAnimStartPos;
                    motionTrans2.parent = openingPoint;
                    motionTrans2.localPosition = TeamFubenAnimStartPos;
                }
            }, TeamFubenAnimTime + Time.deltaTime * 2f);
        }
    }

    public override void SysUpdate() {
        base.SysUpdate();

        // The nearest light is chosen again on every system update, so it follows the player as
        // they move.
        UpdateRenderSettings();
    }
    /// <summary>
    /// 获取场景中的有没有当前类型的触发器
    /// </summary>
    /// <param name="type">触发器类型</param>
    public bool HasCurrentTypeSceneTrigger(int type, bool isTrigger = false) {
        // With isTrigger false, any record of this type counts. With isTrigger true, only a record
        // whose trigger time is -1 counts.
        for (int i = 0; i < m_sceneTriggerDataList.Count; i++) {
            if (m_sceneTriggerDataList[i].m_type == type) {
                if (!isTrigger) {
                    return true;
                } else {
                    if (m_sceneTriggerDataList[i].m_triggerTime == -1)
                        return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 获取场景中的有没有当前类型的触发器
    /// </summary>
    /// <param name="type">触发器类型</param>
    /// <param name="pass">关卡</param>
    public bool HasCurrentTypeSceneTrigger(int type, int pass) {
        // Trigger time is ignored here; a record counts when its type and pass both match.
        for (int i = 0; i < m_sceneTriggerDataList.Count; i++) {
            SceneTriggerData currData = m_sceneTriggerDataList[i];
            if (currData.m_type == type && currData.m_pass == pass) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 移除场景触发器
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pass"></param>
    private void RemoveSceneTrigger(int type, int pass) {
        // Walks backward and removes every record matching both pass and type.
        for (int i = m_sceneTriggerDataList.Count - 1; i >= 0; i--) {
            if (m_sceneTriggerDataList[i].m_pass == pass &&
                m_sceneTriggerDataList[i].m_type == type)
                m_sceneTriggerDataList.Remove(m_sceneTriggerDataList[i]);
        }
    }

    private void SceneTriggerInit(SceneTriggerData triggerData) {
        // A record whose id and type are already listed is ignored, so the first copy is the one
        // kept.
        bool isHas = false;
        for (int i = 0; i < m_sceneTriggerDataList.Count; i++) {
            if (m_sceneTriggerDataList[i].m_id == triggerData.m_id &&
                m_sceneTriggerDataList[i].m_type == triggerData.m_type) {
                isHas = true;
            }
        }
        if (!isHas)
            m_sceneTriggerDataList.Add(triggerData);
    }

    //根据离自己的距离，只开启最近的灯光渲染
    private void UpdateRenderSettings() {
        // Example: distances 5, 3 and 8. The first becomes current; the second is closer, so the
        // first is turned off and the second becomes current; the third is farther and is turned
        // off. At the end only the second is on. On equal distances the earlier controller is kept
        // and the later one is switched off.
        if (player != null && m_renderSetting.Count != 0) {
            float distance = float.PositiveInfinity;
            TriggerController renderController = null;
            for (int i = 0; i < m_renderSetting.Count; i++) {
                float currDis = TortaDorTools.Get2DDistance(m_renderSetting[i].m_trans.position, player.position,
                    TortaDorTools.AxleType.y);
                if (currDis < distance) {
                    if (renderController != null)
                        renderController.RenderSetting = false;
                    renderController = m_renderSetting[i];
                    distance = currDis;
                } else {
                    m_renderSetting[i].RenderSetting = false;
                }
            }
            if (renderController != null) {
                renderController.RenderSetting = true;
            }
        } else {
            // Reached when the player is null or no render controllers are registered; the
            // transform is fetched again on every such frame.
            player = CPlayer.GetSelfTransform();
        }
    }

    /// <summary>
    /// 设置玩家在场景中的起始位置
    /// </summary>
    /// <param name="resetRotate">是否重置选择角度， 传送到结束位置时正常显示</param>
    public void SetPlayerStartPos(bool resetRotate = false) {
        // Only re-parents the player under the object named "AutoAdd"; assigning Transform.parent
        // keeps the player's world position and rotation.
        Transform player = CPlayer.GetSelfTransform();

        GameObject management = GameObject.Find("AutoAdd");
        if (management != null && player != null) {
            player.parent = management.transform;
        }
    }

    public void SetPlayerTransform(string targetTransName, bool clearParent = true) {
        Transform player = CPlayer.GetSelfTransform();
        // The method returns early if either the named object or the player is missing. With
        // clearParent true, the local pose is zeroed so that the player takes on the target's
        // position and rotation.
        GameObject management = GameObject.Find(targetTransName);
        if (management == null || player == null)
            return;
        player.parent = management.transform;
        if (management != null && clearParent) {
            player.localPosition = Vector3.zero;
            player.localEulerAngles = Vector3.zero;
        }
    }

    public void SetPlayerTransform(Transform trans, bool isClearCur = false) {
        Transform player = CPlayer.GetSelfTransform();
        //设置父节点
        if (player != null) {
            // If trans is null, the player is moved to the scene root. With isClearCur true, the
            // player snaps to the new parent's origin and orientation.
            player.parent = trans;
            if (isClearCur) {
                player.localPosition = Vector3.zero;
                player.localEulerAngles = Vector3.zero;
            }
        }
    }



}
