using UnityEngine;

using tortador;

//webview基础类
public class WebView : MonoBehaviour
{
    private WebViewCallbackNotice m_callback;
    //  webview客户端   
    private WebViewBehavior webview;

    //State,页面参数

	//开始加载
    public void StartLoadUrl(int state, Transform trans)
    {
		m_callback = new WebViewCallbackNotice (state);

        webview = TortaDorTools.GetOrAddComponent<WebViewBehavior>(gameObject);

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
			tortador.QuestionnaireInfo infoQuestion;

			infoQuestion = CAccMgr.Instance.GetShowQuestionInfo();
			if(state == (int)enumYunViewType.YVT_QUESTION && infoQuestion != null)
			{
				string strParam = TortaDorString.LinkString("aid:", infoQuestion.aid, ",zid:", infoQuestion.zid, ",rid:", CAccMgr.Instance.RID);
				Application.OpenURL(TortaDorString.LinkString(infoQuestion.url, "?sojumpparm=", strParam));
			}
        }
        else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (webview != null)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, (int)EnumDepth.ED_WaitWindow);

                Invoke("TimeOut", 10.0f);

                if (state == (int)enumYunViewType.YVT_NEWS || state == (int)enumYunViewType.YVT_HELP)
                {
                    Vector4 info1 = Vector4.zero;
                    info1 = GetBoardDistance(trans);
                    webview.SetMargins(0, (int)info1.y, 0, 0);
                }
                else {
                    Vector4 info = Vector4.zero;
                    info = GetBoardDistance(trans);
                    //  传入一个widget四角坐标 wleft, top, right, bottom
                    webview.SetMargins((int)info.x, (int)info.y, (int)info.z, (int)info.w);
                }

                webview.setCallback(m_callback);
                switch (state)
                {
                    case (int)enumYunViewType.YVT_TEST:
                        webview.LoadURL("http://203.0.113.61:3631/test.html");
                        break;
                    case (int)enumYunViewType.YVT_NEWS:
                        break;
                    case (int)enumYunViewType.YVT_HELP:
                        break;
                    case (int)enumYunViewType.YVT_CUSTOMER:
                        string url = GetCustomerServiceUrl();
                        webview.LoadURL(url);
                        break;
                    case (int)enumYunViewType.YVT_QUESTION:
                        tortador.QuestionnaireInfo infoQuestion;

                        infoQuestion = CAccMgr.Instance.GetShowQuestionInfo();
                        if (infoQuestion != null)
                        {
                            string strParam = TortaDorString.LinkString("aid:", infoQuestion.aid, ",zid:", infoQuestion.zid, ",rid:", CAccMgr.Instance.RID);
                            string strUrl = TortaDorString.LinkString(infoQuestion.url, "?sojumpparm=", strParam);
                            webview.LoadURL(strUrl);
                        }
                        break;
                }
            }
        }
    }

    //最大时间限制10秒
    private void TimeOut()
    {
        if (m_callback != null && !m_callback.m_isLoadOver && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            SetShow(false);
        }
    }

	//同上,主要为了重新适配一下
	public void AdaptWindowSizeAgain(Transform trans)
	{
		Vector4 info1 = Vector4.zero;
		info1 = GetBoardDistance(trans);
		if (webview != null)
        {
            webview.SetMargins(0, (int)info1.y, 0, 0);
        }
	}

    public void DestroyWebView()
    {
        if (webview != null)
        {
            webview.OnDestroy();
        }
    }
	public void SetShow(bool state)
	{
		if(webview != null)
		{
			webview.SetVisibility(state);
		}
	}

    private string GetCustomerServiceUrl()
    {
        string actionUrl = "";
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            actionUrl += "http://support.example/mobile_client.index.php?";
        }
        long curr_time = TimerSys.Instance.GetCurrentDateTime();
        string name = CAccMgr.Instance.Name;
        string openid = GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
        long rid = CAccMgr.Instance.RID;
        int sid = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        int cid = TT3737SDKSys.Get3737uaid();
        string serviceKey = Constants.SERVICE_KEY;

        string child = name + openid + rid.ToString() + sid.ToString() + curr_time.ToString() + (cid == 1 ? "" : cid.ToString()) + serviceKey;
        actionUrl += "uname=" + EncodeName(name);
        System.Security.Cryptography.MD5 md = System.Security.Cryptography.MD5.Create();
        byte[] childData = System.Text.Encoding.UTF8.GetBytes(child);

        byte[] childEncodeData = md.ComputeHash(childData);
        System.Text.StringBuilder childSb = new System.Text.StringBuilder();
        for (int i = 0; i < childEncodeData.Length; i++)
        {
            childSb.Append(childEncodeData[i].ToString("x2"));
        }
        actionUrl += "&sign=" + childSb.ToString();
#if UNITY_IPHONE
        actionUrl += "&sid=" + sid;
        actionUrl += "&time=" + curr_time;
        actionUrl += "&uid=" + rid;
        actionUrl += "&openid=" + openid;
        actionUrl += "&ac=" + 2;//1安卓 2 苹果,
        actionUrl += "&cid=" + cid;//渠道号
        actionUrl += "&pay=" + 2;//12真实，1测试
#else
                actionUrl += "&sid=" + sid;
                actionUrl += "&time=" + curr_time;
                actionUrl += "&uid=" + rid;
                actionUrl += "&openid=" + openid;
                actionUrl += "&ac=" + 1;//1安卓 2 苹果,
                actionUrl += "&cid=" + cid;//渠道号
                actionUrl += "&pay=" + 1;//12真实，1测试
#endif
        GameRoot.GetGameSystem<CNetSys>().SendImportantLog(actionUrl);
        return actionUrl;
    }

    private string EncodeName(string uname)
    {
        byte[] nameData = System.Text.Encoding.UTF8.GetBytes(uname);
        System.Text.StringBuilder nameSb = new System.Text.StringBuilder();
        for (int i = 0; i < nameData.Length; i++)
        {
            nameSb.Append("%");
            nameSb.Append(nameData[i].ToString("X2"));
        }

        return nameSb.ToString();
    }

    private string GetCustomerServiceMd5(long curr_time)
    {
        string key = "";
        key += CAccMgr.Instance.Name;
        key += GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
        key += CAccMgr.Instance.RID;
        key += GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        key += curr_time;

        if (TT3737SDKSys.Get3737uaid() != 1)
        {
            key += TT3737SDKSys.Get3737uaid();
        }

        key = key + "SERVICE_SECRET_PLACEHOLDER";
        System.Security.Cryptography.MD5 md = System.Security.Cryptography.MD5.Create();

        byte[] data = System.Text.Encoding.UTF8.GetBytes(key);
        byte[] md5Data = md.ComputeHash(data);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < md5Data.Length; i++)
        {
            sb.Append(md5Data[i].ToString("x2"));
        }

        return sb.ToString();
    }

    /// 求得选择UIRoot的锚点距离边框距离，传入一个transform返回一个四个包围坐标的vector（left,top,right,bottom）
    private Vector4 GetBoardDistance(Transform trans)
    {
        Vector3 pos_offset = Vector3.zero;
        UIRoot root = null;
        for (Transform t = trans; t != null; t = t.parent)
        {
            root = t.GetComponent<UIRoot>();
            if (root != null)
                break;

            pos_offset += t.localPosition;
        }

        if (root == null)
            return Vector4.zero;

        float top = 0f;
        float bottom = 0f;
        float right = 0f;

        BoxCollider box = trans.GetComponent<BoxCollider>();

        if (box == null)
            return Vector4.zero;

        Vector2 half = new Vector2(GameRoot.screen_width, GameRoot.screen_height);

        // 适配了分辨率加入的调整
        if (root != null)
        {
            half *= root.GetPixelSizeAdjustment(GameRoot.screen_height) * 0.5f;
            half *= root.activeHeight * 1f / root.manualHeight;
        }

        pos_offset += box.center;
        top = half.y - (pos_offset.y + box.size.y * 0.5f);
        bottom = pos_offset.y - box.size.y * 0.5f + half.y;
        float left = pos_offset.x - box.size.x * 0.5f + half.x;
        right = half.x - (pos_offset.x + box.size.x * 0.5f);

        Vector4 ret = new Vector4(left, top, right, bottom);

        return ret / (root.GetPixelSizeAdjustment(GameRoot.screen_height) * (root.activeHeight * 1f / root.manualHeight));
    }
}
