/*
 * Builds the data for a collectable object on the big map from its table row. It converts the
 * spawn points to vectors, turns raw fields into flags, and parses the comma-separated task id
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// 大地图采集物数据.
/// </summary>
public class SceneCollectionData : SceneObjectData
{
	public string m_effect; // 收集特效
	public int m_sceneType; // 场景类型
	public List<Vector3> m_bornPos = new List<Vector3>();
    public Vector3 m_stablePos;      //前端表现的场景中，场景物体默认位置
    public Vector3 m_stableRotation; //前端表现的场景中，场景物体默认朝向
    public int m_collType; //采集类型
    public float m_effectTime; //收集特效持续时间
    public float m_effectY; //收集特效高度
    public float m_disappearTime; //消失倒计时
    public string m_effectName = ""; //特效名
    public string m_canCollectFxName = ""; //剩余采集物待机特效，可能为空
    public bool m_needFx;
    public bool m_needDisappear;
    public bool m_canCollectFx; //是否要显示待机特效
    public bool m_unlimitCollect = true;//是否收集无限制

    public List<int> m_taskId = new List<int>();

    public CollectionActType m_actType = CollectionActType.CAT_NON;

    /// <summary>
    /// Needs at least two bornPos entries. The first is both the current and the default position,
    /// and the second is read as the default rotation. Every entry is also copied into m_bornPos.
    /// </summary>
    public SceneCollectionData(zenrelin.ResSceneCollection collection)
    {
        m_ID = collection.ID;
        m_name = collection.name;
        m_model = collection.model;
        m_pos = Vector3Util.Vector3(collection.bornPos[0]);
        m_effect = collection.effectname;
		m_sceneType = collection.scenetype;
        collection.bornPos.ForEach(x => m_bornPos.Add(Vector3Util.Vector3(x)));
        m_stablePos = Vector3Util.Vector3(collection.bornPos[0]);
        m_stableRotation = Vector3Util.Vector3(collection.bornPos[1]);
        m_collType = collection.collType;
        m_effectName = collection.effectname;
        m_canCollectFxName = collection.effectname1;
        m_effectTime = collection.effectTime;
        m_effectY = collection.effectYPos;
        m_disappearTime = collection.disappearTime;
        // An empty effect name means there is no collect effect, and a disappear time of zero or
        // less means there is no countdown.
        m_needFx = m_effectName != "";
        m_canCollectFx = m_canCollectFxName != "";
        m_needDisappear = m_disappearTime > 0;
        m_unlimitCollect = collection.unlimitCollect == 1;
        m_actType = (CollectionActType)collection.actType;
        // Ids that fail to parse are skipped, such as the empty piece in "3,,5". That string
        // yields tasks 3 and 5.
        string[] ids = collection.taskID.Split(',');
        for (int i = 0; i < ids.Length; ++i)
        {
            int n;
            if (int.TryParse(ids[i], out n))
                m_taskId.Add(n);
        }
    }
}
