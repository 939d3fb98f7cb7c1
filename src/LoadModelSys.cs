/*
 * Limits how many character models are visible around the local player. Models are registered with
 * AddPlayerModel as LoadModelData keyed by rid. Every m_refreshTime seconds, SysUpdate calls
 * RefreshModelState, which rescores each entry from job and distance and sorts the rids by score
 * into m_showLevelList. It then shows the top m_maxDisplayNum entries within m_maxDisplayDis and
 * hides the rest. RefreshPlayerTrans must supply the player's transform first, because without it
 * every distance is 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;

/// <summary>
/// 模型加载数据类
/// </summary>
public class LoadModelData
{
    public long m_rid;
    public float m_showLevel;
    public Transform m_trans;
    public int m_job;
    public SceneObject m_sceneObject;

    /// <summary>
    /// Without an explicit level, the starting priority is job * 1000, so job 2 gives 2000. The
    /// next RefreshShowLevel replaces it.
    /// </summary>
    public LoadModelData(long rid, Transform trans, int job, int level = -1, SceneObject so = null)
    {
        m_rid = rid;
        m_trans = trans;
        m_job = job;
        m_sceneObject = so;

        if (level == -1)
        {
            m_showLevel = m_job * 1000;
        }
        else
        {
            m_showLevel = level;
        }
    }
}

/// <summary>
/// 模型加载系统
/// </summary>
public class LoadModelSys : ISystem
{
    private TortaDorDictionary<long, LoadModelData> m_modelDataDic = new TortaDorDictionary<long, LoadModelData>();
    private List<long> m_showLevelList = new List<long>();

    private Transform m_playerTrans; 

    private int m_maxDisplayNum = 3;    //屏幕显示数量
    private float m_maxDisplayDis = 10; //显示模型距离

    private float m_refreshTime = 1;   //刷新时间距离
    private float m_updateTime = 3;   //叠加时间距离
    private const float CountryJobShowLevel = 1000;
    public const float NPCModelLevel = 1000;

    #region 基础方法
    private static LoadModelSys m_instance;

    public static LoadModelSys Instance
    {
        get { return m_instance; }
    }
    #endregion

    public override void Init()
    {
        base.Init();

        if (m_instance == null)
        {
            m_instance = this;
        }

        m_maxDisplayNum = (int)ConstantsData.GetValue(EnumConstants.MainCityMaxDisplayPlayerNum);
        m_maxDisplayDis = ConstantsData.GetValue(EnumConstants.MainCityMinDisplayDis);
        m_refreshTime = ConstantsData.GetValue(EnumConstants.MainCityRefreshTime);
        // Starting equal to m_refreshTime makes the first SysUpdate refresh at once.
        m_updateTime = m_refreshTime;
        m_isControlUpdate = true;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();

        // Adds up frame time until it reaches m_refreshTime; with 1 second at about 60 fps that is
        // roughly one refresh per second, and the counter restarts from 0 after each refresh.
        if (m_updateTime < m_refreshTime)
        {
            m_updateTime += Time.deltaTime;

            return;
        }

        m_updateTime = 0f;

        RefreshModelState();
    }

    public void RefreshModelState()
    {
        //刷新模型优先级显示
        RefreshShowLevel();

        //用显示优先级排序
        DictinoarySort(m_modelDataDic);

        int showNum = 0;

        for (int i = 0; i < m_showLevelList.Count; i++)
        { 
            // m_showLevelList is rebuilt only when the dictionary is non-empty, so it may still
            // hold removed rids; those are skipped here.
            if (!m_modelDataDic.ContainsKey(m_showLevelList[i]))
            {
                continue;
            }

            LoadModelData modelData = m_modelDataDic[m_showLevelList[i]];

            if (modelData.m_trans == null)
            {
                continue;
            }

            // Models out of range are hidden and do not take a display slot.
            if (GetDisToPlayer(modelData) > m_maxDisplayDis)
            {
                SetPlayerModelState(false, modelData);

                continue;
            }

            //显示、隐藏模型
            if (showNum < m_maxDisplayNum)
            {
                showNum++;

                SetPlayerModelState(true, modelData);
            }
            else
            {
                SetPlayerModelState(false, modelData);
            }
        }
    }

    //刷新数据显示级别
    private void RefreshShowLevel()
    { 
        for (int i = 0; i < m_modelDataDic.Count; i++)
        {
            long rid = m_modelDataDic.GetKey(i);
            LoadModelData modelData = m_modelDataDic[rid];
            float showLevel = m_maxDisplayDis - GetDisToPlayer(modelData);

            // Negative rids score from the NPC base instead of the job. With m_maxDisplayDis 10,
            // an NPC 2 away scores 1008 and a job-3 player 4 away scores 3006, so job outranks
            // distance; beyond the range the distance part turns negative.
            if (rid < 0)
            {
                modelData.m_showLevel = NPCModelLevel + showLevel;
            }
            else
            {
                modelData.m_showLevel = modelData.m_job * CountryJobShowLevel + (m_maxDisplayDis - GetDisToPlayer(modelData));
            }
        }
    }

    private void DictinoarySort(TortaDorDictionary<long, LoadModelData> dic)
    {
        if (dic.Count > 0)
        {
            dic.SortByValue(delegate(LoadModelData s1, LoadModelData s2)
            {
                // Comparing s2 to s1 sorts by descending score, highest priority first.
                return s2.m_showLevel.CompareTo(s1.m_showLevel);
            });

            m_showLevelList.Clear();

            for (int i = 0; i < dic.Count; i++)
            {
                m_showLevelList.Add(dic.GetValue(i).m_rid);
            }
        }
    }

    private void SetPlayerModelState(bool enable, LoadModelData modelData)
    {
        Transform parentTrans = null;

        if (modelData.m_sceneObject != null)
        {
            SceneObject  objSceneObject = modelData.m_sceneObject;

			// When the model is mounted, the mount's own children follow the same state only if
			// the mount is shown. The mount transform is passed down so the rider's shadow stays
			// off when enabling.
			if (objSceneObject != null && objSceneObject.MountNow && objSceneObject.MountSo != null)
			{
				parentTrans = objSceneObject.MountSo.transform;

				if (objSceneObject.MountSo.IsShow)
				{
					SetAllChildActive(parentTrans, enable);
				}
			}
        }

        SetAllChildActive(modelData.m_trans, enable, parentTrans);
    }

    private void SetAllChildActive(Transform rootTrans, bool enable, Transform parentTrans = null)
    {
        for (int i = 0; i < rootTrans.childCount; i++)
        {
            GameObject childGo = rootTrans.GetChild(i).gameObject;

            // Effect and particle children are never toggled.
            if (childGo.name.Contains("fx") || childGo.name.Contains("Particle System"))
            {
                continue;
            }

            if (enable && parentTrans != null && childGo.name.Contains("shadow"))
            {
                continue;
            }

            childGo.SetActive(enable);
        }
    }

    public void RefreshPlayerTrans(Transform mTrans)
    { 
        m_playerTrans = mTrans;
    }

    public void AddPlayerModel(LoadModelData model)
    {
        // Adding a rid that is already present replaces the old entry.
        if (m_modelDataDic.ContainsKey(model.m_rid))
        {
            m_modelDataDic.Remove(model.m_rid);
        }

        m_modelDataDic.Add(model.m_rid, model);

        // A new or replaced entry is hidden at once when out of range. A full refresh runs only
        // once the count exceeds the display limit; otherwise the entry keeps its current state
        // until the next timed refresh.
        if (GetDisToPlayer(model) > m_maxDisplayDis)
        {
            SetPlayerModelState(false, model);
        }

        if (m_modelDataDic.Count > m_maxDisplayNum)
        {
            RefreshModelState();
        }
    }

    public void RemovePlayerModel(long rid)
    {
        if (m_modelDataDic.ContainsKey(rid))
        {
            m_modelDataDic.Remove(rid);
        }
    }

    public float GetDisToPlayer(LoadModelData modelData)
    { 
        if (modelData == null || modelData.m_trans == null || m_playerTrans == null)
        {
            // Missing data or a missing player transform gives 0, which counts as in range.
            return 0;
        }

        Transform trans = modelData.m_trans;
        SceneObject so = modelData.m_sceneObject;

        // A mounted model is measured from its mount's position.
        if (so != null && so.MountNow && so.MountSo != null)
        {
            trans = so.MountSo.transform;
        }
        
        return TortaDorTools.Get2DDistance(trans.localPosition, m_playerTrans.localPosition, TortaDorTools.AxleType.y);
    }

    public void ClearModelData()
    {
        m_modelDataDic.Clear();
        m_showLevelList.Clear();
    }
}
