/*
 * Shows the tip message held by CFightInfoSys in a single label each time the window opens, and
 * closes when the "bg_blk" backdrop is clicked.
 */
using UnityEngine;
public class HandleTipsWindow : WindowRoot
{
    #region 模块定义
    string m_showMsg;
    #endregion

    #region 系统函数
    public override void InitWindow(bool open = true,  int state = 0)
    {
        InitCamera(open, false, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();

    }
    protected override void CreateWindow()
    {
        base.CreateWindow();

    }
    #endregion

    #region 点击处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;
        // Only the backdrop click is handled; every other widget is ignored.
        if (name == "bg_blk")
        {
            InitWindow(false);
        }
    }
    #endregion

    #region 信息显示
    void InitWindowDetail()
    {
        // The message is read on each open, so it shows whatever CFightInfoSys holds at that
        // moment.
        m_showMsg = GameRoot.GetGameSystem<CFightInfoSys>().m_tipsMsg;
        SetLabel(GetTrans("txt_info"), m_showMsg);
    }
    #endregion
}
