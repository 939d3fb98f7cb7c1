/*
 * Receives page load events for one web view, closes the wait window when loading ends, and opens
 * the notice window after the first successful load of a known page type.
 */
using UnityEngine;

using tortador;

//用于webview页的回调
public class WebViewCallbackNotice : IWebViewCallback
{
    public int m_state;

    /// <summary>
    /// Set only when a finish or failure closed an open wait window; WebView.TimeOut reads it to
    /// decide whether to hide the page.
    /// </summary>
    public bool m_isLoadOver;

    public WebViewCallbackNotice(int state)
    {
        m_state = state;
    }

	//加载开始
	public void onLoadStart(string url)
    {
	}

	//加载完成
	public void onLoadFinish(string url)
    {
        // Blank pages are ignored, and m_state becomes -1 after the first handled finish, so later
        // finishes fall to the default case and return.
        if (url != "about:blank")
        {
            switch (m_state)
            {
            case (int)enumYunViewType.YVT_TEST:
            case (int)enumYunViewType.YVT_NEWS:
            case (int)enumYunViewType.YVT_HELP:
            case (int)enumYunViewType.YVT_CUSTOMER:
            case (int)enumYunViewType.YVT_QUESTION:
                break;
            default:
                return;
            }

            //1,
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                m_isLoadOver = true;
            }

            //2
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, true, (int)EnumDepth.ED_WebView);
            m_state = -1;
        }
    }

	//加载失败
	public void onLoadFail(string url)
    {
        //1
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            m_isLoadOver = true;
        }
	}
}
