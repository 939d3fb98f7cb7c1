/*
 * Places and previews map-editor points. Each point holds a type and editable settings, shows a
 * loaded model as a child preview, and files itself into a Pass/Batch/type hierarchy under the
 * scene object named AutoAdd. On each gizmo repaint the serialized settings are compared with
 * their last applied copies. On any difference, UpdateViewGB is asked to rebuild the preview;
 * success adopts the new values and failure rolls them back. UpdateViewGB picks a prefab per point
 * type, often through MapEditorMonsterData, loads it with LoadView, and renames and regroups the
 * point through UpdateGroup and GetParent, while portals share a static id table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// All editing logic runs from OnDrawGizmos, so edits take effect when Unity draws gizmos, as in
/// the Scene view, not through Update.
/// </summary>
public class MapEditPoint : MonoBehaviour
{
    [SerializeField]
    private tools.MapData.PointType _m_pointType;
    [SerializeField]
    private float _m_scale = 1;
    /// <summary>
    /// Last scale applied by a successful rebuild. Each m_temp field pairs with its underscore
    /// field this way, and a mismatch within a pair is what triggers a rebuild in OnDrawGizmos.
    /// </summary>
    [SerializeField]
    private float m_tempScale = 1;
    /// <summary>
    /// When set to anything other than one, LoadView uses it as the preview's local scale instead
    /// of the uniform _m_scale.
    /// </summary>
    public Vector3 m_editScale = Vector3.one;
    //攻击范围
    [SerializeField]
    public float m_areaRedius;
    [SerializeField]
    private int _m_batch = 0;
    [SerializeField]
    private int m_tempBatch = 0;
    [SerializeField]
    private int _m_pass = 0;
    [SerializeField]
    private int m_tempPass = 0;
    //怪物类型
    [SerializeField]
    private int _m_id = 0;
    [SerializeField]
    private int m_tempId = 0;
    //怪物等级
    [SerializeField]
    private int _m_level = 0;
    [SerializeField]
    private int m_tempLevel = 0;
    //是否喊话
    [SerializeField]
    private bool _m_willChat = false;
    [SerializeField]
    private int _m_cutSceneBatch;
    [SerializeField]
    private int _m_toPortalID;
    [SerializeField]
    private bool _m_needShowUIAnim = true;
    [SerializeField]
    private int _m_trapType = -1;
    //触发器触发类型
    [SerializeField]
    private int _m_triggerType = -1;
    [SerializeField]
    private int _m_triggerTime = -1;
    private static bool m_hasInitTable = false;
    [SerializeField]
    private string _m_triggerTag = "";
    [SerializeField]
    private Vector3 _m_jumpDestPoint = Vector3.zero;
    //摄像机参数
    public Vector3 m_Camera = Vector3.zero;
    public Vector3 m_CameraEulerAngles = Vector3.zero;
    /// <summary>
    /// Not serialized, so it is false on every freshly loaded or duplicated instance; that lets a
    /// duplicated portal notice that its copied id is already taken.
    /// </summary>
    private bool m_hasInitPortal = false;
    /// <summary>
    /// Static, so shared by every point: maps a portal id to that portal's transform. An entry can
    /// hold a destroyed object, which Unity compares equal to null, and the code then treats that
    /// id as free.
    /// </summary>
    public static Dictionary<int, Transform> m_portalDic = new Dictionary<int, Transform>();
    public static Dictionary<int, Transform> m_starisDisc = new Dictionary<int, Transform>();
    [SerializeField]
    private float _m_trapIntervalTime =0;

    [SerializeField]
    private int _m_trapColliderTriggerId=0;

    [SerializeField]
    private bool _m_trapTriggerEnd=false;
    //名字
    private string m_name = "";

    /// <summary>
    /// Child preview object, replaced on each rebuild; most branches destroy the old one first.
    /// </summary>
    [SerializeField]
    private GameObject m_viewGB;
    /// <summary>
    /// Parent's child count captured at rebuild time and used as the last part of the point's name.
    /// </summary>
    private int m_index = 0;

    public tools.MapData.PointType m_pointType
    {
        get
        {
            return _m_pointType;
        }
        set
        {
            _m_pointType = value;
        }
    }
    /// <summary>
    /// Setting through the property writes both the value and its applied copy, so a change made
    /// from code does not trigger a rebuild; only edits of the serialized field do.
    /// </summary>
    public int m_batch
    {
        get
        {
            return _m_batch;
        }
        set
        {
            _m_batch = value;
            m_tempBatch = value;
        }
    }
    public int m_pass
    {
        get
        {
            return _m_pass;
        }
        set
        {
            _m_pass = value;
            m_tempPass = value;
        }
    }
    /// <summary>
    /// Besides syncing the applied copy, the setter marks the portal as initialised, so
    /// OnDrawGizmos skips the duplicate-id check for an id set from code.
    /// </summary>
    public int m_id
    {
        get
        {
            return _m_id;
        }
        set
        {
            _m_id = value;
            m_tempId = _m_id;
            m_hasInitPortal = true;
        }
    }
    public int m_level
    {
        get
        {
            return _m_level;
        }
        set
        {
            _m_level = value;
            m_tempLevel = value;
        }
    }
    public float m_scale
    {
        get
        {
            return _m_scale;
        }
        set
        {
            _m_scale = value;
            m_tempScale = value;
        }
    }

    public bool m_willChat
    {
        get
        {
            return _m_willChat;
        }
        set
        {
            _m_willChat = value;
        }
    }

    public int m_cutSceneBatch
    {
        get
        {
            return _m_cutSceneBatch;
        }
        set
        {
            _m_cutSceneBatch = value;
        }
    }
    public int m_toPortalID
    {
        get
        {
            return _m_toPortalID;
        }
        set
        {
            _m_toPortalID = value;
        }
    }
    public bool m_needShowUIAnim
    {
        get
        {
            return _m_needShowUIAnim;
        }
        set
        {
            _m_needShowUIAnim = value;
        }
    }
	public int m_trapType
    {
        get
        {
            return _m_trapType;
        }
        set
        {
            _m_trapType = value;
        }
    }
    public int m_triggerType
    {
        get
        {
            return _m_triggerType;
        }
        set
        {
            _m_triggerType = value;
        }
    }
    public int m_triggerTime
    {
        get
        {
            return _m_triggerTime;
        }
        set
        {
            _m_triggerTime = value;
        }
    }

    public float m_trapIntervalTime
    {
        get
        {
            return _m_trapIntervalTime;
        }
        set
        {
            _m_trapIntervalTime = value;
        }
    }

    public int m_trapColliderTriggerId
    {
        get
        {
            return _m_trapColliderTriggerId;
        }
        set
        {
            _m_trapColliderTriggerId = value;
        }
    }

    public bool m_trapTriggerEnd
    {
        get
        {
            return _m_trapTriggerEnd;
        }
        set
        {
            _m_trapTriggerEnd=value;
        }
    }

    public string m_triggerTage
    {
        get
        {
            return _m_triggerTag;
        }
        set
        {
            _m_triggerTag = value;
        }
    }

    public Vector3 m_jumpDestPoint
    {
        get
        {
            return _m_jumpDestPoint;
        }
        set
        {
            _m_jumpDestPoint = value;
        }
    }

    /// <summary>
    /// Handles both the gizmo drawing and the apply-or-rollback cycle. A rebuild happens only when
    /// id, level, pass, batch or scale differs from its applied copy; changes to the type or to
    /// other fields are not compared here.
    /// </summary>
    void OnDrawGizmos()
    {
        bool reload = false;
        switch (_m_pointType)
        {
            case tools.MapData.PointType.PT_Portal:
                // Only on the first repaint after load or duplication, a portal registers its id,
                // or, when the id is already registered to another transform, gets the lowest free
                // id. For example, with ids 0, 1 and 3 taken it gets 2.
                if (!m_hasInitPortal)
                {
                    if (!m_portalDic.ContainsKey(_m_id) || m_portalDic[_m_id] == null)
                    {
                        // The id is free (or its registered object was destroyed), so this portal
                        // keeps its own id.
                        m_portalDic[_m_id] = transform;
                    }
                    else if (m_portalDic[_m_id] != transform)
                    {
                        //如果ID重复
                        //默认获取第一个空闲的ID
                        _m_id = 0;
                        while (m_portalDic.ContainsKey(_m_id))
                        {
                            _m_id++;
                        }

                        // Makes m_tempId differ from the new id so the comparison below triggers a
                        // rebuild. The portal branch of UpdateViewGB then registers the new id;
                        // removing key -1 there does nothing unless some portal uses that id.
                        m_tempId = -1;
                    }
                    // Set even when the id was already registered to this same transform, so the
                    // check runs once per loaded instance.
                    m_hasInitPortal = true;
                }              
                break;
                //-----------------------------------
			    //具有攻击效果的触发怪
            case tools.MapData.PointType.PT_Trap:
                Gizmos.color = new Color(1, 1, 0, 0.5f);
                Gizmos.DrawSphere(transform.position, m_areaRedius);
                break;
			//-----------------------------------
			//门
            case tools.MapData.PointType.PT_Door:
            case tools.MapData.PointType.PT_RTTeamFubenDoor:
                // The sphere encodes the door level: levels 0 and 3 are green, 1 and 4 are red; 3
                // and 4 use radius 10, 0 and 1 use radius 5. Level 2 and any other level draw no
                // sphere.
                switch (m_level)
                {
                    case 4:
                        Gizmos.color = new Color(1, 0, 0, 0.5f);
                        Gizmos.DrawSphere(transform.position, 10);
                        break;
                    case 1:
                        Gizmos.color = new Color(1, 0, 0, 0.5f);
                        Gizmos.DrawSphere(transform.position, 5);
                        break;
                    case 3:
                        Gizmos.color = new Color(0, 1, 0, 0.5f);
                        Gizmos.DrawSphere(transform.position, 10);
                        break;
                    case 0:
                        Gizmos.color = new Color(0, 1, 0, 0.5f);
                        Gizmos.DrawSphere(transform.position, 5);
                        break;
                }
                break;
        }
        if (m_tempId != _m_id)
        {
            // When a portal's new id maps to a destroyed object, the stale entry is dropped first,
            // so the portal branch of UpdateViewGB can claim that id instead of returning false.
            if (m_pointType == tools.MapData.PointType.PT_Portal && m_portalDic.ContainsKey(_m_id) && m_portalDic[_m_id] == null)
            {
                m_portalDic.Remove(_m_id);
            }
            reload = true;
        }
        if (m_tempLevel != _m_level)
        {
            reload = true;
        }
        if (m_tempPass != _m_pass)
        {
            reload = true;
        }
        if (m_tempBatch != _m_batch)
        {
            reload = true;
        }
        if (m_tempScale != _m_scale)
        {
            reload = true;
        }
        // Example: editing a monster's id from 5 to 7 makes m_tempId (5) differ. If the table has
        // no monster 7, UpdateViewGB returns false and _m_id is set back to 5, so the inspector
        // shows 5 again.
        if (reload)
        {
            // On success the applied copies take the new values, so the next repaint finds no
            // difference and does not rebuild again.
            if (UpdateViewGB())
            {
                m_tempId = _m_id;
                m_tempLevel = _m_level;
                m_tempPass = _m_pass;
                m_tempBatch = _m_batch;
                m_tempScale = m_scale;
            }
            else
            {
                // Rolls back all five compared fields; for fields that were not edited this
                // changes nothing.
                _m_id = m_tempId;
                _m_level = m_tempLevel;
                _m_pass = m_tempPass;
                _m_batch = m_tempBatch;
                _m_scale = m_tempScale;
            }
        }
    }

    /// <summary>
    /// Rebuilds the preview and name for the current point type. Returns false when a monster-table
    /// lookup fails, when the portal id belongs to another portal, or when the type has no case;
    /// OnDrawGizmos then reverts the edited values.
    /// </summary>
    public bool UpdateViewGB()
    {
        switch (_m_pointType)
        {
            case tools.MapData.PointType.PT_Monster:
                // Looks up the id and level in the monster table. The preview is replaced only
                // when both the monster and its model entry exist, so a bad id leaves the old
                // preview in place.
                MapEditorMonsterData data = new MapEditorMonsterData(_m_id, m_level);
                if (data.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/" + data.m_modelPath);
                    transform.name = data.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount;
                    // Scales the point itself by the table scale, on top of the preview's own
                    // scale set in LoadView.
                    transform.localScale = Vector3.one * data.m_modelScale;
                    m_name = data.m_name;
                    // Read before UpdateGroup reparents the point, so it counts the children of
                    // the previous parent.
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
                break;
			case tools.MapData.PointType.PT_HideMonster:
                MapEditorMonsterData data2 = new MapEditorMonsterData(_m_id, m_level);
                if (data2.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/" + data2.m_modelPath);
                    transform.name = data2.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount + "hide";
                    transform.localScale = Vector3.one * data2.m_modelScale;
                    m_name = data2.m_name;
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
                break;
            // These three types share the player preview and the fixed name Hero. m_index is not
            // updated here, so the name suffix keeps its earlier value.
            case tools.MapData.PointType.PT_Player:
			case tools.MapData.PointType.PT_WorldBossNPC:
            case tools.MapData.PointType.PT_SpecailPlayer:
                if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/Player/houzi_01");
                transform.name = "Hero";
                m_name = "Hero";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_Door:
            case tools.MapData.PointType.PT_RTTeamFubenDoor:
                if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                // Same level order that the door gizmo colours follow; levels not listed fall back
                // to the plain door.
                switch (m_level)
                {
                    case 0:
                        m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Door");
                        break;
                    case 1:
                        m_viewGB = LoadView("Prefab/AssetPackage/MapElement/BossDoor");
                        break;
                    case 2:
                        m_viewGB = LoadView("Prefab/AssetPackage/MapElement/DoorRight");
                        break;
                    case 3:
                        m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Door_guiyu");
                        break;
                    case 4:
                        m_viewGB = LoadView("Prefab/AssetPackage/MapElement/BossDoor_guiyu");
                        break;
                    default:
                        m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Door");
                        break;
                }
                m_name = "Door";
				if(_m_pointType == tools.MapData.PointType.PT_RTTeamFubenDoor)
				{
					m_name = "RTTeamFubenDoor";
				}
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_DynamicBarrier:
                m_name = "DynamicBarrier";
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    // Levels outside 0 to 7 load nothing, so the point shows no preview.
                    switch (m_level)
                    {
                        case 0:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/DynamicBarrier");
                            break;
                        case 1:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/DynamicBarrier_bridge");
                            break;
                        case 2:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/junmalan_01");
                            break;
                        case 3:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/box_01");
                            break;
                        case 4:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Mutong");
                            break;
                        case 5:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/caoduo");
                            break;
                        case 6:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Poche");
                            break;
						case 7:
                            m_viewGB = LoadView("Prefab/AssetPackage/MapElement/jinshansidamen");
                            break;
                    }
                }
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_DynamicBarrierNoFX:
                m_name = "DynamicBarrierNoFX";
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/DynamicBarrierNoFX");
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_BeautyGirlBroken:
                // Broken and BeautyGirlBroken previews come from the MapElement folder rather than
                // Enemy, using the model path from the monster table.
                MapEditorMonsterData dataBeautyBroken = new MapEditorMonsterData(_m_id, m_level);
                if (dataBeautyBroken.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/AssetPackage/MapElement/" + dataBeautyBroken.m_modelPath);
                    transform.name = "BeautyGirlBroken";
                    m_name = "BeautyGirlBroken";
                    UpdateGroup();
                    return true;
                }
                break;
            // Fixed prefab with no table lookup, so this branch returns true whatever the id or
            // level.
            case tools.MapData.PointType.PT_Crow:
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/npc@wuya");
                m_name = "Crow";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_Broken:
                MapEditorMonsterData dataBroken = new MapEditorMonsterData(_m_id, m_level);
                if (dataBroken.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/AssetPackage/MapElement/" + dataBroken.m_modelPath);
                    m_name = "Broken";
                    UpdateGroup();
                    return true;
                }
                break;
            // NPC points use the table's model from the Enemy folder but take fixed names.
            case tools.MapData.PointType.PT_NPC:
                MapEditorMonsterData dataCurScene = new MapEditorMonsterData(_m_id, m_level);
                if (dataCurScene.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/" + dataCurScene.m_modelPath);
                    transform.name = "PlayerCutScene";
                    m_name = "PlayerCurScene";
                    UpdateGroup();
                    return true;
                }
                break;
            // Unlike monster points, trap points keep the point's own scale and do not apply the
            // table scale.
            case tools.MapData.PointType.PT_Trap:
                MapEditorMonsterData data1 = new MapEditorMonsterData(_m_id, m_level);
                if (data1.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/" + data1.m_modelPath);
                    transform.name = data1.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount;
                    m_name = data1.m_name;
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
                break;
            case tools.MapData.PointType.PT_TrapTriggerBox:
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/TrapTriggerBox");
                m_name = "TrapTriggerBox";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_PlayerCutScene:
                MapEditorMonsterData dataCutScene = new MapEditorMonsterData(_m_id, m_level);
                if (dataCutScene.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/" + dataCutScene.m_modelPath);
                    transform.name = dataCutScene.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount;
                    m_name = dataCutScene.m_name;
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
                break;
            case tools.MapData.PointType.PT_CutSceneDoor:
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/CutSceneDoor");
                // The cut-scene batch is part of this name, and UpdateGroup then appends pass,
                // batch and index to it.
                m_name = "CutSceneTriggerDoor_" + _m_pass + "_" + m_batch + "_" + m_cutSceneBatch;
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_PlayerMonster:
                if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                // Player monsters reuse the hero preview but record m_index, so their name gets a
                // fresh suffix.
                m_viewGB = LoadView("Prefab/AssetPackage/Player/houzi_01");
                transform.name = "PlayerMonster";
                m_name = transform.name;
                m_index = transform.parent.childCount;
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_RTPVPPlayer:
                if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/Player/yuhu_01");
                transform.name = "RTPVPPlayer";
                m_name = transform.name;
                m_index = transform.parent.childCount;
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_NPCPassDoor:
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Door");
                m_name = "NPCPassDoor";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_StropTriggerBox:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/StropTriggerBox");
                m_name = "StropTriggerBox";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_LinePoint:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/LinePoint");
                m_name = "LinePoint";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_JumpTriggerBox:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/StropTriggerBox");
                m_name = "JumpTriggerBox";
                UpdateGroup();
                return true;
			case tools.MapData.PointType.PT_GuiyuStaris:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/guiyu_louti");
                m_name = "guiyulouti";
                UpdateGroup();
                return true;

            case tools.MapData.PointType.PT_GuiyuStarisTrigger:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/guiyuloutitriggerbox");
                m_name = "GuiYuLouTiTriggerBox";
                UpdateGroup();
                return true;
            case tools.MapData.PointType.PT_GuiyuElevaltorTrigger:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
				m_viewGB = LoadView("Prefab/AssetPackage/MapElement/guiyuElevaltortirgger");
                m_name = "GuiYu_Elevaltor";
                UpdateGroup();
                return true;
			case tools.MapData.PointType.SceneTriggerId:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/scenetrigger");
                m_name = "scenetrigger";
                UpdateGroup();
                return true;
			case tools.MapData.PointType.SceneTriggerCollider:
				if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/AssetPackage/MapElement/SceneTriggerCollider");
                m_name = "SceneTriggerCollider";
                UpdateGroup();
                return true;
            // Returns false when the id maps to a different transform, including a destroyed one
            // whose entry was not cleared. Otherwise the entry under the previously applied id is
            // removed and the new id added, keeping one entry per portal.
            case tools.MapData.PointType.PT_Portal:
                if (m_portalDic.ContainsKey(_m_id) && m_portalDic[_m_id] != transform)
                {
                    return false;
                }
                m_portalDic.Remove(m_tempId);
                m_portalDic.Add(_m_id, transform);
                if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                // Level 1 selects the alternate portal prefab; every other level uses the plain
                // one.
                if (m_level == 1)
                {
                    m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Portal_guiyu");
                }
                else
                {
                    m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Portal");
                }
                m_name = "Portal_" + _m_id;
                transform.name = m_name;
                // Calls GetParent instead of UpdateGroup, so the name stays Portal_ plus the id,
                // without pass, batch or index.
                GetParent();
                return true;
			case tools.MapData.PointType.PT_RTPVPSafeAreaDoor:
				m_name = "SafeAreaDoor_" + m_id;
				m_viewGB = LoadView("Prefab/AssetPackage/MapElement/RTPVP_DOOR");
				UpdateGroup();
				return true;
			// Returns true with no preview, so edits to these points are accepted as they are.
			case tools.MapData.PointType.PT_RTPVPTransferPoint:
				//动态去创建出来
				return true;
			//-----------------------------------
			case tools.MapData.PointType.PT_CountryBorder_Gollection:
				// Uses the trap trigger box preview. Ids 1 to 4 pick a descriptive name; any other
				// id keeps TrapTriggerBox.
				m_viewGB = LoadView("Prefab/AssetPackage/MapElement/TrapTriggerBox");
				m_name = "TrapTriggerBox";
				switch(m_id)
				{
				case 1:
					m_name = "边境采集区";
					break;
				case 2:
					m_name = "BC放火处";
					break;
				case 3:
					m_name = "AC放火处";
					break;
				case 4:
					m_name = "AB放火处";
					break;
				}
                UpdateGroup();
                return true;
			// Only the listed ids get a descriptive name; any other id is named Portal. These
			// points are not entered in the portal id table.
			case tools.MapData.PointType.PT_Country_transPoint:
				m_viewGB = LoadView("Prefab/AssetPackage/MapElement/Portal");
				m_name = "Portal";
				switch(m_id)
				{
				case 4003:
					m_name = "传送点(王城传送花果山)"; 
					break;
				case 4004:
					m_name = "传送点(王城传刷怪地图)";
					break;
				case 5003:
					m_name = "传送点(王城传送边境)";
					break;
				case 1003:
					m_name = "传送点(边境传送A王城)";
					break;
				case 2003:
					m_name = "传送点(边境传送B王城)";
					break;
				case 3003:
					m_name = "传送点(边境传送C王城)";
					break;
				case 6003:
					m_name = "传送点(刷怪地图传王城)";
					break;
				case 7003:
					m_name = "传送点(南天门去王城)";
					break;
				case 7004:
					m_name = "传送点(传送去南天门)";
					break;
				}
                UpdateGroup();
                return true;
			case tools.MapData.PointType.PT_Country_NPC_Point:
				// Starts as the bare folder, so the check after the switch can tell whether any
				// case appended a model name.
				string path = "Prefab/Player/";
				if (m_viewGB != null)
				{
					DestroyImmediate(m_viewGB);
				}
				// For ids outside 1 to 8 nothing is loaded and m_name keeps its earlier value.
				switch(m_id)
				{
				case 1:
					m_name = "A(边境指挥官)";
					path += "yuhu_shenfo";
					break;
				case 2:
					m_name = "B(边境指挥官)";
					path += "yuhu_shenfo";
					break;
				case 3:
					m_name = "C(边境指挥官)";
					path += "yuhu_shenfo";
					break;
				case 4:
					m_name = "镇南大将";
					path += "yuhu_shenfo";
					break;
				case 5:
					m_name = "镇东大将";
					path += "yuhu_shenfo";
					break;
				case 6:
					m_name = "王城太守";
					path += "yuhu_shenfo";
					break;
				case 7:
					m_name = "王城太守";
					path += "yuhu_shenfo";
					break;
				case 8:
					m_name = "护国圣兽";
					path += "yuhu_shenfo";
					break;
				}
				if (path != "Prefab/Player/")
				{
					m_viewGB = LoadView(path);
				}
                UpdateGroup();
                return true;
			// Builds an empty object with a Camera component as the preview instead of loading a
			// prefab; ids not listed get the fallback name.
			case tools.MapData.PointType.PT_Country_Camera:
				if (m_viewGB != null)
				{
					DestroyImmediate(m_viewGB);
				}
				m_viewGB = new GameObject("CountryCamera");
                Camera camera = m_viewGB.AddComponent<Camera>();
				m_viewGB.transform.parent = transform;
				switch(m_id)
				{
				case 1002:
					m_name = "A(边境摄像机)";
					break;
				case 2002:
					m_name = "B(边境摄像机)";
					break;
				case 3002:
					m_name = "C(边境摄像机)";
					break;
				case 4002:
					m_name = "王城正方摄像机";
					break;
				case 5002:
					m_name = "王城地方摄像机";
					break;
				case 6002:
					m_name = "刷怪地图摄像机";
                    break;
                case 7002:
                    m_name = "南天门摄像机1";
                    break;
				default:
					m_name = "非法摄像机";
					break;
				}
                UpdateGroup();
                return true;
        }
        // Reached for types without a case and for table lookups that found nothing.
        return false;
    }

    /// <summary>
    /// Loads the prefab from Resources and instantiates it as a child at the point's origin with
    /// zero local rotation. It is sized by _m_scale unless m_editScale overrides it.
    /// </summary>
    public GameObject LoadView(string path)
    {
        UnityEngine.Object obj = Resources.Load(path);
        //** 编辑器只支持缩减了的资源配表加载
        if (path.Contains("Enemy") && obj == null)//加载怪物资源缩减后的目录.. 
        {
            // Inserting at index 6, just after Prefab, turns Prefab/Enemy/x into
            // Prefab/AssetPackage/Enemy/x, the second place enemy models are looked up.
            path = path.Insert(6, "/AssetPackage");
            obj = Resources.Load(path); 
        }

        // The cast expects the loaded resource to be a GameObject prefab.
        GameObject go = ((GameObject)Instantiate(obj));
        Transform trans = go.transform;
        trans.parent = transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = _m_scale * Vector3.one;
        if (m_editScale != Vector3.one)
        {
            trans.localScale = m_editScale;
        }
        trans.localEulerAngles = Vector3.zero;
        return go;
    }
    /// <summary>
    /// Renames the point as name_pass_batch_index, so a door in pass 2, batch 1 with index 5
    /// becomes Door_2_1_5, then moves it into its group.
    /// </summary>
    public void UpdateGroup()
    {
        transform.name = m_name + "_" + _m_pass + "_" + _m_batch + "_" + m_index;
        GetParent();
    }

    /// <summary>
    /// Makes sure the chain AutoAdd/PassN/BatchM/PointType exists, creating missing nodes with
    /// identity local position and scale, and parents the point under the last node.
    /// </summary>
    private void GetParent()
    {
        // GameObject.Find searches the whole scene for an active object, so an existing PassN is
        // reused wherever it sits.
        GameObject passGB = GameObject.Find("Pass" + _m_pass);
        if (passGB == null)
        {
            passGB = new GameObject();
            passGB.name = "Pass" + _m_pass;
            Transform trans = passGB.transform;
            // Expects an object named AutoAdd in the scene; new pass groups are placed under it.
            trans.parent = GameObject.Find("AutoAdd").transform;
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
        }
        // GetTrans searches below the pass node at any depth, so a node with this name further
        // down is matched as well.
        Transform batchTrans = GetTrans(passGB.transform, "Batch" + _m_batch);
        if (batchTrans == null)
        {
            GameObject batchGB = new GameObject();
            batchGB.name = "Batch" + _m_batch;
            batchTrans = batchGB.transform;
            batchTrans.parent = passGB.transform;
            batchTrans.localPosition = Vector3.zero;
            batchTrans.localScale = Vector3.one;
        }
        Transform pointTrans = GetTrans(batchTrans, m_pointType.ToString());
        if (pointTrans == null)
        {
            GameObject pointGB = new GameObject();
            pointGB.name = m_pointType.ToString();
            pointTrans = pointGB.transform;
            pointTrans.parent = batchTrans;
            pointTrans.localPosition = Vector3.zero;
            pointTrans.localScale = Vector3.one;
        }
        // Assigning Transform.parent keeps the point's world position, so regrouping does not move
        // it in the scene.
        transform.parent = pointTrans;
    }

    /// <summary>
    /// Checks direct children first, then recurses into each child in order, so a direct child wins
    /// over deeper matches; returns null when no descendant has the name.
    /// </summary>
    private Transform GetTrans(Transform parentTrans, string needTransName)
    {
        int count = parentTrans.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform thisBatchTrans = parentTrans.GetChild(i);
            if (thisBatchTrans.name.Equals(needTransName))
            {
                return thisBatchTrans;
            }
        }
        for (int i = 0; i < count; i++)
        {
            Transform thisBatchTrans = parentTrans.GetChild(i);
            Transform go = GetTrans(thisBatchTrans, needTransName);
            if (go != null)
            {
                return go;
            }
        }
        return null;
    }
}
