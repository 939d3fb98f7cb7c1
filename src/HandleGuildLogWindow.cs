/*
 * Shows the guild's activity log in a scrolling list. CreateWindow loads the row template and
 * builds the construction list. The first open creates the TortaDorScollView, and RefreshLogWindow
 * binds a list of GuildLog entries to it. RefreshLogItem then fills each row it is handed with
 * that entry's text and time. ClearMemory releases the scroll view and the template instance
 * again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class HandleGuildLogWindow : WindowRoot
{
    #region 数据
    //logScrollView component id
    private string m_logScrollViewItemName = "guildLogItem";
    private Vector2 m_logScrollViewScale = new Vector2(948f, 0f);

    private TortaDorScollView m_logScrollView = null;
    private Transform m_logScrollViewRootNode = null;
    private GameObject m_logScrollViewItem = null;
    private List<CScrollConstruct> m_logScrollViewCSCList = null;
    #endregion

    #region 窗体
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitScrollView();
        }
    }

    /// <summary>
    /// Releases the scroll view contents and the template instance that was loaded under the same
    /// item name.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if(m_logScrollView != null)
        {
            m_logScrollView.ClearAndDestoryFromMemory();
        }
        m_logScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_logScrollViewItemName, null);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    void SetUIElement()
    {
        // Loaded with RST_Never storage and released explicitly in ClearMemory.
        m_logScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_logScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_logScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct logScrollViewCSC = new CScrollConstruct(m_logScrollViewItem, m_logScrollViewScale);
        m_logScrollViewCSCList.Add(logScrollViewCSC);
        m_logScrollViewRootNode = GetTrans("log_scroll_view_root");
    }

    void InitScrollView()
    {
        // Created lazily on the first open and kept for later opens.
        if (NullUtil.IsNull(m_logScrollView))
        {
            m_logScrollView = new TortaDorScollView(m_logScrollViewRootNode, m_logScrollViewCSCList);
        }
    }
    #endregion

    #region 按钮事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        switch (name)
        {
            case "btn_close":
            case "bg_blk":
                InitWindow(false);
                break;
            default:
                break;
        }
    }

    #endregion

    #region 刷新ui
    public void RefreshLogWindow(List<GuildLog> guildLogs)
    {
        RefreshLogScrollView(guildLogs);
    }

    void RefreshLogScrollView(List<GuildLog> guildLogs)
    {
        // Needs a prior open, because only InitScrollView creates m_logScrollView; the camera
        // position is reset before rebinding.
        m_logScrollView.ResetCameraPos();
        int count = guildLogs.Count;
        List<CScrollGet> logScrollGet = new List<CScrollGet>();
        // One segment covering indices 0 to count. The callback reads guildLogs by row index, so
        // that list must stay unchanged while it is bound.
        logScrollGet.Add(new CScrollGet(0, count,
        (Transform trans, int transIndex) =>
        {
            RefreshLogItem(trans, transIndex, guildLogs[transIndex]);
        }));
        m_logScrollView.GetScrollView(logScrollGet);
    }

    void RefreshLogItem(Transform trans, int transIndex, GuildLog data)
    {
        trans.name = "log_" + transIndex;

        Transform username = GetTrans(trans, "name");
        Transform timer = GetTrans(trans, "timer");
        Transform bg1 = GetTrans(trans, "bg1");
        // The base text is the actor name in one colour followed by the operation text. The
        // branches below either fill #STR0# inside this combined text or start again from opStr
        // alone.
        string str = TortaDorString.LinkString("[48b4f2]", data.name_1, "[d1ddec]");
        GuildLogType op = (GuildLogType)data.op;
        string opStr = TextData.GetText(GuildSys.m_logTextMap[op]);
        str = TortaDorString.LinkString(str, opStr);
        if (op == GuildLogType.promote_up || op == GuildLogType.promote_down)
        { 
            int index = 0;
            // name_2 carries a title number, lowered by one for a demotion. So "3" looks up title
            // 2 when demoting and title 3 when promoting; a non-numeric value leaves the
            // placeholder in place.
            if (int.TryParse(data.name_2, out index))
            {
                if (op == GuildLogType.promote_down)
                {
                    index -= 1;
                }
                string title = TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)index]);
                string placeholder0 = "#STR0#";
                str = str.Replace(placeholder0, title);
            }
        }
        else if (op == GuildLogType.transferLeader || op == GuildLogType.dice_3 || op == GuildLogType.dice_4 || op == GuildLogType.log15)
        {
            string placeholder0 = "#STR0#";
            str = str.Replace(placeholder0, "[48b4f2]" + data.name_2);
        }
        else if (op == GuildLogType.pworld_pass_map || op == GuildLogType.pworld_pass_city || op == GuildLogType.log14)
        {
            string placeholder0 = "#STR0#";
            // These ops start from opStr alone, so the actor name appears only where the template
            // puts #STR0#.
            str = opStr.Replace(placeholder0, data.name_1);
        }
        else if (op == GuildLogType.log16)
        {
            string placeholder0 = "#STR0#";
            string placeholder1 = "#STR1#";
            str = opStr.Replace(placeholder0, data.name_1).Replace(placeholder1, data.name_2);
        }
        else if (op == GuildLogType.transfer_auto)
        {
            string placeholder0 = "#STR0#";
            str = opStr.Replace(placeholder0, data.name_1);
        }
        else if (op == GuildLogType.digGoldMine)//挖矿消息
        {
            string placeholder0 = "#STR0#";
            string placeholder1 = "#STR1#";
            str = opStr.Replace(placeholder0, data.name_1).Replace(placeholder1, data.name_2);
        }
        else if (op == GuildLogType.digMineColorFull)
        {
            // Uses the operation text as given, without the actor name in front.
            str = opStr;
        }
        SetLabel(username, str);
        // Converts the entry's integer time to a DateTime and shows it down to the minute.
        DateTime dateTime = TortaDorTools.ConvertIntDateTime(data.time);
        // 具体时间
        SetLabel(timer, string.Format("{0:yyyy/MM/dd HH:mm}", dateTime));
        // Even rows (0, 2, 4...) show bg1, giving alternate row shading.
        SetActive(bg1, transIndex % 2 == 0);
    }
    #endregion

    #region 清空指针，防止指针对象引用导致对象无法自动销毁
    public void ClearDelegate()
    {

    }
    #endregion
}
