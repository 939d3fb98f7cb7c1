/*
 * Keeps the client-side friend state: the friend list, pending invites, search results, the
 * blacklist, and which helpers were used for assistance today. Init registers the server push
 * handlers, and loadData fills the lists from the login snapshot; after that, pushes and UI calls
 * change them in place. Assist usage is tracked by m_FriendUseList together with the
 * m_TainerUsed/m_TainerInUse flags, capped by the VIP assist quota or by holding at least 10 of
 * item 100030. Invite rids the player has already seen are saved through ClientDataSys and decide
 * whether the red point shows.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class FriendSys : ISystem
{
	/// <summary>
	/// Kept ordered by FriendListSortMethod (higher is_online first, then fight descending) after
	/// every add and online push; loadData replaces the list object itself.
	/// </summary>
	private List<FriendInfo> m_FriendList = new List<FriendInfo>();

	/// <summary>
	/// Helpers used for assistance today; cleared by the 5AM reset event. It may hold placeholder
	/// entries that carry only a rid (see loadData).
	/// </summary>
	private List<FriendInfo> m_FriendUseList = new List<FriendInfo>();

	private List<SCFriendsInvite> m_FriendInviteList = new List<SCFriendsInvite>();

	private List<FriendInfo> m_FriendSearchList = new List<FriendInfo>();

	private List<FriendInfo> m_blackList = new List<FriendInfo>();

	/// <summary>
	/// Replaced wholesale by each blacklist online-check response, so it stays stale until a
	/// response arrives.
	/// </summary>
	private List<long> blackrole_is_online = new List<long>();

	/// <summary>
	/// Rebuilt on every GetUseFriendList call, and that same list object is returned to callers.
	/// </summary>
	private List<FriendInfo> CanAssistFriendList = new List<FriendInfo>();

	public static FriendSys instance = null;

	public const int M_DEFAULT_FRIEND_NUM = 20;

	/// <summary>
	/// Upper bound on stored seen-invite rids; ReadInviteRecords drops the oldest entry beyond it.
	/// </summary>
	public static int MAX_CLIENT_NUM = 30;

	/// <summary>
	/// Counts one slot toward today's assist quota in GetUseFriendCount; m_TainerInUse instead
	/// reflects the current battle.
	/// </summary>
	private bool m_TainerUsed;

	private bool m_TainerInUse;

	private FriendInfo m_currentUseFriend;

	/// <summary>
	/// Refresh time taken from GetUtcTime(false, 5, 0, 0); RefreshTime, GetLastTimes and IsUsed
	/// compare it with GetCurrentDateTime.
	/// </summary>
	private int m_FriendUseLeftTime;

	private ExpeditionOpponent m_CurrentFriendInfo;

	private MysticInfo m_mistic;

	public bool m_isGuideFriend;

	private FriendInviteRecords m_friendInvites;

	/// <summary>
	/// Same result as GetMaxFriendNum; the setter ignores any assigned value.
	/// </summary>
	public static int MAX_FRIEND_NUM
	{
		get
		{
			if (VipSys.Instance.GetCurrentVip() != null)
			{
				return VipSys.Instance.GetCurrentVip().friendNum;
			}
			return M_DEFAULT_FRIEND_NUM;
		}
		set
		{
		}
	}

	public static FriendSys getInstance()
	{
		if (instance == null)
		{
			instance = GameRoot.GetGameSystem<FriendSys>();
			return instance;
		}
		return instance;
	}

	/// <summary>
	/// Besides the handlers, loads the persisted invite records and hooks the 5AM event that clears
	/// today's assist list.
	/// </summary>
	public override void Init()
	{
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_INVITE, OnFriendInvite);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_ADDED, OnFriendAdd);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_DELETED, OnFriendDeleted);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_BLACK, AddBlackList);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH, FriendsOnLinePush);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_ATTR_PUSH, UpdateFriendInfoPush);
		LoadInviteData();
		EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate
		{
			Reset5AM();
		});
		m_isControlUpdate = true;
	}

	private void Reset5AM()
	{
		m_FriendUseList.Clear();
	}

	/// <summary>
	/// Clears the session state and reloads the invite records, because m_friendInvites shares its
	/// object with ClientDataSys data.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		m_FriendList.Clear();
		m_FriendUseList.Clear();
		m_FriendInviteList.Clear();
		m_FriendSearchList.Clear();
		m_blackList.Clear();
		m_TainerUsed = false;
		m_TainerInUse = false;
		m_currentUseFriend = null;
		m_FriendUseLeftTime = 0;
		m_CurrentFriendInfo = null;
		m_mistic = null;
		m_isGuideFriend = false;
		LoadInviteData();
	}

	/// <summary>
	/// Appends to m_FriendUseList and m_FriendInviteList without clearing them, so they match the
	/// snapshot only when they start empty, as after Reset.
	/// </summary>
	public void loadData(SCPackage msg)
	{
		SCFriendsInfo body = msg.body.friendsInfo;
		m_FriendList = body.friends;
		// Invitors are sorted by fight, descending, before being copied, so the invite list starts
		// with the strongest.
		body.invitors.Sort((FriendInfo a, FriendInfo b) => b.fight - a.fight);
		m_FriendList.Sort((FriendInfo a, FriendInfo b) => FriendListSortMethod(a, b));
		int i;
		// First pass: friends whose rid appears in body.assisted go into the used list as the real
		// FriendInfo objects.
		for (i = 0; i < m_FriendList.Count; i++)
		{
			for (int j = 0; j < body.assisted.Count; j++)
			{
				if (m_FriendList[i].rid == body.assisted[j])
				{
					m_FriendUseList.Add(m_FriendList[i]);
					break;
				}
			}
		}
		// Second pass: assisted rids with no matching friend get a rid-only placeholder so they
		// still count against the quota. Example: assisted [5, 9] with only friend 5 present gives
		// friend 5 plus a placeholder for rid 9.
		for (i = 0; i < body.assisted.Count; i++)
		{
			int matchedRid = 0;
			for (int j = 0; j < m_FriendUseList.Count; j++)
			{
				if (m_FriendUseList[j].rid == body.assisted[i])
				{
					matchedRid = m_FriendUseList[j].rid;
				}
			}
			if (matchedRid == 0)
			{
				FriendInfo friendInfo = new FriendInfo();
				friendInfo.rid = body.assisted[i];
				friendInfo.name = null;
				friendInfo.level = 0;
				if (!m_FriendUseList.Contains(friendInfo))
				{
					m_FriendUseList.Add(friendInfo);
				}
			}
		}
		// Rids of invites still pending, used next to prune the saved seen-rids.
		HashSet<int> hashSet = new HashSet<int>();
		for (i = 0; i < body.invitors.Count; i++)
		{
			SCFriendsInvite sCFriendsInvite = new SCFriendsInvite();
			sCFriendsInvite.level = body.invitors[i].level;
			sCFriendsInvite.name = body.invitors[i].name;
			sCFriendsInvite.rid = body.invitors[i].rid;
			sCFriendsInvite.avatar = body.invitors[i].avatar;
			sCFriendsInvite.fight = body.invitors[i].fight;
			sCFriendsInvite.country = body.invitors[i].country;
			m_FriendInviteList.Add(sCFriendsInvite);
			hashSet.Add(sCFriendsInvite.rid);
		}
		// Drops saved rids whose invite is gone; i-- re-checks the index that RemoveAt shifted
		// down.
		if (m_friendInvites != null)
		{
			for (i = 0; i < m_friendInvites.rids.Count; i++)
			{
				if (!hashSet.Contains(m_friendInvites.rids[i]))
				{
					m_friendInvites.rids.RemoveAt(i);
					i--;
				}
			}
		}
		m_blackList = body.blacklist;
		SaveInviteData();
		// A positive mystics count means the mystery helper was already used today.
		m_TainerUsed = body.mystics > 0;
		m_FriendUseLeftTime = TimerSys.Instance.GetUtcTime(false, 5, 0, 0);
	}

	/// <summary>
	/// Marks every pending invite as seen and saves. Once more than MAX_CLIENT_NUM rids are stored,
	/// index 0 (the oldest) is dropped: with 30 stored, adding one makes 31, and the first is
	/// removed.
	/// </summary>
	public void ReadInviteRecords()
	{
		for (int i = 0; i < m_FriendInviteList.Count; i++)
		{
			if (!m_friendInvites.rids.Contains(m_FriendInviteList[i].rid))
			{
				m_friendInvites.rids.Add(m_FriendInviteList[i].rid);
				if (m_friendInvites.rids.Count > MAX_CLIENT_NUM)
				{
					m_friendInvites.rids.RemoveAt(0);
				}
			}
		}
		SaveInviteData();
	}

	/// <summary>
	/// True only when the friend function is unlocked, the friend list is below capacity, and at
	/// least one pending invite is not yet recorded as seen.
	/// </summary>
	public bool CheckRedPoint()
	{
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
		{
			return false;
		}
		if (m_FriendList.Count >= GetMaxFriendNum())
		{
			return false;
		}
		for (int i = 0; i < m_FriendInviteList.Count; i++)
		{
			if (!m_friendInvites.rids.Contains(m_FriendInviteList[i].rid))
			{
				return true;
			}
		}
		return false;
	}

	private void LoadInviteData()
	{
		// Shares the stored object, so the edits made here reach ClientDataSys when SaveInviteData
		// runs.
		m_friendInvites = ClientDataSys.Instance.m_data.friendInviteRecords;
		if (m_friendInvites == null)
		{
			m_friendInvites = new FriendInviteRecords();
		}
	}

	private void SaveInviteData()
	{
		ClientDataSys.Instance.m_data.friendInviteRecords = m_friendInvites;
		ClientDataSys.Instance.SaveData();
	}

	/// <summary>
	/// Duplicate check relies on FriendInfo equality; the tip is shown only when the push carries
	/// info.
	/// </summary>
	private void AddBlackList(SCPackage msg)
	{
		if (msg.body.friendsBlacked.info != null)
		{
			if (!m_blackList.Contains(msg.body.friendsBlacked.info))
			{
				m_blackList.Add(msg.body.friendsBlacked.info);
			}
			WindowRoot.ShowTips(5168);
		}
	}

	/// <summary>
	/// Local removal of the first entry with that rid; no request is sent from here.
	/// </summary>
	public void RemoveBlackList(int friend)
	{
		for (int i = 0; i < m_blackList.Count; i++)
		{
			if (friend == m_blackList[i].rid)
			{
				m_blackList.Remove(m_blackList[i]);
				break;
			}
		}
	}

	public bool InBlackList(int friend)
	{
		for (int i = 0; i < m_blackList.Count; i++)
		{
			if (friend == m_blackList[i].rid)
			{
				return true;
			}
		}
		return false;
	}

	public int GetBlackListCount()
	{
		return m_blackList.Count;
	}

	public List<FriendInfo> GetBlackList()
	{
		return m_blackList;
	}

	/// <summary>
	/// Sends nothing for an empty blacklist, so the previous online results are kept in that case.
	/// </summary>
	public void SendBlackListRoleIsOnLineReq()
	{
		if (m_blackList.Count != 0)
		{
			CSPackageBody cSPackageBody = new CSPackageBody();
			cSPackageBody.roleIsOnline = new CSRoleIsOnline();
			for (int i = 0; i < m_blackList.Count; i++)
			{
				cSPackageBody.roleIsOnline.rids.Add(m_blackList[i].rid);
			}
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ROLE_IS_ONLINE, cSPackageBody, delegate(SCPackage msg)
			{
				blackrole_is_online = msg.body.roleIsOnline.onlines;
			}, null, true, false, true);
		}
	}

	public bool CheckBlackListRoleIsOnLine(long rid)
	{
		return blackrole_is_online.Contains(rid);
	}

	/// <summary>
	/// A zero field in the push means unchanged; the list is not re-sorted even when fight changes.
	/// </summary>
	private void UpdateFriendInfoPush(SCPackage msg)
	{
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid == msg.body.friendsAttrPush.rid)
			{
				if (msg.body.friendsAttrPush.level != 0)
				{
					m_FriendList[i].level = msg.body.friendsAttrPush.level;
				}
				if (msg.body.friendsAttrPush.fight != 0)
				{
					m_FriendList[i].fight = msg.body.friendsAttrPush.fight;
				}
				if (msg.body.friendsAttrPush.country != 0)
				{
					m_FriendList[i].country = msg.body.friendsAttrPush.country;
				}
			}
		}
	}

	/// <summary>
	/// Re-sorts after the flag update so online friends move ahead.
	/// </summary>
	private void FriendsOnLinePush(SCPackage msg)
	{
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid == msg.body.friendsOnlinePush.rid)
			{
				m_FriendList[i].is_online = msg.body.friendsOnlinePush.is_online;
				break;
			}
		}
		m_FriendList.Sort((FriendInfo a, FriendInfo b) => FriendListSortMethod(a, b));
	}

	public void AddFriend(FriendInfo friends)
	{
		m_FriendList.Add(friends);
		m_FriendList.Sort((FriendInfo a, FriendInfo b) => FriendListSortMethod(a, b));
	}

	/// <summary>
	/// Local removal only; returns false when no friend has that rid.
	/// </summary>
	public bool DelFriend(int friends)
	{
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (friends == m_FriendList[i].rid)
			{
				return m_FriendList.Remove(m_FriendList[i]);
			}
		}
		return false;
	}

	public List<FriendInfo> GetFriendList()
	{
		return m_FriendList;
	}

	/// <summary>
	/// Builds a Lua table literal with one entry per friend and a trailing count field. One friend
	/// gives "{\n{rid = 7,...},\n count = 1}". Strings are single-quoted and escaped.
	/// </summary>
	public string GetFriendListLua()
	{
		string lua = "{\n";
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			FriendInfo friendInfo = m_FriendList[i];
			lua += "{";
			lua = lua + "rid = " + friendInfo.rid + ",";
			lua = lua + "level = " + friendInfo.level + ",";
			lua = lua + "name = '" + EscapeLuaString(friendInfo.name) + "',";
			lua = lua + "fight = " + friendInfo.fight + ",";
			lua = lua + "avatar = " + friendInfo.avatar + ",";
			lua = lua + "vip = " + friendInfo.vip + ",";
			lua = lua + "gid = " + friendInfo.gid + ",";
			lua = lua + "gname = '" + EscapeLuaString(friendInfo.gname) + "',";
			lua = lua + "is_online = " + friendInfo.is_online + ",";
			lua += "},\n";
		}
		return lua + " count = " + m_FriendList.Count + "}";
	}

	private static string EscapeLuaString(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return string.Empty;
		}
		// Backslashes are doubled first so the backslashes added by the later replacements are not
		// doubled again; null or empty becomes an empty string.
		return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	public List<FriendInfo> friendSearchResult()
	{
		return m_FriendSearchList;
	}

	/// <summary>
	/// Stores the caller's list object, which RemoveFromeSearchList then edits in place.
	/// </summary>
	public void SetSearchList(List<FriendInfo> list)
	{
		m_FriendSearchList = list;
	}

	/// <summary>
	/// Starts with an entry built from the level's trainer, named with the mystery text, then adds
	/// friends whose level unlocks the peerless skill. The sort keeps the entry with the trainer's
	/// rid first and orders the rest by fight, descending.
	/// </summary>
	public List<FriendInfo> GetUseFriendList()
	{
		CanAssistFriendList.Clear();
		Trainer tainer = GetTainer();
		FriendInfo friendInfo = new FriendInfo();
		friendInfo.level = tainer.masterlevel;
		friendInfo.name = TextData.GetText(EnumText.ET_MYSTERY);
		friendInfo.rid = tainer.ID;
		friendInfo.fight = tainer.masterscore;
		CanAssistFriendList.Add(friendInfo);
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (PSkillSys.Instance.IsPeerlessUnlocked(m_FriendList[i].level))
			{
				CanAssistFriendList.Add(m_FriendList[i]);
			}
		}
		CanAssistFriendList.Sort(delegate(FriendInfo a, FriendInfo b)
		{
			if (a.rid == tainer.ID)
			{
				return -1;
			}
			return (b.rid != tainer.ID) ? b.fight.CompareTo(a.fight) : 1;
		});
		return CanAssistFriendList;
	}

	public List<SCFriendsInvite> GetInviteList()
	{
		return m_FriendInviteList;
	}

	public int GetMaxFriendNum()
	{
		if (VipSys.Instance.GetCurrentVip() != null)
		{
			return VipSys.Instance.GetCurrentVip().friendNum;
		}
		return 20;
	}

	/// <summary>
	/// Without VIP data the quota is zero, so helping then depends on the item check.
	/// </summary>
	public int GetMaxAssisFriend()
	{
		if (VipSys.Instance.GetCurrentVip() != null)
		{
			return VipSys.Instance.GetCurrentVip().friendAssist;
		}
		return 0;
	}

	/// <summary>
	/// During the guide the daily mystery flag is left unset; the current friend selection is
	/// cleared.
	/// </summary>
	public void UseMystery()
	{
		m_TainerInUse = true;
		if (!m_isGuideFriend)
		{
			m_TainerUsed = true;
		}
		ReSetCurrentFriend();
	}

	public void ResetMystery()
	{
		m_TainerInUse = false;
		m_mistic = null;
	}

	/// <summary>
	/// Quota here compares only m_FriendUseList.Count, while CanUseFriend also counts the mystery
	/// slot. When over quota, holding 10 of item 100030 still allows use; no item is deducted here.
	/// </summary>
	public bool UseFriends(int id)
	{
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid != id)
			{
				continue;
			}
			if (m_FriendUseList.Count < GetMaxAssisFriend())
			{
				m_FriendUseList.Add(m_FriendList[i]);
				m_currentUseFriend = m_FriendList[i];
				ResetMystery();
				return true;
			}
			if (PackSys.CreateInstance().GetItemByID(100030).num >= 10)
			{
				m_FriendUseList.Add(m_FriendList[i]);
				m_currentUseFriend = m_FriendList[i];
				ResetMystery();
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Mystery branch: over quota it needs 10 of item 100030, otherwise it opens the shortage
	/// window; under quota it is allowed only if the mystery helper is unused today. Friend branch:
	/// the id must be in the friend list.
	/// </summary>
	public bool CanUseFriend(int id, bool isMystery)
	{
		if (isMystery)
		{
			if (GetUseFriendCount() >= GetMaxAssisFriend())
			{
				if (PackSys.CreateInstance().GetItemByID(100030).num >= 10)
				{
					return true;
				}
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100030, "");
				return false;
			}
			return !m_TainerUsed;
		}
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid == id)
			{
				if (GetUseFriendCount() < GetMaxAssisFriend())
				{
					return true;
				}
				if (PackSys.CreateInstance().GetItemByID(100030).num >= 10)
				{
					return true;
				}
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100030, "");
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Id 0 stands for the mystery helper, matching GetcurrentFriendID, and clears both of its
	/// flags.
	/// </summary>
	public void UnUseFriends(int id)
	{
		if (id == 0)
		{
			m_TainerUsed = false;
			m_TainerInUse = false;
		}
		for (int i = 0; i < m_FriendUseList.Count; i++)
		{
			if (m_FriendUseList[i].rid == id)
			{
				m_FriendUseList.RemoveAt(i);
				break;
			}
		}
	}

	private void OnFriendInvite(SCPackage msg)
	{
		if (msg.body.friendsInvite == null)
		{
			return;
		}
		if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.AddFriend))
		{
			NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.AddFriend);
		}
		// Removing any earlier invite from the same rid first means a repeated invite replaces the
		// old one.
		RemoveFromInvitedList(msg.body.friendsInvite.rid);
		m_FriendInviteList.Add(msg.body.friendsInvite);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_FriendAdd);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips);
	}

	private void ShowTips(string tip)
	{
		HandleErrTipsWindow.m_contentStr = tip;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
	}

	private void OnFriendAdd(SCPackage msg)
	{
		// Also removes the new friend from search results and invites so neither list offers them
		// again.
		m_FriendList.Add(msg.body.friendsAdd.info);
		m_FriendList.Sort((FriendInfo a, FriendInfo b) => FriendListSortMethod(a, b));
		RemoveFromeSearchList(msg.body.friendsAdd.info.rid);
		RemoveFromInvitedList(msg.body.friendsAdd.info.rid);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList);
		ShowTips(TextData.GetText(EnumText.ET_ADDFRIEND, msg.body.friendsAdd.info.name));
	}

	public bool IsInFriendList(int rid)
	{
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (rid == m_FriendList[i].rid)
			{
				return true;
			}
		}
		return false;
	}

	public void RemoveFromeSearchList(int rid)
	{
		for (int i = 0; i < m_FriendSearchList.Count; i++)
		{
			if (rid == m_FriendSearchList[i].rid)
			{
				m_FriendSearchList.RemoveAt(i);
				break;
			}
		}
	}

	public void RemoveFromInvitedList(int rid)
	{
		for (int i = 0; i < m_FriendInviteList.Count; i++)
		{
			if (rid == m_FriendInviteList[i].rid)
			{
				m_FriendInviteList.RemoveAt(i);
				break;
			}
		}
	}

	private void OnFriendDeleted(SCPackage msg)
	{
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid == msg.body.friendsDeleted.rid)
			{
				m_FriendList.Remove(m_FriendList[i]);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList);
				break;
			}
		}
	}

	/// <summary>
	/// Goes negative once the refresh time has passed.
	/// </summary>
	public int RefreshTime()
	{
		return m_FriendUseLeftTime - TimerSys.Instance.GetCurrentDateTime();
	}

	public int GetLastTimes(int id)
	{
		for (int i = 0; i < m_FriendUseList.Count; i++)
		{
			if (m_FriendUseList[i].rid == id)
			{
				return m_FriendUseLeftTime - TimerSys.Instance.GetCurrentDateTime();
			}
		}
		// An id equal to the player's m_level is also given the remaining time, the same check
		// IsUsed uses for the mystery helper.
		if (id == CPlayer.GetSelf().m_level)
		{
			return m_FriendUseLeftTime - TimerSys.Instance.GetCurrentDateTime();
		}
		return 0;
	}

	public Trainer GetTainer()
	{
		return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTrainerList>(CAccMgr.Instance.Level) as Trainer;
	}

	public bool IsUsed(int Friendid)
	{
		for (int i = 0; i < m_FriendUseList.Count; i++)
		{
			if (m_FriendUseList[i].rid == Friendid)
			{
				return true;
			}
		}
		// Side effect: clears the mystery-used flag once the refresh time has passed.
		if (m_FriendUseLeftTime <= TimerSys.Instance.GetCurrentDateTime())
		{
			m_TainerUsed = false;
		}
		if (m_TainerUsed && Friendid == CPlayer.GetSelf().m_level)
		{
			return true;
		}
		return false;
	}

	public bool CanUse()
	{
		return GetUseFriendCount() < GetMaxAssisFriend();
	}

	public int GetUseFriendCount()
	{
		int useCount = m_FriendUseList.Count;
		useCount = (m_TainerUsed ? (useCount + 1) : useCount);
		// Clamped to the quota: three used friends plus the mystery helper with a quota of 3
		// reports 3.
		return Mathf.Min(useCount, GetMaxAssisFriend());
	}

	public void initCurrentFriendInfo(SCPworldStartRsp body)
	{
		m_TainerInUse = false;
		// A rid of 0 means no friend helper, and a fight of 0 means no mystic helper, for this
		// battle.
		if (body.friendInfo.rid != 0)
		{
			m_CurrentFriendInfo = body.friendInfo;
		}
		else
		{
			m_CurrentFriendInfo = null;
		}
		if (body.mysticInfo.fight != 0)
		{
			m_mistic = body.mysticInfo;
			m_TainerInUse = true;
		}
		else
		{
			m_mistic = null;
		}
	}

	public bool IsMisteryOnfight()
	{
		return m_TainerInUse;
	}

	/// <summary>
	/// The friend helper takes priority over the mystic; callers get one of two different types, or
	/// null.
	/// </summary>
	public object GetCurrentFriend()
	{
		if (m_CurrentFriendInfo != null)
		{
			return m_CurrentFriendInfo;
		}
		if (m_mistic != null)
		{
			return m_mistic;
		}
		return null;
	}

	public string GetCurrentHelpFriendName()
	{
		if (m_CurrentFriendInfo != null)
		{
			return m_CurrentFriendInfo.basicInfo.name;
		}
		if (m_mistic != null)
		{
			return TextData.GetText(EnumText.ET_MYSTERY);
		}
		return string.Empty;
	}

	public string GetMagicHeroHeadIcon()
	{
		if (m_mistic != null)
		{
			return "ico_head_gaoshou";
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns the friend's rid, 0 for the mystery helper, or -1 when none is selected.
	/// </summary>
	public int GetcurrentFriendID()
	{
		if (m_currentUseFriend != null)
		{
			return m_currentUseFriend.rid;
		}
		if (m_TainerInUse)
		{
			return 0;
		}
		return -1;
	}

	public void ReSetCurrentFriend()
	{
		m_currentUseFriend = null;
		m_CurrentFriendInfo = null;
	}

	public void ResetFriendHelp()
	{
		// Helper state is left untouched during TYPE_RTPVP games.
		if (GameState.GetGameType() != GameType.TYPE_RTPVP)
		{
			ReSetCurrentFriend();
			ResetMystery();
			m_isGuideFriend = false;
		}
	}

	/// <summary>
	/// Higher is_online sorts first, and equal ones are ordered by fight, descending. With
	/// a.is_online=1 and b.is_online=0, the result is -1, so a comes first regardless of fight.
	/// </summary>
	private int FriendListSortMethod(FriendInfo a, FriendInfo b)
	{
		if (a.is_online == b.is_online)
		{
			return b.fight - a.fight;
		}
		return b.is_online - a.is_online;
	}

	public FriendInfo GetFriendByRid(int rid)
	{
		FriendInfo result = null;
		// Tolerates a null list and null entries, returning null when no friend has that rid.
		for (int i = 0; m_FriendList != null && i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i] != null && m_FriendList[i].rid == rid)
			{
				result = m_FriendList[i];
				break;
			}
		}
		return result;
	}

	public void OpenFriendAddWindow()
	{
		// Random candidates are fetched only when the search list is empty; the window opens in
		// the callback after the list is set.
		if (friendSearchResult().Count == 0)
		{
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RANDOM, null, delegate(SCPackage msg)
			{
				SetSearchList(msg.body.friendsRandom.result);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.FriendAdd_ui_window, true);
			}, null, true, false, true);
		}
		else
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.FriendAdd_ui_window, true);
		}
	}
}
