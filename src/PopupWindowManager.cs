using System.Collections.Generic;

/// <summary>
/// Shows popup windows (level up, unlocks, rewards) one at a time, in the order pushed. A pushed
/// PopupItem opens its window with state p2 and WindowRoot.s_argc1 set from p1 when no popup is
/// showing and the queue is unlocked; showing one locks the queue, and the popup's closing (or
/// Unlock) lets the next one open.
/// </summary>
public class PopupWindowManager
{
    private static PopupWindowManager ms_instance;

    private Queue<PopupItem> m_popupQueue = new Queue<PopupItem>();
    private PopupItem m_curItem;
    private bool m_locked = false;

    public static PopupWindowManager getinstance()
    {
        if (ms_instance == null)
        {
            ms_instance = new PopupWindowManager();
        }
        return ms_instance;
    }

    public void PushWindow(PopupItem item)
    {
        if (item == null)
        {
            return;
        }
        m_popupQueue.Enqueue(item);
        ShowNext();
    }

    /// <summary>
    /// Lets the next popup open (the one showing is no longer waited for).
    /// </summary>
    public void Unlock()
    {
        m_locked = false;
        m_curItem = null;
    }

    /// <summary>
    /// Popups waiting plus the one showing.
    /// </summary>
    public int GetPopWindowNum()
    {
        return m_popupQueue.Count + (m_curItem != null ? 1 : 0);
    }

    /// <summary>
    /// Told by the window manager of every closing: the showing popup's closing opens the next.
    /// </summary>
    public void OnWindowClose(TortaDorWindowEnum windowEnum)
    {
        if (m_curItem != null && m_curItem.m_WindowEnum == windowEnum)
        {
            Unlock();
            ShowNext();
        }
    }

    private void ShowNext()
    {
        if (m_locked || m_popupQueue.Count == 0)
        {
            return;
        }
        m_curItem = m_popupQueue.Dequeue();
        m_locked = true;
        WindowRoot.s_argc1 = ToInt(m_curItem.p1);
        TortaDorWindowMgr.Instance.SetWindowStatus(m_curItem.m_WindowEnum, true, ToInt(m_curItem.p2), "");
        if (!TortaDorWindowMgr.Instance.CheckWindowOpen(m_curItem.m_WindowEnum))
        {
            // The window could not open: do not wait for it.
            Unlock();
            ShowNext();
        }
    }

    private static int ToInt(object value)
    {
        if (value == null)
        {
            return 0;
        }
        return System.Convert.ToInt32(value);
    }
}
