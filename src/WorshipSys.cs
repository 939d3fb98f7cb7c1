/*
 * Keeps the client-side state for worshipping the top three players of the charm, arena and king
 * rankings. Event handlers record which ranking is active. When a top-three list arrives, a
 * handler stores it and sends a network request carrying those players' rids. The response
 * replaces that ranking's info list and its worship and egg counts, then raises WorshipInfoUpate
 * so the UI can redraw. Counts and warning flags live in four-slot arrays indexed by the integer
 * value of a WorshipType, and CheckNeedReq uses the request and error flags to decide whether data
 * must be fetched again.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;
public class WorshipSys : ISystem
{
  public static WorshipSys Instance;

  private const int freeWorshipLimit = 1; // 每天有一次免费膜拜机会

  /// <summary>
  /// IsShowWarning compares counts against this value minus one, so the threshold is 3.
  /// </summary>
  private const int TIME_RECD_COUNR = 4;

  [HideInInspector]
	public List<TopthreeInfo> top3MeiliList = new List<TopthreeInfo>(); // 魅力榜排行
  [HideInInspector]
  public List<TopthreeInfo> top3ArenaList = new List<TopthreeInfo>(); // 竞技榜排行
  [HideInInspector]
  public List<TopthreeInfo> top3KingsList = new List<TopthreeInfo>(); // 王者榜排行

  public WorshipType worshipType { get; private set; } // 职能膜拜型的种类

  // 魅力榜数据
  public List<WorshipInfo> meiliInfoList = new List<WorshipInfo>();
  // 竞技榜数据
  public List<WorshipInfo> arenaInfoList = new List<WorshipInfo>();
  // 王者榜数据
  public List<WorshipInfo> kingsInfoList = new List<WorshipInfo>();

  private WorshipWindow _worshipWindow;
  /// <summary>
  /// Fetches the window from the window manager on first access and caches it; if the lookup yields
  /// null, it is retried on the next access.
  /// </summary>
  private WorshipWindow worshipWindow
  {
    get
    {
      if (_worshipWindow == null)
      {
        _worshipWindow = (WorshipWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.worship_ui_window);
      }
      return _worshipWindow;
    }
    set { _worshipWindow = value; }
  }

  public int[] m_worshipTimes = new int[4]; // 当前存储的膜拜次数

  public int[] m_eggTimes = new int[4]; // 砸鸡蛋次数

  private bool[] m_worshipWarns = new bool[4]; // 是否到达了膜拜3 次

  private bool[] m_eggWarns = new bool[4]; // 是否到达了砸蛋的3 次提示

  private bool m_hasRequest = false;

  private bool m_hasNetErr = false;

  public override void Init()
  {
    base.Init();
    Instance = this;
    SetEventListener();
    m_isControlUpdate = true;
  }

  public override void Reset()
  {
    base.Reset();
    // Clearing both flags makes CheckNeedReq return true again, so the next check asks for fresh
    // data.
    m_hasRequest = false;
    m_hasNetErr = false;
    top3ArenaList.Clear();
    top3KingsList.Clear();
    top3MeiliList.Clear();
    meiliInfoList.Clear();
    arenaInfoList.Clear();
    kingsInfoList.Clear();
  }

  void SetEventListener()
  {
    EventSys.Instance.AddHander(EEventType.CGG_MEILI_WORSHIP, SetupMeiliWorship);
    EventSys.Instance.AddHander(EEventType.CGG_ARENA_WORSHIP, SetupArenaWorship);
    EventSys.Instance.AddHander(EEventType.CGG_KING_WORSHIP, SetupKingWorship);
    EventSys.Instance.AddHander(EEventType.CGG_MEILI_TOP3_DATA, StoreMeiliTop3Data);
    EventSys.Instance.AddHander(EEventType.CGG_ARENA_TOP3_DATA, StoreArenaTop3Data);
    EventSys.Instance.AddHander(EEventType.CGG_KING_TOP3_DATA, StoreKingTop3Data);
  }

  public List<TopthreeInfo> GetWorshipTopInfoByType(WorshipType type)
  {
    List<TopthreeInfo> result = null;
    // Any type other than charm or king falls through to the arena list.
    if (type == WorshipType.MEILI_WORSHIP) result = top3MeiliList;
    else if (type == WorshipType.KING_WORSHIP) result = top3KingsList;
    else result = top3ArenaList;
    return result;
  }

  public List<WorshipInfo> GetWorshipInfoByType(WorshipType type)
  {
    List<WorshipInfo> result = null;
    if (type == WorshipType.MEILI_WORSHIP) result = meiliInfoList;
    else if (type == WorshipType.KING_WORSHIP) result = kingsInfoList;
    else result = arenaInfoList;
    return result;
  }

  #region 本地数据

  // 根据事件处理函数判断现在是何种膜拜类型
  void SetupMeiliWorship(EEventType eventID, object param1, object param2)
  {
    worshipType = WorshipType.MEILI_WORSHIP;
  }

  void SetupArenaWorship(EEventType eventID, object param1, object param2)
  {
    worshipType = WorshipType.ARENA_WORSHIP;
  }

  void SetupKingWorship(EEventType eventID, object param1, object param2)
  {
    worshipType = WorshipType.KING_WORSHIP;
  }

  // 第一次创建的时候存储三个职能的数据
  void StoreMeiliTop3Data(EEventType eventID, object param1, object param2)
  {
    // The field takes the event payload's reference, so param1 must be a List<TopthreeInfo>; a
    // null payload reaches GetTop3Id and fails when Count is read.
    top3MeiliList = (List<TopthreeInfo>)param1;

    sendNetReq(top3MeiliList, (int)WorshipType.MEILI_WORSHIP);
  }

  void StoreArenaTop3Data(EEventType eventID, object param1, object param2)
  {
    top3ArenaList = (List<TopthreeInfo>)param1;

    sendNetReq(top3ArenaList, (int)WorshipType.ARENA_WORSHIP);
  }

  void StoreKingTop3Data(EEventType eventID, object param1, object param2)
  {
    top3KingsList = (List<TopthreeInfo>)param1;

    sendNetReq(top3KingsList, (int)WorshipType.KING_WORSHIP);
  }

  // 根据传进来的TOP3 List 获取其中的ID
  List<long> GetTop3Id(List<TopthreeInfo> infos)
  {
    List<long> retIds = new List<long>();
    for (int i = 0; i < infos.Count; i++)
    {
      retIds.Add(infos[i].rid);
    }
    return retIds;
  }

  // 更新膜拜信息在客户端
  void RefreshWorshipData(SCPackage msg, int type)
  {
    // A response without worshipInfo changes nothing and raises no UI event.
    if (msg == null || msg.body == null || msg.body.worshipInfo == null) return;
    //解析数据
    if (type == (int)WorshipType.ARENA_WORSHIP)
    {
      arenaInfoList.Clear();
      arenaInfoList.AddRange(msg.body.worshipInfo.targets);
    }
    else if (type == (int)WorshipType.KING_WORSHIP)
    {
      kingsInfoList.Clear();
      kingsInfoList.AddRange(msg.body.worshipInfo.targets);
    }
    else
    {
      meiliInfoList.Clear();
      meiliInfoList.AddRange(msg.body.worshipInfo.targets);
    }
    // 服务器下发总共膜拜了几次
    m_worshipTimes[type] = msg.body.worshipInfo.worship;
    m_eggTimes[type] = msg.body.worshipInfo.egg;
    //数据处理完毕之后发消息刷新UI
    EventSys.Instance.AddEventNow(EEventType.WorshipInfoUpate, type);
  }

  public int UpdateWorshipList(List<WorshipInfo> infoList, WorshipInfo info)
  {
    // Every entry with a matching rid is updated, and the index of the last match is returned. For
    // rids [5, 7, 5] and info.rid 5, entries 0 and 2 change and 2 is returned. With no match the
    // list is untouched and -1 comes back.
    int idx = -1;
    for (int i = 0; i < infoList.Count; i++)
    {
      if (infoList[i].rid == info.rid)
      {
        idx = i;
        infoList[i].egg = info.egg;
        infoList[i].value = info.value;
        infoList[i].worship = info.worship;
      }
    }
    return idx;
  }

  public void UpdateWorshipList(WorshipInfo info)
  {
    // Targets the list of whichever ranking the latest CGG_*_WORSHIP event selected.
    UpdateWorshipList(GetWorshipInfoByType(worshipType), info);
  }
  #endregion
  #region 网络相关

  // 网络请求
  public void sendNetReq(List<TopthreeInfo> top3List, int type)
  {

    CSPackageBody body = new CSPackageBody();

    CSWorshipInfo info = new CSWorshipInfo();
    info.rank_type = type;

    info.rids.AddRange(GetTop3Id(top3List));
    body.worshipInfo = info;
    // The lambda captures type, so the reply fills the ranking it was requested for even if
    // worshipType changes meanwhile; a failure only sets m_hasNetErr.
    CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORSHIP_INFO, body, msg =>
    {
      RefreshWorshipData(msg, type);
    }, () => { m_hasNetErr = true; });
  }

  // 保持网络请求得到的膜拜数据
  public void SaveNetWorshipData(SCWorshipInfo msg)
  {
    if (msg == null) return;
    // 设置首次得到对象数据信息
    m_hasRequest = true;
  }

  public int GetEggTimes(WorshipType type)
  {
    return m_eggTimes[(int)type];
  }

  public int GetWorshipTimes(WorshipType type)
  {
    return m_worshipTimes[(int)type];
  }

  public bool IsShowWarning(WorshipReqType type, WorshipType tp)
  {
    // With a count of 3 or more the warning may fire; at 2 it never does.
    if((type == WorshipReqType.WORSHIP ? GetWorshipTimes(tp) : GetEggTimes(tp)) >= TIME_RECD_COUNR - 1)
    {
      // The once-only flags are indexed by the active worshipType rather than by tp. Each flag
      // therefore gives true the first time and false afterwards.
      if (type == WorshipReqType.WORSHIP && !m_worshipWarns[(int)worshipType])
      {
        m_worshipWarns[(int)worshipType] = true;
        return true;
      }
      else if (type != WorshipReqType.WORSHIP && !m_eggWarns[(int)worshipType])
      {
        m_eggWarns[(int)worshipType] = true;
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// 检查是否需要请求TOP3 数据、以及膜拜记录数据
  /// </summary>
  /// <returns></returns>
  public bool CheckNeedReq()
  {
    // Stays true until SaveNetWorshipData receives a non-null message, and after any network
    // failure it stays true until Reset.
    if (!m_hasRequest) return true;
    return m_hasNetErr;
  }
  // 检查当前职位是否可以免费
  public bool CanFreeWorship(WorshipType type)
  {
    // With a limit of 1, worship is free only while the stored count for that ranking is 0.
    return GetWorshipTimes(type) < freeWorshipLimit;
  }
  #endregion
}
