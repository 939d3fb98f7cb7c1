/*
 * Hosts an in-game web view for notices and customer service, driven by a state number whose even
 * values load a page and whose odd values show it. InitWindow with state 99 turns the current even
 * state into its odd partner (0→1 banner, 2→3 and 6→7 fullscreen with top bar, 4→5 and 8→9
 * service); any other state is stored as given. Showing is refused while the notice window is
 * already open, while a guide window is open, or while more than three windows are open, except
 * for the service states 5 and 9. A system event feeds scrolling text into the top bar through
 * HandleMsg.
 */
using UnityEngine;
using System.Collections;

public class HandleNoticeWindow : WindowRoot 
{
    public override void InitWindow(bool open = true, int state = 0)
    {
		if(state == 99)
		{
			if(m_state % 2 == 0)
			{
				// Example: after loading with state 2, a later call with 99 sets m_state and state
				// to 3, which then takes the display branch.
				m_state = state = m_state +1;
			}
			else
			{
				state = m_state;
			}
		}
		else 
		{
			m_state = state;
		}
		if(m_state % 2 == 0 && open)
		{
			// Even states only start loading into the target transform; the window itself is not
			// opened here.
			if(GetWebView() != null)
            {
                if(m_state == 0)
                {
                    GetWebView().StartLoadUrl(m_state, GetTrans("banner"));
                }
				else if(m_state == 2 || m_state == 6)
				{
                    GetWebView().StartLoadUrl(m_state, GetTrans("fullscreen"));
				}
				else if(m_state == 4 || m_state == 8)
				{
                    GetWebView().StartLoadUrl(m_state, GetTrans("service"));
				}
            }
		}
		else if(m_state % 2 == 1 || !open)
		{
			if(open)
			{
				if( TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.notice_ui_window) )
                {
                    return;
                }
                // Service states 5 and 9 bypass the open-window limit; every other state only
                // hides the web view.
                if(TortaDorWindowMgr.Instance.GetOpenedWindowNum() > 3 && m_state != 5 && m_state != 9)
                {
					if(GetWebView() != null)
                    {
                        GetWebView().SetShow(false);
                    }
                    return;
                }
            }
        	WindowRoot wr =TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window);
        	if(open && wr && wr.m_open)
       		{
                if(GetWebView() != null)
                {
                    GetWebView().SetShow(false);
                }
                return;
        	}
			
        	if(GetWebView() != null)
            {
                GetWebView().SetShow(open);
            }
			InitCamera(open, false, 1210);
			base.InitWindow(open, m_state);
			if(open)
				InitWindowDetail(m_state);
		}
    }
	
	/// <summary>
	/// Created lazily by GetWebView on first use and cached afterwards.
	/// </summary>
	private WebView m_webView;
    
	private int m_state = 0;
	protected override void CreateWindow()
	{
		base.CreateWindow();
		// The handler is registered once at creation; only a non-null first argument is forwarded,
		// cast to the message type and text.
		EventSys.Instance.AddHander(EEventType.UI_Msg_SyncSysMsgToWebview,delegate(EEventType eventId, object p1,object p2)
		{
			if(p1 != null)
			{
				HandleMsg((int)p1, (string)p2);
			}
		}  ); 
		
	}
	 public override void InitDic()
	 {
		// The object is activated just long enough for CreateWindow to run, so the event handler
		// exists even before the window is first shown.
		if (!m_hasCreated)
		{
			NGUITools.SetActive(transform.gameObject, true);
			CreateWindow();
			NGUITools.SetActive(transform.gameObject, false);
		}
	 }
    protected override void HandleWidgetClick(GameObject gb)
    {
        if(CheckBtnCanClick(gb) == false)
        {
            return;
        }
        
        base.HandleWidgetClick(gb);
        if(gb == null)
        {
            return;
        }
        string name = gb.name;
        switch(name)
        {
            case "exit_cover":
			{
				// The tap-outside cover does not close the top-bar states 3 and 7 or service state
				// 5; the close button always does.
				if(m_state == 3 || m_state == 5 || m_state == 7)
				{
					return;
				}
				InitWindow(false);
			}
			break;
            case "btn_close":
			{
				InitWindow(false);
			}
			break;
        }
    }
    
    private WebView InitWebView()
    {
        Transform webViewTrans = GetTrans("web_view");
        
        if(webViewTrans != null)
        {
            TortaDorTools.GetOrAddComponent<WebViewBehavior>(webViewTrans.gameObject).Init();
            m_webView = TortaDorTools.GetOrAddComponent<WebView>(webViewTrans.gameObject);
            return m_webView;
        }
        return null;
    }
    
    private WebView GetWebView()
    {
        if(m_webView != null)
        {
            return m_webView;
        }
        else
        {
            return InitWebView();
        }
    }
    
    private void InitWindowDetail(int state)
    {
        if(state == 1)
        {
            ShowChild(GetTrans("type_root"), "banner_root");
        }
		else if(state == 3 || state == 7)
		{
            ShowChild(GetTrans("type_root"), "web_topbar");
			// The fullscreen layout is adapted again after a 0.1 second delay, then the top bar is
			// sized.
			StartCoroutine("DelayAdaptWindow");
		}
		else if(state == 5 || state == 9)
		{
            ShowChild(GetTrans("type_root"), "service_root");
            if(state == 5)
			{
                SendReadResponed();
                SetLabel(GetTrans(GetTrans("service_root"), "title"), TextData.GetText(400227));
			}
			else if(state == 9)
			{
                SetLabel(GetTrans(GetTrans("service_root"), "title"), TextData.GetText(400228));
			}
		}
    }
    
	IEnumerator DelayAdaptWindow()
	{
		yield return (new WaitForSeconds(1f/10));
		GetWebView().AdaptWindowSizeAgain(GetTrans("fullscreen"));
		InitWebTopBar();
	}
    

	private void InitWebTopBar()
	{
		Transform font_path = GetTrans("web_topbar");
		UIWidget cut_width = GetTrans(font_path, "cut_width").GetComponent<UIWidget>();
		UIPanel msgUIPanel = GetTrans(font_path, "msg_root").GetComponent<UIPanel>();
		if(cut_width != null && msgUIPanel != null)
		{
			// The message clipping panel takes the width of the cut_width widget and a fixed
			// height of 200.
			msgUIPanel.SetRect(
				0,
				0,
				cut_width.width,
				(200)
            );
		}
		SetActive(GetTrans(font_path, "label"), false);
	}
	
	// 处置消息区域消息
	private void HandleMsg(int p1, string p2)
	{
		// Type 2 hides the message label; type 1 shows one message, replacing any current one.
		if(p1==2)
		{
			// 清空页面文字
			SetActive(GetTrans(GetTrans("msg_root"), "label"), false);
		}
		else if(p1 == 1)// 增加区域文字
		{
			// 如果没有消息，直接返回
			if(p2==null||p2.Length<=0)
			{
				return;
			}
			// 只能处理一条消息
			Transform tran_label = GetTrans(GetTrans("msg_root"), "label");
            // The label is parked at x 2500 before it is activated and the tween restarts.
            tran_label.localPosition = new Vector3(2500f,tran_label.localPosition.y,tran_label.localPosition.z);
			SetActive(tran_label, true);
			SetLabel(tran_label,p2);
			// 文字跑飞出去
			var tweener =  tran_label.GetComponent<TweenPosition>();
            var widget = tran_label.GetComponent<UIWidget>();
            // The scroll runs from +w to -w over 5 seconds, where w is the label width but at
            // least 800; a 1200-wide label moves from 1200 to -1200.
            int fromToW = 800;
            if(widget.width > 800)
            {
                fromToW = widget.width;
            }
            tweener.from =new Vector3(fromToW,tran_label.localPosition.y,tran_label.localPosition.z);
			tweener.to =new Vector3(-fromToW,tran_label.localPosition.y,tran_label.localPosition.z);
			tweener.duration = 5 ;
			tweener.ResetToBeginning();
			tweener.Play();
		}
	}
	
	//--------------------------------------服务器请求---------------------------------//
	// 已读状态
	private void SendReadResponed()
	{
		// The local service-reply flag is cleared before the read notice is sent; the reply
		// callback does nothing.
		Version.Instance.SetCustomServiceResponed(false);
		
        SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_NOTICE_CUSTOMER_READ,null,delegate(tortador.SCPackage msg) {
        });
	}
}
