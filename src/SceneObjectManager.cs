/*
 * Keeps a registry of scene objects keyed by SceneObjectID, with a parallel key list that fixes
 * the order LateUpdate visits them. Init must run before any other member because it creates both
 * collections, and AddObject, DelObject, DestroyObject and Clear each update the dictionary and
 * the list together. Most creation and sync methods here are virtual hooks that return null or do
 * nothing, left for subclasses to fill. The string-based CreateObject builds a GameObject itself,
 * either a bare clickable placeholder or an instance loaded from hero, monster or pet resources.
 * HandStatue freezes a model in its idle pose over several frames through a timer.
 */
using System;
using System.Collections.Generic;
using tools;
using UnityEngine;

/// <summary>
/// 场景里管理所有对象。
/// </summary>
public class SceneObjectManager
{
    /// <summary>
    /// 场内所有对象的集合。
    /// </summary>
    protected Dictionary<SceneObjectID, SceneObject> m_objects;
    /// <summary>
    /// Holds the same keys as m_objects in the order they were first added; LateUpdate walks this
    /// list instead of the dictionary, so every key here must also be present in m_objects.
    /// </summary>
    public List<SceneObjectID> m_objectsKey;

    /// <summary>
    /// Returns the live dictionary rather than a copy, so adding or removing through it leaves
    /// m_objectsKey out of step.
    /// </summary>
    public Dictionary<SceneObjectID, SceneObject> SceneObjects
    {
        get { return m_objects; }
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    public virtual void Init()
    {
        // The collections are created only here, so calling any other member before Init
        // dereferences null.
        m_objects = new Dictionary<SceneObjectID, SceneObject>();
        m_objectsKey = new List<SceneObjectID>();
    }

    /// <summary>
    /// 释放。
    /// </summary>
    public virtual void Release()
    {
        // Clear only calls Release on each object; the GameObjects are not handed back to the
        // resource system as DestroyObject does.
        Clear();
    }


    /// <summary>
    /// 增加对象
    /// </summary>
    public virtual void AddObject(SceneObjectID key, SceneObject value)
    {
        // A duplicate key replaces the stored value without touching the key list, so the key
        // keeps its first position and appears once: adding A, B, then A again leaves the list as
        // [A, B].
        if (!m_objects.ContainsKey(key))
        {
            m_objects.Add(key, value);
            m_objectsKey.Add(key);
        }
        else
        {
            m_objects[key] = value;
        }
    }

    /// <summary>
    /// 删除对象
    /// </summary>
    public virtual void DelObject(SceneObjectID key)
    {
        // Removing an unknown key is a silent no-op.
        if (m_objects.ContainsKey(key))
        {
            m_objects.Remove(key);
            m_objectsKey.Remove(key);
        }
    }
    /// <summary>
    /// 创建对象。
    /// </summary>
    public virtual SceneObject CreateObject(Transform rootTrans)
    {
        return null;
    }

    /// <summary>
    /// 创建对象。主城NPC
    /// </summary>
    public virtual SceneObject CreateMainCityNPCObject(long id, Transform rootTrans, bool canClick = false)
    {
        return null;
    }

    /// <summary>
    /// 创建对象。 区域赛 城主
    /// </summary>
    public virtual SceneObject CreateCountrySceneShowObject(long id, Transform rootTrans, bool canClick = false)
    {
        return null;
    }


    /// <summary>
    /// 创建对象。
    /// </summary>
    public virtual void CreateMainCityBuildingObject(long id, Transform rootTrans)
    {
    }

    /// <summary>
    /// 创建对象。
    /// </summary>
    public virtual SceneObject CreateCollectionObject(long id, Transform rootTrans)
    {
        return null;
    }

    /// <summary>
    /// 创建对象。效果展示
    /// </summary>
    public virtual SceneObject CreateCollectionShowObject(long id, Transform rootTrans)
    {
        return null;
    }


    /// <summary>
    /// 创建对象。  npc
    /// </summary>
    public virtual SceneObject CreateObject(long id, Transform rootTrans)
    {
        return null;
    }

    /// <summary>
    /// 创建对象。
    /// </summary>
    public virtual SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, SceneType type = SceneType.MainCity, Action<SceneObject> createSucCB = null)
    {
        return null;
    }

    /// <summary>
    /// 创建主城传送门
    /// </summary>
    public virtual SceneObject CreateCountryBorderPortal(tools.MapData.ReqMapItem reqMapItem, Transform rootTrans, GameObject portalGo)
    {
        return null;
    }

    public virtual SceneObject CreateCountryBorderRTMonster(RTObject rtobj)
    {
        return null;
    }

    /// <summary>
    /// 创建对象， model name位置的角度
    /// </summary>
    public GameObject CreateObject(string model, string name, Transform rootTrans, Vector3 pos, Vector3 scale, Vector3 rotation)
    {
        // An empty model name yields a bare GameObject carrying a box collider of size 1 centred
        // 0.7 up, a UIButtonMessage with its open scale tween off, and a CharacterController,
        // instead of a loaded asset.
        GameObject go = null;

        // 只有一个空物体
        if (model == "")
        {
            go = new GameObject();
            go.name = name;

            var box = go.AddComponent<BoxCollider>();
            box.size = defaultBoxSize;
            box.center = defaultBoxCenter;

            var uibtnMsg = go.AddComponent<UIButtonMessage>();
            uibtnMsg.mTweenScaleOpen = false;

            go.AddComponent<CharacterController>();
        }
        else
        {

            // 如果找不到，则使用默认
            model = CheckAndReplaceToDefaultModeName(model);

            // 人物/怪物/ 坐骑

            go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, model);
            // Resource types are tried in the order hero, monster prefab, pet; the first non-null
            // instance wins.
            if (NullUtil.IsNull(go))
            {
                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, model);
            }
            if (NullUtil.IsNull(go))
            {
                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, model);
            }

            if (NullUtil.IsNull(go))
            {
                // If no type holds the model, null is returned before any parenting or placement.
                return null;
            }
        }

        Transform tran = go.transform;
        // Position is set in world space after parenting, while scale and rotation are local to
        // rootTrans.
        tran.parent = rootTrans;
        tran.position = pos;
        tran.localScale = scale;
        tran.localEulerAngles = rotation;

        return go;
    }

    private Vector3 defaultBoxSize = Vector3.one;

    private Vector3 defaultBoxCenter = new Vector3(0, 0.7f, 0);

    /// <summary>
    /// The base version returns the name unchanged; overrides can map an unknown name to a fallback
    /// model.
    /// </summary>
    protected virtual string CheckAndReplaceToDefaultModeName(string modelName)
    {
        return modelName;
    }

    /// <summary>
    /// 批量创建场景对象。
    /// </summary>
    public virtual void CreateObjects(List<SceneObjectData> objectDatas, Transform rootTrans)
    {
    }

    /// <summary>
    /// 更新。
    /// </summary>
    public virtual void Update()
    {

    }

    public virtual void LateUpdate()
    {
        // Indexing the key list keeps the visiting order equal to insertion order; null values are
        // skipped.
        for (int i = 0; i < m_objectsKey.Count; i++)
        {
            var id = m_objectsKey[i];
            var gb = m_objects[id];

            if (gb != null)
            {
                gb.LateUpdateObject();
            }
        }
    }


    /// <summary>
    /// 销毁场景对象。
    /// </summary>
    public virtual void DestroyObject(SceneObjectID id)
    {
        // The indexer throws KeyNotFoundException for an unknown id, unlike DelObject.
        SceneObject sceneObject = m_objects[id];

        // Release runs while the object is still registered, before both collections drop it.
        sceneObject.Release();

        m_objects.Remove(id);
        m_objectsKey.Remove(id);

        // DestroyQuick is tried per resource type in the same order CreateObject loads them,
        // stopping at the first that returns true.
        if (!ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Hero, sceneObject.gameObject))
        {
            if (!ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, sceneObject.gameObject))
            {
                ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Pet, sceneObject.gameObject);
            }
        }
    }

    /// <summary>
    /// 清空场景。
    /// </summary>
    public virtual void Clear()
    {
        // Release must not add or remove entries in m_objects, since the dictionary is being
        // enumerated here.
        foreach (SceneObjectID id in m_objects.Keys)
        {
            m_objects[id].Release();
        }

        m_objects.Clear();
        m_objectsKey.Clear();
    }

    /// <summary>
    /// 获取场景对象的位置。
    /// </summary>
    public Vector3 GetObjectPosition(SceneObjectID id)
    {
        // An unknown id gives Vector3.zero, which cannot be told apart from an object standing at
        // the origin.
        if (!m_objects.ContainsKey(id))
            return Vector3.zero;

        return m_objects[id].transform.position;
    }

    /// <summary>
    /// 获取场景对象的Transform。
    /// </summary>
    public Transform GetObjectTransform(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
            return null;

        return m_objects[id].transform;
    }

    #region Foreach
    public void ForeachSceneObjectByValue(Action<SceneObject> soa)
    {
        foreach (var v in m_objects)
        {
            // The callback must not add or remove entries, because the dictionary is being
            // enumerated.
            soa(v.Value);
        }
    }
    #endregion

    public SceneObject GetSceneObject(SceneObjectID id)
    {
        if (m_objects.ContainsKey(id))
        {
            return m_objects[id];
        }

        return null;
    }

    public void ShowObject(SceneObjectID id, bool show)
    {
        if (!m_objects.ContainsKey(id))
        {
            return;
        }

        (m_objects[id]).gameObject.SetActive(show);
    }
    /// <summary>
    /// Behaves the same as GetObjectPosition.
    /// </summary>
    public Vector3 GetObjectPostion(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
            return Vector3.zero;

        return m_objects[id].transform.position;
    }

    /// <summary>
    /// self 可能已经更换武器（同步），此处修改
    /// </summary>
    public virtual void SyncChangeWeapon(SceneObjectData data, Transform root)
    {
    }

    public virtual void SyncChangeCloths(SceneObjectData data, Transform root)
    {
    }

    public virtual void SyncChangeWing(SceneObjectData data, Transform root)
    {

    }

    /// <summary>
    /// Sets up a frozen pose: flags the AnimatorControllerMgr as a world boss NPC, restarts "idle"
    /// from time 0 on layer 0, disables every UVController below gb, then hands off to
    /// StopAnimator.
    /// </summary>
    protected void HandStatue(GameObject gb)
    {
        if (gb == null)
            return;
        AnimatorControllerMgr animatorControllerMgr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(gb);
        animatorControllerMgr.m_isWorldBossNPC = true;
        Animator animator = gb.GetComponent<Animator>();
        if (animator)
        {
            animator.enabled = true;
            animator.Play("idle", 0, 0);
        }

        UVController[] uv = gb.GetComponentsInChildren<UVController>();
        for (int i = 0; uv != null && i < uv.Length; i++)
        {
            uv[i].enabled = false;
        }

        //暂停动画
        StopAnimator(gb);
    }

    private void StopAnimator(GameObject gb)
    {
        // The check is scheduled through TimerSys with a frame count of 2 rather than run at once,
        // so the root Animator has time to enter the idle state that HandStatue just started.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            // A destroyed Unity object compares equal to null, so destroying the model ends the
            // polling chain.
            if (null == gb)
            {
                return;
            }

            // Without an Animator on the root there is no idle state to wait for, so the Animators
            // in the hierarchy are disabled at once.
            Animator rootAnimator = gb.GetComponent<Animator>();
            if (rootAnimator == null || rootAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
            {
                Animator[] animatorArray = gb.GetComponentsInChildren<Animator>();
                for (int i = 0; animatorArray != null && i < animatorArray.Length; i++)
                {
                    animatorArray[i].enabled = false;
                }
            }
            else
            {
                // While the root Animator is not yet in idle, the check reschedules itself and
                // keeps polling until idle is reached or gb is gone.
                StopAnimator(gb);
            }
        }, 2);
    }

    private void HideParticleSystem(GameObject gb)
    {
        if (gb != null)
        {
            // GetComponentsInChildren includes gb itself, so a ParticleSystem on the root
            // deactivates the whole object.
            ParticleSystem[] ps = gb.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; ps != null && i < ps.Length; i++)
            {
                NGUITools.SetActive(ps[i].gameObject, false);
            }
        }
    }

    /// <summary>
    /// 玩家移动
    /// </summary>
    public virtual void PlayerMove(SceneObjectID id, Vector3 pos)
    {
    }
}
