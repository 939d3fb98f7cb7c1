/*
 * Lets the player choose how many fund increments to add to a king election and sends the request.
 * SetLabelText loads the diamonds-per-increment constant at creation. InitWindowDetail resets the
 * count to 1 and caps it by the diamonds held, and the plus and minus buttons step the count
 * through ChangeFund, which clamps and redraws it. Confirming checks the cost against the diamonds
 * again and sends the count; the reply closes the window, shows a tip and raises
 * RefreshKingCandidate with the cost.
 */
using UnityEngine;


/// <summary>
/// 增加资金窗口
/// </summary>
public class HandleCampaignFundWindow : WindowRoot
{
    /// <summary>
    /// m_val is the number of increments chosen, m_max is the most the held diamonds can pay for,
    /// and m_increaseBaseVal is the diamond cost of one increment.
    /// </summary>
    private int m_val = 1;
    private int m_max = 1;
    private int m_increaseBaseVal = 1;

    /// <summary>
    /// overload UI Root window create
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabelText();
    }

    /// <summary>
    /// overload UI Root window init
    /// </summary>
    /// <param name="open"> open this Windown or close</param>
    /// <param name="state"> the status variable </param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        //init camera
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// overload click button method
    /// </summary>
    /// <param name="gb">by which object is clicked</param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if(gb == null || !CheckBtnCanClick(gb))
        {
            return;
        }
        
        base.HandleWidgetClick(gb);
        string str = gb.name;

        switch (str)
        {
            case "btn_plus10":
                {
                    ChangeFund(10);
                    break;
                }
            case "btn_reduce10":
                {
                    ChangeFund(-10);
                    break;
                }

            case "btn_plus":
                {
                    ChangeFund(1);
                    break;
                }
            case "btn_reduce":
                {
                    ChangeFund(-1);
                    break;
                }

            case "bg_blk":
            case "btn_Cancel":
            {
                    InitWindow(false);
                    break;
                }

            case "btn_OK":
                {
                    SendIncreaseFund();
                    break;
                }
        }
    }

    private void SetLabelText()
    {
        m_increaseBaseVal = (int)ConstantsData.GetValue(EnumConstants.KingFundPerIncreaseCount);

        SetLabel(GetTrans(GetTrans("Sprite"), "bg3"), TextData.GetText(2000317));
    }

    private void InitWindowDetail()
    {
        m_val = 1;
        // Relies on CreateWindow having already set m_increaseBaseVal. Integer division: with 350
        // diamonds at 100 per increment, the cap is 3.
        m_max = PackSys.CreateInstance().GetDiamond() / m_increaseBaseVal;

        ChangeFund();
    }


    void ChangeFund(int baseVal = 0)
    {
        // Clamps the count to 1..m_max, and keeps it at 1 when the cap is 0 or less. With cap 3:
        // from 1, +10 gives 11, clamped to 3; then -10 gives -7, reset to 1. The second label
        // shows the cost, m_val times the base value.
        m_val = m_val + baseVal;
        if (m_val < 1 || m_max <= 0)
        {
            m_val = 1;
        }
        else if (m_val > m_max)
        {
            m_val = m_max;
        }

        SetLabel(GetTrans("label_value_center"), m_val);
        SetLabel(GetTrans(GetTrans("Sprite"), "num"), m_val * m_increaseBaseVal);
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        // Recomputes the cap on refocus because the diamond count may have changed; the shown
        // count is checked against it only on the next ChangeFund.
        m_max = PackSys.CreateInstance().GetDiamond() / m_increaseBaseVal;
    }

    void SendIncreaseFund()
    {
        int increaseCount = m_val * m_increaseBaseVal;
        int currHasCount = PackSys.CreateInstance().GetDiamond(false);

        if (increaseCount > currHasCount)
        {
            HandleDiamondNotEngough();
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.countryKingElectAddMoney = new tortador.CSCountryKingElectAddMoney();
        // The request carries the number of increments, not the diamond cost.
        body.countryKingElectAddMoney.num = m_val;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_ADD_MONEY, body, msg =>
        {
            InitWindow(false);
            ShowTips(TextData.GetText(2000336, new string[] { increaseCount.ToString() }));

            // The event carries the cost either way; the reply's candidate infos are passed only
            // when the reply holds them, otherwise null.
            if (msg == null
                || msg.body == null
                || msg.body.countryKingAddMoneyRsp == null)
            {
                EventSys.Instance.AddEventNow(EEventType.RefreshKingCandidate, increaseCount, null);
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.RefreshKingCandidate, increaseCount, msg.body.countryKingAddMoneyRsp.infos);
            }
        }, () =>
        {
            // The failure callback only closes the window and shows no tip.
            InitWindow(false);
        });
    }
}
