/*
 * Shows the player's mail list in a vertical recycled scroll view and lets them open one mail or
 * claim the attachments of all mails at once. Opening the window runs the list setup one frame
 * later, and the scroll view then calls back for each row to fill its icon, sender, time and title
 * from CEmailSys. Each row is renamed with its mail id so that a click can read the id back from
 * the object name. Claim-all collects item totals in m_itemDic and mail ids in m_removeList, then
 * sends one request. The reply handler reads those same two collections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
public class EmailMainWindow : WindowRoot
{
	private GameObject m_emailItem = null;
	/// <summary>
	/// Cell size passed to the scroll view. CreateWindow overwrites x with the root collider's
	/// width and y with the spacer's item spacing, so these starting values only hold until then.
	/// </summary>
	private Vector2 m_infoScrollViewScale = new Vector2(450, 100);
	private TortaDorScrollViewSpacer svSpacer;
	private string m_StrEmailItem="EmailItem";
	/// <summary>
	/// Row count given to the scroll view. Rows at or past this index are not filled.
	/// </summary>
	private int m_emailCount = 0;
	
	private Transform m_btnOK;
	private Transform m_btnWrite;
	private Transform m_btnGetAll;
	private Transform m_scrollViewRootNode;
    /// <summary>
    /// Row index maps directly to an index in this list of mail ids.
    /// </summary>
    private List<int> m_emailIdList = new List<int>();
    TortaDorLimitScrollView m_limitScrollView;
    /// <summary>
    /// Maps an attachment item id to its amount summed over every mail, and becomes the reward list
    /// once the claim reply arrives.
    /// </summary>
    private Dictionary<int, int> m_itemDic = new Dictionary<int, int>();
    /// <summary>
    /// Ids of mails with at least one attachment, sent in the claim request and marked read when
    /// the reply comes back.
    /// </summary>
    private List<int> m_removeList = new List<int>();
    private UIDraggableCamera m_draggableCamera;

	/// <summary>
	/// Inits the window.
	/// </summary>
	public override void InitWindow (bool open=true, int state = 0)
	{
		InitCamera (open, true, -1, false);
		base.InitWindow (open, state);
		// On open, the list setup is queued for the next frame instead of running inline.
		if (open) {
			TimerSys.Instance.AddFrameEvtByLeftFrame (() => {
				InitWindowDetail ();
			}, 1);
		} else {
			// On close, raises the new-mail event carrying whatever checkRedPoint returns.
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_EmailNewMsg, GameRoot.GetGameSystem<CEmailSys>().checkRedPoint());
		}
	}
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_limitScrollView != null)
        {
            m_limitScrollView.ClearAndDestoryFromMemory();
        }
    }
	public override void ClearEventHandler()
	{
		base.ClearEventHandler ();
	}
	/// <summary>
	/// Creates the window.
	/// </summary>
	protected override void CreateWindow ()
	{
		base.CreateWindow ();

		// Row prefab, which InitWindowDetail hands to the scroll view as the template for each
		// row.
		m_emailItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_StrEmailItem,RessStorgeType.RST_Never);
		
		svSpacer = GetTrans("scroll_view_root").GetComponent<TortaDorScrollViewSpacer>();
		m_infoScrollViewScale.x = GetTrans("scroll_view_root").GetComponent<BoxCollider>().size.x;
		m_infoScrollViewScale.y = svSpacer.itemSpacer;
		
		m_btnOK = GetTrans("btn_OK");
		m_btnWrite = GetTrans("btn_write");
		m_btnGetAll = GetTrans("btn_getAll");
		m_scrollViewRootNode = GetTrans("scroll_view_root");

	}

	/// <summary>
	/// Row fill callback for the scroll view. A mail with any attachment gets the pack icon
	/// whatever its read state. Other mails get envelop2 when unread and envelop1 when read.
	/// </summary>
	public void EmailItemShow_result(Transform trans, int index)
	{
		if (index < m_emailCount) {
            CEmailSys.CEmailItem emailItem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(m_emailIdList[index]);
			ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
			
			if (emailItem.m_dropItemList.Count > 0)
			{
				LoadIcon(GetTrans(trans, "ico_item"),"ico_sys_pack");
			}
			else
			{
				if (emailItem.m_isReaded == 0) {
					LoadIcon(GetTrans(trans, "ico_item"),"ico_mail_envelop2");
				} else {
					LoadIcon(GetTrans(trans, "ico_item"),"ico_mail_envelop1");
				}
			}
			
			setItemReadStatus(trans, emailItem);
			// Renames the row, for example to EmailItem_1025. HandleWidgetClick matches on this
			// prefix and ClickEmailItem parses the id from it.
			trans.gameObject.name = m_StrEmailItem + "_" + emailItem.m_mailId;
		}
	}
	/// <summary>
	/// Handles the widget click.
	/// </summary>
	/// <param name="gb">Gb.</param>
	protected override void HandleWidgetClick(GameObject gb)
	{
		 if(!CheckBtnCanClick(gb))
            return;
		base.HandleWidgetClick (gb);
		string strName = gb.name;
		// Every row name holds the prefix, so all rows fall into one case, while gb.name still
		// carries the full name with the id.
		if (strName.Contains (m_StrEmailItem)) {
			strName = m_StrEmailItem;
		}

        switch (strName)
        {
            case "btn_bg":
            case "btn_close":
				this.InitWindow(false);
                break;

			case "btn_getAll":
			case "btn_OK":
				// Claims everything only if some unread mail has attachments. Otherwise the button
				// just closes the window.
				if(CheckHaveDropEmailItem())
				{
					HandleGetAll();
				}
				else
				{
				this.InitWindow(false);
				}
                break;

			case "btn_write":
				OpenWriteMailWindow();
                break;

			case "EmailItem":
				ClickEmailItem(gb.name);
                break;

            default:
                break;
        }
	}
	
	void ClickEmailItem(string emailItemName)
	{
		// "EmailItem_1025" splits into {"EmailItem","1025"}, giving id 1025. A name without '_'
		// does nothing, and a part that is not numeric makes int.Parse throw.
		string[] arr = emailItemName.Split (new char[]{'_'});
		if (arr.Length > 1) {
			int emailId = int.Parse (arr [1]);
			GameRoot.GetGameSystem<CEmailSys>().setSelectEmailId (emailId);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_notice_ui_window,true, 0);
			PlayUISound (EnumUISounds.ES_Read);
		}
	}
	
	/// <summary>
	/// Returns true at the first mail that has attachments and is unread, and false for an empty
	/// list. It checks the cached m_emailIdList, not a fresh copy.
	/// </summary>
	bool CheckHaveDropEmailItem()
	{
		for (int i = 0; i < m_emailIdList.Count; ++i) {
			int emailId = m_emailIdList [i];
            CEmailSys.CEmailItem emailItem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(emailId);
			if (emailItem.m_dropItemList.Count > 0 && emailItem.m_isReaded == 0) {
				return true;
			}
		}
		return false;
	}
	
	private void HandleGetAll()
	{
        m_itemDic.Clear();
        m_removeList.Clear();
        // Refreshes the id list from CEmailSys before collecting. Unlike CheckHaveDropEmailItem,
        // this loop takes attachments from read mails as well.
        m_emailIdList = GameRoot.GetGameSystem<CEmailSys>().getEmailIdList();
        for (int i = 0; i < m_emailIdList.Count; ++i)
        {
            int emailId = m_emailIdList[i];
            CEmailSys.CEmailItem emailItem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(emailId);
            if (emailItem != null)
            {
                if (emailItem.m_dropItemList.Count > 0)
                {
                    m_removeList.Add(emailItem.m_mailId);
                }

                // Sums amounts per item id. For example, a mail with item 7 x3 and another with
                // item 7 x2 give m_itemDic[7] = 5.
                for (int j = 0; j < emailItem.m_dropItemList.Count; ++j)
                {
                    if (m_itemDic.ContainsKey(emailItem.m_dropItemList[j].id))
                    {
                        m_itemDic[emailItem.m_dropItemList[j].id] += emailItem.m_dropItemList[j].num;
                    }
                    else
                    {
                        m_itemDic.Add(emailItem.m_dropItemList[j].id, emailItem.m_dropItemList[j].num);
                    }
                }
            }			
        }

        // With no attachments found, no request is sent and error text 400061 is shown.
        if (m_itemDic.Count > 0)
        {
            sendGetAllEmailDropReq();
        }
        else
        {
			HandleErrorWindow.m_contentStr = TextData.GetText(400061);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow, true);
        }
	}
	
	private void setItemReadStatus(Transform trans, CEmailSys.CEmailItem emailItem)
	{
        string strTime = GameRoot.GetGameSystem<CEmailSys>().getDateBySecond(emailItem.m_time);

		ResEmailItem resEmailItem = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(emailItem.m_textId, emailItem.m_selectParaList);
		
		SetLabel(GetTrans(trans, "txt_send_name"), resEmailItem.name);
		// An unread mail shows the select marker and its formatted send time. A read mail shows
		// the time left instead.
		if (emailItem.m_isReaded == 0) {
			SetActive(GetTrans(trans, "ico_select"), true);

			SetLabel(GetTrans(trans, "txt_send_time"), strTime);
			
		} else {
			SetActive(GetTrans(trans, "ico_select"), false);
			// A read time of zero shows the full configured day count with the day suffix.
			if (emailItem.m_readTime == 0) {
				SetLabel(GetTrans(trans, "txt_send_time"), resEmailItem.day + TextData.GetText(400063));
			} else {
                long curTime = TimerSys.Instance.GetCurrentDateTimeLong();
				int otherDay = resEmailItem.day;
				// Time left in seconds. With day = 3 and 90000 s since reading, time = 259200 -
				// 90000 - 1 = 169199, so day = 169199/86400 + 1 = 2 and the label reads "2" plus
				// the day suffix. With 200000 s elapsed, time = 59199, so day = 1 and hour = 16.
				int time = 86400 * otherDay - (int)(curTime - emailItem.m_readTime) - 1;
				int day = time / 86400 + 1;
				if (day > 1) {
					SetLabel(GetTrans(trans, "txt_send_time"), day.ToString() + TextData.GetText(400063));
				} else {
					int hour = time / 3600;
					if (hour >= 1) {
						SetLabel(GetTrans(trans, "txt_send_time"), hour.ToString() + TextData.GetText(400064));
					} else {
						SetLabel(GetTrans(trans, "txt_send_time"), TextData.GetText(400065));
					}
				}

                // After more than 259200 s since reading, the label is cleared, replacing whatever
                // was set above.
                if ((int)(curTime - emailItem.m_readTime) > 259200)
				{
					SetLabel(GetTrans(trans, "txt_send_time"), "");
				}
			}
		}
        ResEmailItem itemText = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(emailItem.m_textId, emailItem.m_selectParaList);
		SetLabel(GetTrans(trans, "txt_title_name"), itemText.title);
	}
	
	private void InitWindowDetail()
	{
        m_emailCount = GameRoot.GetGameSystem<CEmailSys>().getEmailCount();
        m_emailIdList = GameRoot.GetGameSystem<CEmailSys>().getEmailIdList();
        // The scroll view is built only once and reused when the window reopens. Only the item
        // count is reset on each open.
        if (m_limitScrollView == null)
        {
            m_limitScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_scrollViewRootNode.gameObject);
            m_limitScrollView.Init(m_scrollViewRootNode, m_emailItem, null, null, null,
                          m_infoScrollViewScale, new Vector2(1, 6), LimitScrollViewDirection.SVD_Vertical, false);
            m_limitScrollView.SetInitItemCall((Transform trans, int index) =>
            {
                EmailItemShow_result(trans, index);
            });
        }
        m_limitScrollView.InitItemCount(m_emailCount, true);
		
		SetLabel(GetTrans("txt_title"), TextData.GetText(1805));
		// An empty mailbox shows the no-mail label with text 1804.
		if (m_emailCount > 0) {
			SetActive(GetTrans("txt_no_email"), false);
		} else {
			SetActive(GetTrans("txt_no_email"), true);
			SetLabel(GetTrans("txt_no_email"), TextData.GetText(1804));
		}

        SetBottomBtn();

        initScrollBarPara();
	}
	/// <summary>
	/// 设置下方的三个按钮是激活的哪一个
	/// </summary>
	void SetBottomBtn()
	{
		SetActive(m_btnGetAll, true);
		SetActive(m_btnOK, false);
		SetActive(m_btnWrite, false);
		SetGetOrOKBtnLabel(m_btnGetAll);
	}
	/// <summary>
	/// 设置button按钮上的文本是"全部领取"还是"确认"
	/// </summary>
	void SetGetOrOKBtnLabel(Transform tran)
	{
		// Text 1818 when some unread mail has attachments, and 1819 otherwise.
		if (CheckHaveDropEmailItem()) 
		{
			SetLabel(tran, TextData.GetText(1818));
		} 
		else 
		{
			SetLabel(tran, TextData.GetText(1819));
		}
	}
	
	private void sendGetAllEmailDropReq()
	{
		CSPackageBody package = new CSPackageBody();
		CSMailReadedReq mailReadedReq = new CSMailReadedReq ();
        // The single-mail id is left at 0, and the claimed mails go in the mails list as id and
        // type pairs.
        mailReadedReq.mail_id = 0;

        for (int i = 0; i < m_removeList.Count; i++)
        {
            mailNode nodeX = new mailNode();
            nodeX.id = m_removeList[i];
            nodeX.type = CEmailSys.Instance.getSingleEmailById(m_removeList[i]).m_type;
            mailReadedReq.mails.Add(nodeX);
        }
        package.MailReadedReq = mailReadedReq;
		// Runs on the server reply. Each listed mail that still exists with attachments is marked
		// read and removed, then the list is sorted and the mail window is set open again.
		NetMsgCallBack msgCallBack = (SCPackage msg)=>{
            for (int j = 0; j < m_removeList.Count; j++)
            {
                CEmailSys.CEmailItem emailItem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(m_removeList[j]);
                if (emailItem != null)
                {
                    if (emailItem.m_dropItemList.Count > 0)
                    {
                        GameRoot.GetGameSystem<CEmailSys>().updateSingleEmailById(m_removeList[j], 1);
                        GameRoot.GetGameSystem<CEmailSys>().removeReadEmailId(m_removeList[j]);
                    }
                }
            }
			GameRoot.GetGameSystem<CEmailSys>().SortEmailIdList();

			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window,true, 0);
			PlayerDelayUISound (EnumUISounds.UI_Annex_Extraction_1); 
			List<RewardItem> itemList = new List<RewardItem>();
			string rewardTitle = TextData.GetText(400066);
			foreach (KeyValuePair<int, int> kv in m_itemDic) {
				itemList.Add(new RewardItem(kv.Key, kv.Value, 0));
			}
            // The totals are stored under ETD_RewardData before the completion window is opened.
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardTitle, itemList));
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window,true, 0);
		};
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_MAIL_READED, package, msgCallBack,null,true);
	}
	/// <summary>
	/// 传入一个字符串, 然后返回该字符串的参数个数
	/// </summary>
	private int getStringParaNum(string str)
	{
		int paraCount = 0;
		string curStr = str;
		while (curStr.Contains("STR")) {
			curStr = curStr.Replace("STR", "");
			paraCount ++;
		}
		return paraCount;
	}
	
	private void initScrollBarPara()
	{
        m_draggableCamera = m_limitScrollView.getDraggableCamera();
		// Resets the scroll view's draggable camera to a fixed local position on each list setup.
		m_draggableCamera.transform.localPosition = new Vector3(0,2,0);
	}
	
	void OpenWriteMailWindow()
	{
		// Opens the write window only when the country system allows the current account to send
		// mail, and otherwise shows tip 1100105.
		if (CCountrySys.Instance.CheckHasSendMailTimeByRID (CAccMgr.Instance.RID)) {
			TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.Email_write_ui_window, true, 0);
		} else {
			WindowRoot.ShowTips(1100105);
		}
	}
}
