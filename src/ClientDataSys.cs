/*
 * Keeps one persisted ClientData record for the local client: Init publishes the instance in the
 * static Instance field, then loads the record from the "cd" file, and SaveData writes it back
 * after each change and again on Release. The other methods read or update parts of that record: a
 * cutscene play state, asset-package flags, and suit star scores keyed by CAccMgr.Instance.RID.
 * Assigning m_data saves at once, while LoadData sets the backing field directly so loading does
 * not trigger a save.
 */
using tortador;
using UnityEngine;

class ClientDataSys : ISystem {
	static public ClientDataSys Instance = null;
	private tortador.ClientData _m_data;
	public tortador.ClientData m_data { get {return _m_data; } set{ _m_data = value; SaveData();} }

	public override void Init()
	{
		base.Init();
		Instance = this;
		LoadData();
	}

	public void LoadData()
	{
		_m_data = TortaDorTools.LoadFile<ClientData>("cd");
		// A null load result becomes an empty ClientData, and a missing cutSceneRecords is
		// created, so the cutscene methods below can read cutSceneRecords without null checks.
		if (_m_data == null)
		{
			_m_data = new ClientData();
		}

		if (m_data.cutSceneRecords == null)
		{
			m_data.cutSceneRecords = new CutSceneRecords();
		}
    }

    public void SaveData()
    {
        TortaDorTools.SaveFile<ClientData>("cd", m_data);
    }

    public override void Release()
    {
        base.Release();
        this.SaveData();
    }


    public bool CutsceneCanShowSkip()
	{
		return true;
	}

	// 这台机器需要播放cs吗
	public bool CutsceneNeedPlay()
	{
		// 加白名单 无需播放
		ENUM_SDK_PLATFORM sdk = Version.Instance.GetCurrentSdkPlatform();
		// Pre-publish builds and these three SDK platforms skip the cutscene whatever state is
		// stored.
		if(Version.Instance.CheckIsPrePublish()
			|| ENUM_SDK_PLATFORM.ESP_EWan == sdk
			|| ENUM_SDK_PLATFORM.ESP_TorraRex_iOS == sdk
			|| ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF == sdk)
		{
			return false;
		}

		// needPlay becomes 1 on entering and 2 on finishing, and any value below 2 plays, so a
		// cutscene that was entered (1) but not finished plays again next time.
		return m_data.cutSceneRecords.needPlay < 2;
	}

	// 进入播放状态
	public void CutsceneEnterState()
	{
		// The file is written only when the value actually changes, so repeated calls cost no
		// extra saves.
		if(m_data.cutSceneRecords.needPlay != 1)
		{
			m_data.cutSceneRecords.needPlay = 1;
			SaveData();
		}
	}
	
	/// <summary>
	/// 播放CutScene结束..标记状态，下次不再播放
	/// </summary>
	public void CutsceneFinish()
	{
		if(m_data.cutSceneRecords.needPlay != 2)
		{
			m_data.cutSceneRecords.needPlay = 2;
			SaveData();
		}
	}

	public void SetDownLoadUpdatePack(bool isPack)
	{
		if (m_data != null)
		{
            if (m_data.assetPackage == null)
            {
                m_data.assetPackage = new CDAssetsPackageData();
            }
			m_data.assetPackage.isNeedDownLoadUpdatePack = isPack;
			SaveData();
		}
	}

	public bool IsNeedDownLoadUpdatePack()
	{
		if (m_data != null && m_data.assetPackage != null)
			return m_data.assetPackage.isNeedDownLoadUpdatePack;

		return false;
	}

	/// <summary>
	/// 强制登录后初始化加载AssetBundles
	/// </summary>
	/// <param name="needInitLoad"></param>
	public void SetiInitLoadABState(bool needInitLoad)
	{
		if (m_data != null)
		{
            if (m_data.assetPackage == null)
            {
                m_data.assetPackage = new CDAssetsPackageData();
            }
			m_data.assetPackage.isNeedInitLoadAB = needInitLoad;
			SaveData();
		}
	}

	public bool IsNeedInitLocalAB()
	{
		if (m_data != null && m_data.assetPackage != null)
			return m_data.assetPackage.isNeedInitLoadAB;
		
		// With no asset package data this reports true, while the ready and update-pack queries
		// report false.
		return true;
	}

	/// <summary>
	/// 资源包是否已经准备好可用
	/// </summary>
	public bool IsAssetsPackageReady()
	{
		if (m_data != null && m_data.assetPackage != null)
			return m_data.assetPackage.isAssetsPackageReady;
		
		return false;
	}

	/// <summary>
	/// 设置当前资源包是否已经准备好可用
	/// </summary>
	public void SetAssetsPackageReadyState(bool isReady)
	{
		if (m_data != null)
		{
            if (m_data.assetPackage == null)
            {
                m_data.assetPackage = new CDAssetsPackageData();
            }
			m_data.assetPackage.isAssetsPackageReady = isReady;
			SaveData();
		}
	}

	/// <summary>
	/// 设置套装评分
	/// </summary>
	/// <param name="star"></param>
	public void SetSuitStar(int star)
	{
		// Assigning through the property saves the new empty record immediately.
		if (m_data == null) m_data = new ClientData();
		if (m_data.suitStar == null) m_data.suitStar = new SuitStarRecords();
		// Linear search for the current role's entry; a match is updated in place, otherwise one
		// entry is appended, so this method adds at most one entry per RID.
		for (int i = 0, j = m_data.suitStar.star.Count; i < j; i++)
		{
			if (m_data.suitStar.star[i].rid == CAccMgr.Instance.RID)
			{
				m_data.suitStar.star[i].star = star;
				SaveData();
				return;
			}
		}
		SuitStarData newData = new SuitStarData();
		newData.rid = CAccMgr.Instance.RID;
		newData.star = star;
		m_data.suitStar.star.Add(newData);
		SaveData();
	}

	/// <summary>
	/// 获取保存的套装评分
	/// </summary>
	/// <returns></returns>
	public int GetSuitStar()
	{
		// -1 means no score is stored for the current role.
		if (m_data == null || m_data.suitStar == null) return -1;
		for (int i = 0, j = m_data.suitStar.star.Count; i < j; i++)
		{
			if (m_data.suitStar.star[i].rid == CAccMgr.Instance.RID)
			{
				return m_data.suitStar.star[i].star;
			}
		}
		return -1;
	}
}
