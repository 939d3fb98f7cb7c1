using UnityEngine;

/// <summary>
/// 序列帧动画: the children of this object are the frames; one is shown at a time, the next every
/// m_timeInterval seconds, looping (the guide's finger).
/// </summary>
public class FrameAnimationSerial : MonoBehaviour
{
    public float m_timeInterval = 0.1f;

    private int m_curFrame = 0;
    private float m_time = 0;

    void OnEnable()
    {
        m_curFrame = 0;
        m_time = 0;
        ShowFrame(m_curFrame);
    }

    void Update()
    {
        int count = transform.childCount;
        if (count == 0 || m_timeInterval <= 0)
            return;

        m_time += Time.deltaTime;
        while (m_time >= m_timeInterval)
        {
            m_time -= m_timeInterval;
            m_curFrame = (m_curFrame + 1) % count;
            ShowFrame(m_curFrame);
        }
    }

    private void ShowFrame(int frame)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == frame);
        }
    }
}
