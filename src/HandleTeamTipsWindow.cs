/*
 * Lets the player choose a reward multiple, limited by VIP level, and shows its diamond cost on
 * the OK button. On open it resets the multiple to 1, reads the player's diamonds, and rebuilds
 * the table of multiples and costs when its size no longer matches the VIP limit. The up and down
 * buttons move m_curPos within 1..item_num, and each move updates the label and the OK button's
 * cost. OK closes the window and passes the chosen multiple and its cost to the static
 * m_okCallBack, which the caller must set beforehand.
 */
using zenrelin;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

public class HandleTeamTipsWindow : WindowRoot
{
    public static CallBack m_okCallBack;
    /// <summary>
    /// Maps each multiple to its diamond cost: multiple 1 costs 0, and multiples 2..item_num read
    /// consecutive constants starting at key 250007. With item_num 3 this gives {1:0,
    /// 2:value(250007), 3:value(250008)}.
    /// </summary>
    private Dictionary<int, int> m_list = new Dictionary<int, int>();
    private int item_num;
    /// <summary>
    /// Read once when the window opens and not refreshed, so cost colours reflect the balance at
    /// that moment.
    /// </summary>
    private int m_diamondNum;
    private int m_curPos = 1;
    private Transform m_okBtn;
    private Transform m_okBtnIcoRoot;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }
    private int GetMaxMultiple()
    {
        int vipLv = VipSys.Instance.GetVipLv();
        VIP vipData = VipSys.Instance.GetVipByLv(vipLv);
        if (vipData == null)
        {
            // Without VIP data the limit falls back to a single multiple.
            return 1;
        }

        return (vipData.huanjingtimes);
    }

    private void InitWindowDetail()
    {
        m_curPos = 1;
        item_num = this.GetMaxMultiple();
        m_diamondNum = PackSys.CreateInstance().GetDiamond();

        // The table is rebuilt only when its size differs from the current limit, so it is
        // recalculated after a VIP level change.
        if (m_list == null || m_list.Count <= 0 || m_list.Count != item_num)
        {
            if (m_list == null)
            {
                m_list = new Dictionary<int, int>();
            }

            m_list.Clear();
            m_list.Add(1, 0);
            int start_key = 250007;
            for (int i = 2; i <= item_num; i++)
            {
                m_list.Add(i, (int)ConstantsData.GetValue(start_key));
                start_key++;
            }
        }

        // Below the VIP level in constant 250006 the selector is hidden and a tip shows instead;
        // m_curPos stays 1, so OK then passes multiple 1 at cost 0.
        if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(250006))
        {
            SetActive(GetTrans("vipEnough"), true);
            SetActive(GetTrans("tips_label"), false);

            SetLabel(GetTrans("reward_num_label"), m_curPos);
            this.SetOkBtn(m_curPos);
        }
        else
        {
            SetActive(GetTrans("vipEnough"), false);
            SetActive(GetTrans("tips_label"), true);
            SetLabel(GetTrans("tips_label"), TextData.GetText(5159, ((int)ConstantsData.GetValue(250006)).ToString()));
            SetOkBtnLabel(1);
        }
    }
    /// <summary>
    /// 创建窗体
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

      
        m_okBtn = GetTrans(GetTrans("okbtn"), "btn_ok");
        m_okBtnIcoRoot = GetTrans(GetTrans("vipEnough"), "money");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_ok":
                this.deal_click_okbth();
                break;
            case "down":
                if (m_curPos == 1)
                {
                    WindowRoot.ShowTips(TextData.GetText(400308));
                    return;
                }
                m_curPos--;
                SetLabel(GetTrans("reward_num_label"), m_curPos);
                this.SetOkBtn(m_curPos);
                break;
            case "up":
                if (m_curPos == item_num)
                {
                    // At the top multiple, players below the VIP level in constant 250017 are sent
                    // to the diamond purchase window; others get a tip.
                    if (ConstantsData.GetValue(250017) > VipSys.Instance.GetVipLv())
                    {
                        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_HuanjingBeishu, 0);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,
                            true, 0, "");
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(400309));
                    }
                }
                else
                {
                    m_curPos++;
                    SetLabel(GetTrans("reward_num_label"), m_curPos);
                    this.SetOkBtn(m_curPos);
                }
                break;
            case "btn_cancle":
            case "btn_bg":
                InitWindow(false);
                break;
            default:
                break;
        }
    }


    private void deal_click_okbth()
    {
        // The window closes before the callback runs; the callback receives the selected multiple
        // and its cost from m_list.
        InitWindow(false);

        if (!NullUtil.IsNull(m_okCallBack))
        {
            m_okCallBack(m_curPos, m_list[m_curPos]);
        }
    }

    private void SetOkBtn(int pos)
    {
        this.SetOkBtnLabel(pos);

        // Multiple 1 is free, so the cost display is hidden.
        if (pos == 1)
        {
            SetActive(m_okBtnIcoRoot, false);
            return;
        }

        SetActive(m_okBtnIcoRoot, true);

        // 根据钻石数量拼文字
        if (m_diamondNum >= m_list[pos])
        {
            SetLabel(GetTrans(m_okBtnIcoRoot, "money_num"), "[05d300]x" + m_list[pos]);
        }
        else
        {
            SetLabel(GetTrans(m_okBtnIcoRoot, "money_num"), "[f51414]x" + m_list[pos]);
        }
    }

    private void SetOkBtnLabel(int pos)
    {
        SetActive(GetTrans(m_okBtn, "label_2"), pos == 1);
        SetActive(GetTrans(m_okBtn, "label_1"), pos != 1);
    }
}
