/*
 * Keeps one head-label creature per role id for other players in the area, driven by server
 * area-sync messages. UpdateMgr sends entering roles through LoadAsync into CreateObject and
 * passes move updates to existing creatures; on a full update, every held label the message does
 * not mention is destroyed. The dictionary holds creatures by role id, and the parallel key list
 * allows index-based iteration; AddObject and RemoveObject always change both together. Roles that
 * CheckPlayerCanAddHeadLabel rejects, namely the local player and any role present in the PVP
 * data, never get a label.
 */
using tortador;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实时飘字管理类
/// </summary>
public class RTHeadLabelObjectMgr
{
    //物体集合
    protected Dictionary<long, RTHeadLabelCreature> m_headObjects;
    //用于遍历
    protected List<long> m_headObjectKeys;

    /// <summary>
    /// 构造函数
    /// </summary>
    public RTHeadLabelObjectMgr()
    {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        m_headObjects = new Dictionary<long, RTHeadLabelCreature>();
        m_headObjectKeys = new List<long>();
    }

    /// <summary>
    /// 添加物体
    /// </summary>
    protected void AddObject(long key, RTHeadLabelCreature value)
    {
        // Duplicate keys are ignored, so the dictionary and the key list always hold the same ids.
        if (!m_headObjects.ContainsKey(key))
        {
            m_headObjects.Add(key, value);
            m_headObjectKeys.Add(key);
        }
    }

    /// <summary>
    /// 删除物体
    /// </summary>
    protected void RemoveObject(long key)
    {
        if (m_headObjects.ContainsKey(key))
        {
            m_headObjects.Remove(key);
            m_headObjectKeys.Remove(key);
        }
    }

    /// <summary>
    /// 创建物体(AI)
    /// </summary>
    public RTObject CreateObject(RTObjectData objectData, Transform rootTrans)
    {
        RTHeadLabelObjectData oData = objectData as RTHeadLabelObjectData;
        // Null data, missing role info, or a role rejected by CheckPlayerCanAddHeadLabel returns
        // null.
        if (oData == null || oData.m_roleInfo == null || !CheckPlayerCanAddHeadLabel(oData.m_roleInfo.rid))
        {
            return null;
        }
        if (m_headObjects.ContainsKey(oData.m_roleInfo.rid))
        {
            // A live entry is just re-initialised; an entry whose component or GameObject has been
            // destroyed is dropped, and a new object is built below.
            if (m_headObjects[oData.m_roleInfo.rid] != null && null != m_headObjects[oData.m_roleInfo.rid].gameObject)
            {
                m_headObjects[oData.m_roleInfo.rid].Init(oData);
                return m_headObjects[oData.m_roleInfo.rid];
            }
            else
            {
                DestroyObject(oData.m_roleInfo.rid);
            }
        }

        // Labels use unit scale and zero rotation; only the position comes from the data.
        GameObject go = CreateGameObject(oData.m_modelName, oData.m_roleInfo.name, rootTrans, oData.m_pos, Vector3.one, Vector3.zero);
        if (go != null)
        {
            TortaDorTools.SetActive(go, true);
            //关闭碰撞器
            Collider boxCollider = go.GetComponentInChildren<CharacterController>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
            //挂载AI代码
            TortaDorTools.GetOrAddComponent<RTHeadLabelObjectAI>(go);
            RTHeadLabelCreature ai = TortaDorTools.GetOrAddComponent<RTHeadLabelCreature>(go);
            ai.Init(oData);
            go.layer = LayerMask.NameToLayer("Player");
            AddObject(oData.m_roleInfo.rid, ai);
            //添加的时候有可能别人已经在战争区里面
            EventSys.Instance.AddEvent(EEventType.Country_PlayerHeadLabelAddOrUpdate, oData, false);
            return ai;
        }

        return null;
    }
    /// <summary>
    /// 创建物体
    /// </summary>
    public GameObject CreateGameObject(string model, string name, Transform rootTrans, Vector3 pos, Vector3 scale, Vector3 rotation)
    {
        // The model is looked up as a monster prefab and then as a map element, and null is
        // returned with a log if both fail; the parent is set before the world position, so scale
        // and rotation end up relative to rootTrans.
        GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, model, RessStorgeType.RST_Never, false);
        if (go == null)
        {
            go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, model, RessStorgeType.RST_Never, false);
            if (go == null)
            {
                CDebug.LogError("no this model " + model);
                return null;
            }
        }
        Transform trans = go.transform;
        trans.parent = rootTrans;//设置到地图节点底下
        trans.position = pos;
        trans.localScale = scale;
        trans.localEulerAngles = rotation;
        return go;
    }

    /// <summary>
    /// 删除物体
    /// </summary>
    public void DestroyObject(long id)
    {
        // The entry is removed before Release runs, so a lookup by this id during Release finds
        // nothing; a null entry is simply removed.
        if (m_headObjects.ContainsKey(id) && null != m_headObjects[id])
        {
            RTHeadLabelCreature ai = m_headObjects[id];
            RemoveObject(id);
            ai.Release();
        }
        else
        {
            RemoveObject(id);
        }
    }

    /// <summary>
    /// 获取物体数据
    /// </summary>
    public RTHeadLabelObjectData GetObjectData(long id)
    {
        // Returns null for unknown ids and for null entries.
        if (m_headObjects.ContainsKey(id) && null != m_headObjects[id])
        {
            return m_headObjects[id].m_headLabelData;
        }
        return null;
    }

    /// <summary>
    /// 帧更新物体
    /// </summary>
    public void UpdateObjects()
    {
    }

    /// <summary>
    /// 根据信息异步加载物体
    /// </summary>
    /// <param name="item"></param>
    private void LoadAsync(AreaName item)
    {
        // Entries for the local player are skipped before any pooled data is taken.
        if (item.rid == CAccMgr.Instance.RID)
        {
            //过滤掉自己
            return;
        }
        // The data object comes from ObjectPool and is filled from the network entry; CreateObject
        // then checks the role again.
        RTHeadLabelObjectData label = ObjectPool.PopObject<RTHeadLabelObjectData>();
        label.InitNetData(item);
        CreateObject(label, RealTimeMonsterSys.Instance.RootTrans);
    }

    /// <summary>
    /// 检查角色是否可以被添加泡泡（玩家相反）
    /// </summary>
    private bool CheckPlayerCanAddHeadLabel(long rid)
    {
        if (rid == CAccMgr.Instance.RID || RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid) != null) return false;
        return true;
    }

    /// <summary>
    /// 根据推送数据修改泡泡（增量和全量）
    /// </summary>
    public void UpdateMgr(SCAreaSyncName msg, bool isFullUpdate)
    {
        // Collects every id this message keeps. For example, when holding 10, 20 and 30, a full
        // update that enters 10 and moves 20 leaves 30 out, so 30 is destroyed below.
        List<long> exitsAims = new List<long>();
        long targetRid = 0;
        for (int i = 0, max = msg.enters.Count; i < max; ++i)
        {
            targetRid = msg.enters[i].rid;
            if (CheckPlayerCanAddHeadLabel(targetRid))
            {
                LoadAsync(msg.enters[i]);
                exitsAims.Add(targetRid);
            }
        }
        for (int i = 0, max = msg.moves.Count; i < max; ++i)
        {
            targetRid = msg.moves[i].rid;
            // A move updates only a label that is already held and still present; a move for an
            // unknown role creates nothing.
            if (CheckPlayerCanAddHeadLabel(msg.moves[i].rid) && m_headObjects.ContainsKey(targetRid) && null != m_headObjects[targetRid])
            {
                m_headObjects[targetRid].UpdateData(msg.moves[i]);
                exitsAims.Add(targetRid);
            }
        }
        if (isFullUpdate)
        {
            for (int i = 0; i < m_headObjectKeys.Count; ++i)
            {
                if (!exitsAims.Contains(m_headObjectKeys[i]))
                {
                    DestroyObject(m_headObjectKeys[i]);
                    // DestroyObject removes the key from m_headObjectKeys, which shifts later keys
                    // down one slot, so the index steps back to check the key that moved into this
                    // slot.
                    --i;
                }
            }
        }
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        RTHeadLabelCreature oneObject = null;
        int count = m_headObjectKeys.Count;
        for (int i = 0; i < count; i++)
        {
            // Each live creature is released before both collections are emptied.
            if (m_headObjects.TryGetValue(m_headObjectKeys[i], out oneObject) && oneObject != null)
                oneObject.Release();
        }
        m_headObjects.Clear();
        m_headObjectKeys.Clear();
    }

    /// <summary>
    /// 获取泡泡Object
    /// </summary>
    public List<GameObject> GetGameObjects()
    {
        List<GameObject> headObjects = new List<GameObject>();
        RTHeadLabelCreature oneObject = null;
        int count = m_headObjectKeys.Count;
        for (int i = 0; i < count; i++)
        {
            // Null entries and creatures in the CGS_Death state are left out.
            if (m_headObjects.TryGetValue(m_headObjectKeys[i], out oneObject) && oneObject != null && oneObject.CreatureState != Creature.CreatureGameState.CGS_Death)
                headObjects.Add(oneObject.gameObject);
        }
        return headObjects;
    }
}
