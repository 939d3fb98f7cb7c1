/*
 * Shows an item's details and the stages that can be fought to obtain it. The static InitWithId
 * must run before the window opens, because InitWindowDetail reads the static m_item it sets.
 * InitItem fills the header, then PackSys supplies the stage ids, which are sorted ascending and
 * drawn into frame0, frame1 and so on. Fightable stages are coloured and clickable and the rest
 * are greyed. When there are no stages, or three have no level data, the item's information text
 * replaces the list. Clicking a fightable frame opens the stage window for its stage id; any other
 * frame click raises an error tip.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
public class PackInfoWindow : WindowRoot
{
    /// <summary>
    /// Static so InitWithId can set it without a window instance.
    /// </summary>
    private static ResItem m_item;
    private List<int> m_copyIDLs = new List<int>();
    /// <summary>
    /// Counts stages whose level data is missing; a count of 3 switches the panel to the
    /// information text.
    /// </summary>
    private int m_index;
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetail();
        }
    }
    public static void InitWithId(int id)
    {
        PackInfoWindow.m_item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
    }

    public void InitWindowDetail()
    {
        InitItem();
        m_index = 0;
        m_copyIDLs.Clear();
        // The list is replaced by the one PackSys returns for the item; after the sort below, list
        // positions match frame numbers.
        m_copyIDLs = PackSys.CreateInstance().GetCopyLsByItem(m_item);
        if (m_copyIDLs.Count > 0)
        {
            SetActive(GetTrans("part1"), true);
            SetActive(GetTrans("part2"), false);
            int i = 0;
            // Sorting ties frame order, and so the click handler's index, to ascending stage id.
            m_copyIDLs.Sort(delegate (int x, int y) { return x.CompareTo(y); });
            for (int t = 0; t < m_copyIDLs.Count; t++)
            {
                CFuBenSys.CFuBenLevel lvtemp;
                lvtemp = CFuBenSys.Instance.getLevelDataById(m_copyIDLs[t]);

                // A missing level hides its frame and adds to m_index.
                if (lvtemp == null)
                {
                    m_index++;
                    SetActive(GetTrans("frame"+t), false);
                    continue;
                }
                
                    i++;
                Transform tf = GetTrans("frame"+t);
                SetActive(tf, true);
                    SetSprite(GetTrans(tf,"mapIcon"), lvtemp.m_icon);
                   // The chapter id is the level's m_chapterId modulo 100, so 1203 gives 3.
                   // Without a chapter entry the frame is hidden, but it is not counted in
                   // m_index.
                   CFuBenSys.CFuBenChapter cptemp = CFuBenSys.Instance.getChapterDataById(lvtemp.m_chapterId % 100);
                   if (cptemp == null)
                   {
                       SetActive(tf, false);
                       continue;
                   }
                    // Fightable stages get the difficulty tag from GetDiffColor before the
                    // difficulty text; locked ones get one fixed tag, are greyed and cannot be
                    // clicked.
                    if (CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[t]))
                    {
                        SetGray(tf, false, false);
                        SetClickable(tf, true);
                        SetLabel(GetTrans(tf,"label"), TortaDorString.LinkString(new object[]{"[26d4df]",cptemp.m_name," ",lvtemp.m_name, GetDiffColor(lvtemp.m_difficult),GetChapterHard(lvtemp.m_difficult)}));
                    }
                    else
                    {
                        SetGray(tf, true, false);
                        SetClickable(tf, false);
                        SetLabel(GetTrans(tf,"label"), TortaDorString.LinkString(new object[]{"[88999e]",cptemp.m_name," ",lvtemp.m_name, GetChapterHard(lvtemp.m_difficult)}));
                    }
            }
            // Hides the remaining frames up to three, counting from the number of listed stages.
            for (int j = m_copyIDLs.Count; j < 3; j++)
            {
                SetActive(GetTrans("frame"+j ), false);
            }
        }
        else
        {
            SetActive(GetTrans("part1"), false);
            SetActive(GetTrans("part2"), true);
            SetLabel(GetTrans("part2"), m_item.information);
        }

        // Three missing levels switch to the information text even though part1 was shown above.
        if (m_index == 3)
        {
            SetActive(GetTrans("part1"), false);
            SetActive(GetTrans("part2"), true);
            SetLabel(GetTrans("part2"), m_item.information);
        }
    }

	/// <summary>
	/// Difficulties 1 to 4 each map to their own tag; any other value falls back to the tag used
	/// for 1.
	/// </summary>
	string GetDiffColor(int diff)
	{
		switch(diff)
		{
		case 1:return "[0eef48]";
		case 2:return "[d335d1]";
		case 3:return "[fe6d2d]";
		case 4:return "[f82b2b]";
		}
		return "[0eef48]";
	}

    private void InitItem()
    {

        LoadIcon(GetTrans("ico"), m_item.icon);
        SetItemQulity(GetTrans("quality"), PackInfoWindow.m_item);
        SetLabel(GetTrans("Name"), PackInfoWindow.m_item.name);
        // Type 1 items show the required equip level. The Green text is picked when the account
        // level reaches equiplevel and the Red text otherwise, so level 30 against a requirement
        // of 30 picks Green.
        if (m_item.type == 1)
        {
            SetActive(GetTrans("note"),true);
            int levelNeed = m_item.equiplevel;
            if (GameRoot.GetGameSystem<CAccMgr>().Level >= levelNeed)
            {
                SetLabel(GetTrans("note"), TextData.GetText(EnumText.ET_FujiangWearLevelGreen, new string[] { m_item.equiplevel.ToString() }));
            }
            else
            {
                SetLabel(GetTrans("note"), TextData.GetText(EnumText.ET_FujiangWearLevelRed, new string[] { m_item.equiplevel.ToString() }));
            }
        }
        else
        {
            SetActive(GetTrans("note"),false);
        }

        SetItemOwnLable(GetTrans("value"), PackSys.CreateInstance().GetItemByID(m_item.ID).num);
    }


    public override void ClearEventHandler()
    {
        base.ClearEventHandler();       
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {// 2016.8.11 修改调用时检测，执行操作前不检测
	    if (!this.CheckBtnCanClick(gb, false))
	    {
	        return;
	    }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string gbName = gb.transform.name;
        // Any name containing frame is routed to one case. The index is the name's last character,
        // so frame2 gives 2, and only single-digit frames are told apart.
        if (gbName.Contains("frame"))
        {
            gbName = "frame";
        }
        switch (gbName)
        {
            case "btn_close":
            case "bg_blk":
                this.InitWindow(false, 0);
                break;
            case "frame":
                {
                      int index = int.Parse(gb.name.Substring(gb.name.Length - 1));
					// A valid, fightable stage resets the wanted item in CFuBenSys and opens
					// fuben_ui_window with the stage id as its state. An index past the list, or a
					// locked stage, raises err_tips_ui_window with a fixed message instead.
					if (m_copyIDLs.Count > index && CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[index]))
                    {

                        GameRoot.GetGameSystem<CFuBenSys>().restWantItemID();

                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, m_copyIDLs[index], "");
                    }
                    
					if (m_copyIDLs.Count <= index) {
						HandleErrTipsWindow.m_contentStr = "index out of range";
						TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.err_tips_ui_window, zenrelin.RessType.RT_CommonWindow, true, 0,"");
						return;
					}
            
					if (!CFuBenSys.Instance.checkLevelCanFightByLevelId (m_copyIDLs [index])) {
						HandleErrTipsWindow.m_contentStr = "checkLevelCanFightByLevelId fail";
						TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.err_tips_ui_window, zenrelin.RessType.RT_CommonWindow, true, 0,"");
					}
                }
                break;
        }
    }
}
