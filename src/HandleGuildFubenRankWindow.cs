/*
 * Shows a guild dungeon ranking window with one ranked list per stage button. Opening the window
 * sends a rank request for the touched city. A successful reply is saved in GuildSys and then
 * drives InitWindowDetail, which loads the saved lists, labels the window and selects stage 1.
 * Stage buttons swap the list in one shared scroll view, and each row's generated name carries its
 * list index, so a watch click can find the player behind that row.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using System;

public class HandleGuildFubenRankWindow : WindowRoot
{
	private int NowCityId;

	private GameObject m_southNorthItem;
	private TortaDorScollView m_scrollView;
	/// <summary>
	/// Running row counter used by itemShow to fill rows in order; showScrollView resets it to 0
	/// before each rebuild.
	/// </summary>
	private int showItemIndex;
	/// <summary>
	/// Size of one row cell passed to the scroll view construct.
	/// </summary>
	private Vector2 m_infoScrollViewScale = new Vector2(614,56);
	/// <summary>
	/// Suffix for generated row names, which take the form "N_guild_fuben_rank_item" where N is the
	/// row index.
	/// </summary>
	private string m_itemName = "guild_fuben_rank_item";
	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

	public List<GuildPworldRecord> m_guildFuBenRankList;
	public List<GuildMapRecord> m_guildSingleLevelRankList;
	/// <summary>
	/// Number of the selected stage button, 1 to 3; 0 means nothing is selected yet.
	/// </summary>
	public int m_curSelectBtnIndex;

	public override void InitWindow (bool open = true,int state = 0){
		InitCamera (open, true);
		base.InitWindow (open,state);
		// The window is filled only in the reply callback, after the rank data has been saved.
		if (open)
			sendGuildFuBenRankDataReq ();
	}

	public override void ClearEventHandler ()
	{
		base.ClearEventHandler ();
	}

	protected override void CreateWindow (){
		base.CreateWindow ();
		m_southNorthItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, "guild_fuben_rank_item");
		CScrollConstruct cs = new CScrollConstruct (m_southNorthItem, m_infoScrollViewScale, 1, new ItemShowCallBack(itemShow));
		m_cscList.Clear ();
		m_cscList.Add (cs);
	}


	private void InitWindowDetail(){

		// Clears the old highlight before resetting to 0, so HandleShowRankScrollView(1) passes
		// its change check and highlights button 1 again.
		if (m_curSelectBtnIndex != 0) {
			SetActive (GetTrans (GetTrans (m_curSelectBtnIndex + "_btn_rank"), "select"), false);
		}
		m_curSelectBtnIndex = 0;
		m_guildFuBenRankList = GameRoot.GetGameSystem<GuildSys> ().getGuildFuBenRankNetData ();
		NowCityId = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
		InitWindowCommonPara ();
		HandleShowRankScrollView (1);
	}

	private void InitWindowCommonPara(){
		SetLabel(GetTrans("txt_zhugong"),"[48b4f2]"+TextData.GetText(100397));
		SetLabel(GetTrans("txt_shanghai"),"[48b4f2]"+TextData.GetText(100398));
		SetLabel(GetTrans("txt_jindu"),"[48b4f2]"+TextData.GetText(100399));

		SetLabel (GetTrans (GetTrans ("1_btn_rank"), "label"), "[d1ddec]"+TextData.GetText (100379));
		SetLabel (GetTrans (GetTrans ("2_btn_rank"), "label"), "[d1ddec]"+TextData.GetText (100380));
		SetLabel (GetTrans (GetTrans ("3_btn_rank"), "label"), "[d1ddec]"+TextData.GetText (100381));
	}

	protected override void HandleWidgetClick(GameObject gb){
		if (!CheckBtnCanClick (gb))
			return;
		base.HandleWidgetClick (gb);
		string parentName = gb.name;
		int levelIndex = 1;
		int itemsIndex = 0;
		// Button names such as "2_btn_rank" give their stage number through splitStr and then
		// share a single case.
		if (parentName.Contains ("btn_rank")) {
			levelIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(parentName);
			parentName = "btn_rank";
		}
		switch (parentName) {
		case "close":
		case "bg_btn":
			InitWindow (false, 0);
			break;
		case "btn_rank":
			HandleShowRankScrollView (levelIndex);
			break;
		case "btn_watch":
			// Reads the row index back from the parent row name set in itemShow, so index 3
			// selects m_guildSingleLevelRankList[3].
			if (gb.transform.parent.name.Contains (m_itemName)) {
				itemsIndex = GameRoot.GetGameSystem<GuildSys>().splitStr (gb.transform.parent.name);
				CRoleInfo roleinfo = new CRoleInfo();
				roleinfo.m_roleId = m_guildSingleLevelRankList[itemsIndex].rid;
				roleinfo.m_roleName = m_guildSingleLevelRankList[itemsIndex].name;
				roleinfo.m_roleIco = m_guildSingleLevelRankList[itemsIndex].avatar;
				roleinfo.m_roleLevel = m_guildSingleLevelRankList[itemsIndex].level;
				roleinfo.m_vipLevel = m_guildSingleLevelRankList[itemsIndex].vip;
				roleinfo.m_watchType = 1;
				GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleinfo);
				CWatchPeopleData watchdata = new CWatchPeopleData(gb.transform,roleinfo,m_scrollView.getDraggableCamera().transform);
				UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople,watchdata);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window,true);
			}
			break;
		}
	}

	private void HandleShowRankScrollView(int levelIndex){
		// Reselecting the current stage does nothing; the index is updated last because
		// HandleRefreashBtnStatus uses the old value to remove the previous highlight.
		if ((m_curSelectBtnIndex != levelIndex)) {
			HandleRefreashBtnStatus (levelIndex);
			showScrollView (levelIndex); 
			m_curSelectBtnIndex = levelIndex;
		}
	}

	private void HandleRefreashBtnStatus(int index){
		SetActive (GetTrans (GetTrans (index + "_btn_rank"), "select"), true);
		if (m_curSelectBtnIndex != 0) {
			SetActive (GetTrans (GetTrans (m_curSelectBtnIndex + "_btn_rank"), "select"), false);
		}
	}

	private void showScrollView(int levelIndex)
	{
		if (m_scrollView == null) {
			m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical);
		}
		// Turns the stage number into a position in the rank list; see GetMapId.
		levelIndex = GetMapId (levelIndex);
		// With no rank data an empty list is shown, which avoids indexing an empty list.
		m_guildSingleLevelRankList = m_guildFuBenRankList.Count > 0 ? m_guildFuBenRankList [levelIndex].records : new List<GuildMapRecord> ();
		List<CScrollGet> scroll_s = new List<CScrollGet> ();
		// itemShow ignores its index arguments and fills rows from this counter, so it must start
		// at 0 for each rebuild.
		showItemIndex = 0;
		scroll_s.Add (new CScrollGet (0, m_guildSingleLevelRankList.Count));
		m_scrollView.GetScrollView (scroll_s, true);
	}

	public void itemShow(Transform trans, int key_index, int index){
		if (showItemIndex < m_guildSingleLevelRankList.Count) {
			trans.gameObject.name = showItemIndex+"_"+m_itemName;
			SetLabel(GetTrans(trans,"txt_name"),"[d1ddec]"+m_guildSingleLevelRankList[showItemIndex].name);
			SetLabel(GetTrans(trans,"txt_damage"),"[d1ddec]"+m_guildSingleLevelRankList[showItemIndex].damage);
			SetLabel(GetTrans(trans,"txt_time"),"[d1ddec]"+m_guildSingleLevelRankList[showItemIndex].times);
			// schedule is stored in hundredths of a percent, so 4550 is shown as "45.5%".
			SetLabel(GetTrans(trans,"txt_finish_percent"),"[d1ddec]"+m_guildSingleLevelRankList[showItemIndex].schedule/100.0f+"%");
			GuildMember member=GuildSys.Instance.GetMyGuildMemberByRid(m_guildSingleLevelRankList[showItemIndex].rid);
			Transform level=GetTrans(trans,"level");
			// The VIP badge comes from the guild member record for this row's rid, not from the
			// rank record.
			if (member.vip>0){
				SetActive(level,true);
				SetVipLevelUI(GetTrans(trans,"vipbg"),GetTrans(trans,"vipnum"),member.vip);
			}else{
				SetActive(level,false);
			}
			showItemIndex+=1;
		}
	}
		


	/// <summary>
	/// Looks up the stage's level for the current city and returns the position of the rank entry
	/// whose mapID matches it; if there is no level or no match, it returns 0, the first entry.
	/// </summary>
	private int GetMapId(int index){
		//匹配排行榜信息
		GuildSys.CGuildFuBenLevel level = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage (NowCityId, index);
		if (level != null) {
			for (int i = 0; i < m_guildFuBenRankList.Count; i++) {
				if (level.m_ID == m_guildFuBenRankList [i].mapID) {
					return i;
				}
			}
		}

		return 0;
	}

	private void sendGuildFuBenRankDataReq(){
		CSPackageBody package = new CSPackageBody();
		CSGuildPworldRankReq pworld = new CSGuildPworldRankReq ();
		pworld.cityID = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
		package.guildPworldRankReq = pworld;

		SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RANK, package, msg => {
			GameRoot.GetGameSystem<GuildSys>().SaveGuildFuBenRankNetData(msg.body.guildPworldRankRsp);//保存排行榜工会副本网络数据
			InitWindowDetail();
		},()=>{
			// On failure an error window is shown and this window closes.
			HandleErrorWindow.m_contentStr = TextData.GetText(400152);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true);
			InitWindow (false,0);
		});
	}
}
