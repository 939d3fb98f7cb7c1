/*
 * Lets the player choose how many units of one pack item to sell and sends the sale to the server.
 * InitWithId stores the item in a static field before the window opens. Opening sets the count to
 * 0 and then runs AddFuction, so it starts at 1 when any units are owned. The count changes by
 * clicks on plus and minus, by holding those buttons (onPressed records the hold and Update steps
 * the count), or jumps to the owned total through bg5.
 */
using UnityEngine;
using tortador;
using zenrelin;
public class SaleItemWindow : WindowRoot
{
	/// <summary>
	/// Static, so InitWithId can set it before any window instance is open.
	/// </summary>
	static zenrelin.ResItem m_item; //物品id
    bool m_isEnd = true;
	int m_sellNum;
    GameObject m_pressButton;
    bool m_ispress;
    bool m_click;
    float m_time;

	/// <summary>
	/// Open state; 1 makes the sale raise a weapon-window refresh event and makes closing skip
	/// reopening the pack window.
	/// </summary>
	int m_state = 0;//判断breakthrough

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, true);
		base.InitWindow(open, state);
		m_state = state;
		if (open)
		{
			InitWindowDetail();
		}
	}
	public static void InitWithId(int id)
	{
		m_item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
	}
	public void InitWindowDetail()
	{
        SetSprite(GetTrans("frame").Find("icon"), m_item.icon);

        SetItemQulity(GetTrans("frame").Find("square_quality"), m_item);

        SetLabel(GetTrans("bg_name").Find("name"), m_item.name );
        SetItemOwnLable(GetTrans("Itemnum"), PackSys.CreateInstance().GetItemByID(m_item.ID).num);
        SetLabel(GetTrans("label_value_top"), m_item.price );

		CheckGemIsCanShow(GetTrans("frame"), m_item);

        m_sellNum = 0;

        refreshView();
		AddFuction();

	}

    void refreshView()
    {
        // The total is unit price times count, formatted by GetShowNumber with 1000000; the second
        // label shows count over owned, for example 3/10.
        SetLabel(GetTrans("label_value_below"), GetShowNumber(m_item.price * m_sellNum, 1000000));
        SetLabel(GetTrans("label_value_center"), m_sellNum + "/" + PackSys.CreateInstance().GetItemByID(m_item.ID).num);
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

	protected override void CreateWindow()
	{
		base.CreateWindow();

        UIEventListener.Get(GetTrans("btn_reduce").gameObject).onPress = onPressed;
        UIEventListener.Get(GetTrans("btn_plus").gameObject).onPress = onPressed;
        
	}

    /// <summary>
    /// Records which button is held; a release resets the hold timer.
    /// </summary>
    void onPressed(GameObject button, bool ispress)
    {
        m_pressButton = button;
        m_ispress = ispress;
        m_click = ispress;
        if (!ispress)
            m_time = 0;
    }

    void Update()
    {
        // After more than one second of holding, the count steps by one every frame, kept between
        // 0 and the owned count: holding plus from 2 with 4 owned stops at 4.
        if (m_ispress)
        {
            m_time += Time.deltaTime;
            if (m_time > 1.0f)
            {
                if (m_pressButton.transform.name == "btn_reduce")
                {
                    if (m_sellNum > 0)
                    {
                        m_sellNum--;
                    }
                }
                else if (m_pressButton.transform.name == "btn_plus")
                {
                    if (m_sellNum < PackSys.CreateInstance().GetItemByID(m_item.ID).num)
                    {
                        m_sellNum++;
                    }
                }
                refreshView();
            }
        }
    }
    //增加数量加强
    void AddFuction()
    {
        if (m_sellNum < PackSys.CreateInstance().GetItemByID(m_item.ID).num)
        {
            m_sellNum++;
        }

        refreshView();
        m_click = true; //这个激活才能{出购买成功的二级需求框
    }
    //减小数量加强
    void ReduceFuction()
    {
        if (m_sellNum > 0)
        {
            m_sellNum--;
        }

        refreshView();
        m_click = true;
    }
	protected override void HandleWidgetClick(GameObject gb)
	{
        if (!CheckBtnCanClick(gb)) return;
		base.HandleWidgetClick(gb);
		if (gb == null) return;
		string objname = gb.transform.name;
		switch (objname)
		{
			case "btn_reduce":
                    ReduceFuction();
				break;
			case "btn_plus":
                    AddFuction();
				break;
            case "bg5":
				m_sellNum = PackSys.CreateInstance().GetItemByID(m_item.ID).num;
				refreshView();
				break;
			case "btn_sell":
				// The count is checked against the current pack count, because the pack can change
				// while this window is open.
				if ((m_sellNum == 0) || (m_sellNum > PackSys.CreateInstance().GetItemByID(m_item.ID).num))
					return;
				CSPackageBody package = new CSPackageBody();
				package.bagSellReq = new tortador.CSBagSellReq();
                package.bagSellReq.id = m_item.ID;
                package.bagSellReq.num = m_sellNum;

                // On reply, the sell sound plays, the weapon window or an open pack window is
                // refreshed, this window closes, and a tip shows the count, the name and the count
                // times price.
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_SELL_REQ, package, (SCPackage msg) =>
                {
                    PlayUISound(EnumUISounds.ES_Sell);
                    if (m_state == 1)
                    {
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                    }
                    else
                    {
                        WindowRoot parent_window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
                        if (parent_window != null && parent_window.m_open)
                        {
                            // Asks the window manager to open the pack window again with its
                            // previous open state.
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, parent_window.m_selfOpenState);
                        }
                    }
                    InitWindow(false);
                    WindowRoot.ShowTips(TextData.GetText(105002, m_sellNum.ToString(), m_item.name, (m_sellNum * m_item.price).ToString()));
                });

				break;
			case "btn_close"://关闭
			case "bgBtn":
				// Both branches close this window; outside state 1 an open pack window is also
				// reopened with its previous state.
				if (m_state == 1)
				{
					InitWindow(false);
				} 
				else
				{
					InitWindow(false);
					WindowRoot parent_window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
					if (parent_window != null && parent_window.m_open)
					{
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, parent_window.m_selfOpenState);
					}
				} 
				break;
		}

	}

}
