/*
 * Runs a purchase window that tracks uses against a total from CLevelLeftSys, offers a free button
 * or a diamond-priced one, and sends the purchase request to the server. CreateWindow caches the
 * child transforms once, and opening the window through InitWindow fills them in SetWindowPara. A
 * click on either purchase button goes through DealBuyBtn, which checks the diamond balance before
 * SendBuyPowerReq. The server response raises the local use count and runs SetWindowPara again,
 * which closes the window once the count reaches the total.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class PhysicalQuickWindow : WindowRoot
{
    Transform title;
    Transform GET_label;
    Transform SHOW_label;
    Transform tips2;

    Transform btn_type_1;
    Transform btn_get;

    Transform btn_type_2;
    Transform btn_cancel;
    Transform btn_buy;
    Transform diamond_cost;

    /// <summary>
    /// The camera is set up before the base call, and labels are filled only when opening, so
    /// InitWindow(false) just closes the window.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
		base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// The transforms cached by InitTransform are the ones that SetWindowPara and the click
    /// handling later read.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTransform();
        InitConstant();
        InitVariable();
        AddWindowEvent();
    }

    private void InitTransform()
    {
        title = GetTrans("title");
        GET_label = GetTrans("GET_label");
        SHOW_label = GetTrans("SHOW_label");
        tips2 = GetTrans("tips2");

        btn_type_1 = GetTrans("btn_type_1");
        btn_get = GetTrans(btn_type_1, "btn_get");

        btn_type_2 = GetTrans("btn_type_2");
        btn_cancel = GetTrans(btn_type_2, "btn_cancel");
        btn_buy = GetTrans(btn_type_2, "btn_buy");
        // The cost label is the "cost" child of the buy button inside the btn_type_2 group.
        diamond_cost = GetTrans(GetTrans(btn_type_2, "btn_buy"), "cost");
    }

    private void InitConstant()
    {
    }

    private void InitVariable()
    {
    }

    private void AddWindowEvent()
    {
        EventSys eventSys = EventSys.Instance;
    }

    /// <summary>
    /// Both purchase buttons share DealBuyBtn, and cancel, background and close all close the
    /// window the same way.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string btnInfo = gb.name;
        switch (btnInfo)
        {
            case "btn_cancel":
            case "bg_blk":
            case "close_btn":
                InitWindow(false);
                break;
            case "btn_get":
            case "btn_buy":
                DealBuyBtn();
                break;
            default:
                break;
        }
    }

    private void InitWindowDetail()
    {
        SetWindowPara();
    }

    private void SetWindowPara()
    {
        // The check is on equality, and the response callback calls this method again, so the
        // purchase that reaches the total closes the window.
        if (CLevelLeftSys.Instance.BUY_TIME == CLevelLeftSys.Instance.GetTotalTimes())
        {
            InitWindow(false);
            return;
        }
        SetLabel(title, TextData.GetText(183001));
        // The use count is appended after the formatted text; with BUY_TIME 2 and a total of 5 the
        // suffix is "(2/5)".
        SetLabel(GET_label, TextData.GetText(183002, new string[] { ConstantsData.GetValue(807004).ToString() })
            + "(" + CLevelLeftSys.Instance.BUY_TIME + "/" + CLevelLeftSys.Instance.GetTotalTimes() + ")");
        SetLabel(SHOW_label, TextData.GetText(183008));
        SetLabel(tips2, TextData.GetText(183003));
        int needDiamond = CLevelLeftSys.Instance.GetNeedDiamond();
        // A cost of 0 shows only the btn_type_1 group with its single button; any other cost shows
        // cancel and buy with the price, for example 30 shows "x30".
        if (needDiamond == 0)
        {
            SetActive(btn_type_1, true);
            SetActive(btn_type_2, false);

            SetLabel(GetTrans(btn_get, "label"), TextData.GetText(183004));
        }
        else
        {
            SetActive(btn_type_1, false);
            SetActive(btn_type_2, true);

            SetLabel(diamond_cost, "x" + needDiamond);
            SetLabel(GetTrans(btn_cancel, "label"), TextData.GetText(183005));
            SetLabel(GetTrans(btn_buy, "label"), TextData.GetText(183006));
        }
    }

    private void DealBuyBtn()
    {
        // When the cost is 0, this check passes whenever the diamond count is not negative.
        if (PackSys.CreateInstance().GetDiamond() < CLevelLeftSys.Instance.GetNeedDiamond())
        {
            HandleDiamondNotEngough();
            return;
        }
        SendBuyPowerReq();
    }

    private void SendBuyPowerReq()
    {
        CSPackageBody package = new CSPackageBody();
        CSPworldBuyPower power = new CSPworldBuyPower();
        power.is_fall = 1;        
        package.pworldBuyPower = power;

        // The callback shows a tip, raises the local count and refreshes the labels through
        // SetWindowPara, which may close the window, and then logs a click event.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_POWER, package, delegate(SCPackage msg)
        {
            ShowTips(TextData.GetText(183007));
            CLevelLeftSys.Instance.BUY_TIME += 1;
            SetWindowPara();
			DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_FastUpLev);
        });
    }
}
