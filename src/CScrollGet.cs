using UnityEngine;

/// <summary>
/// One block of a scroll view's content: m_count items of template m_index, each filled by
/// m_getItemFunc(itemTransform, indexInBlock) when it is shown.
/// </summary>
public class CScrollGet
{
    public int m_index;
    public int m_count = 1;
    public InitBatchCallBack m_getItemFunc;

    public CScrollGet()
    {
    }

    public CScrollGet(int index, int count = 1, InitBatchCallBack getItemFunc = null)
    {
        m_index = index;
        m_count = count;
        m_getItemFunc = getItemFunc;
    }
}
