// Stand-in of the web view plug-in: IWebView, IWebViewCallback and WebViewBehavior, the component that shows a
// web page over the game. There is no browser here: a page asked for is remembered, and its load is reported to
// the registered callback as started and then failed. The native side's messages (GameRoot forwards them to the
// static onLoadStart/onLoadFinish/onLoadFail) reach the callback of the web view last set up.
using UnityEngine;

public interface IWebView
{
    void Init(string name);
    void Term();
    void SetMargins(int left, int top, int right, int bottom);
    void SetVisibility(bool state);
    void LoadURL(string url);
    void EvaluateJS(string js);
}

public interface IWebViewCallback
{
    void onLoadStart(string url);
    void onLoadFinish(string url);
    void onLoadFail(string url);
}

public class WebViewBehavior : MonoBehaviour
{
    static WebViewBehavior s_Current;

    IWebViewCallback m_Callback;
    bool m_Visible;
    int m_Left, m_Top, m_Right, m_Bottom;
    string m_Url;
    string m_LastJS;

    public string url { get { return m_Url; } }
    public bool visibility { get { return m_Visible; } }
    public string lastJS { get { return m_LastJS; } }

    public void Init()
    {
        s_Current = this;
        m_Visible = false;
    }

    public void setCallback(IWebViewCallback callback)
    {
        s_Current = this;
        m_Callback = callback;
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        m_Left = left;
        m_Top = top;
        m_Right = right;
        m_Bottom = bottom;
    }

    public void SetVisibility(bool state) { m_Visible = state; }

    // No browser: the load starts and fails at once.
    public void LoadURL(string url)
    {
        s_Current = this;
        m_Url = url;
        onLoadStart(url);
        onLoadFail(url);
    }

    public void OnDestroy()
    {
        if (s_Current == this) s_Current = null;
        m_Callback = null;
    }

    public static void onLoadStart(string url)
    {
        if (s_Current != null && s_Current.m_Callback != null) s_Current.m_Callback.onLoadStart(url);
    }

    public static void onLoadFinish(string url)
    {
        if (s_Current != null && s_Current.m_Callback != null) s_Current.m_Callback.onLoadFinish(url);
    }

    public static void onLoadFail(string url)
    {
        if (s_Current != null && s_Current.m_Callback != null) s_Current.m_Callback.onLoadFail(url);
    }

    // Runs script in the page; there is no page, so it is only remembered.
    public static void EvaluateJS(string js)
    {
        if (s_Current != null) s_Current.m_LastJS = js;
    }
}
