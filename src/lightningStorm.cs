using UnityEngine;

/// <summary>
/// 雷暴: the guide level's thunderstorm on the camera. Init takes the "thunderStorm" object; its
/// children are the lightning flashes, of which one flashes for m_flashTime at random moments
/// m_minInterval to m_maxInterval seconds apart.
/// </summary>
public class lightningStorm : MonoBehaviour
{
    public float m_minInterval = 2f;
    public float m_maxInterval = 6f;
    public float m_flashTime = 0.2f;

    private Transform m_lightning;
    private float m_nextFlash = 0;
    private float m_flashLeft = 0;

    public void Init(Transform lightning)
    {
        m_lightning = lightning;
        m_flashLeft = 0;
        m_nextFlash = Random.Range(m_minInterval, m_maxInterval);
        ShowFlash(-1);
    }

    void Update()
    {
        if (m_lightning == null)
            return;

        if (m_flashLeft > 0)
        {
            m_flashLeft -= Time.deltaTime;
            if (m_flashLeft <= 0)
                ShowFlash(-1);
            return;
        }

        m_nextFlash -= Time.deltaTime;
        if (m_nextFlash <= 0 && m_lightning.childCount > 0)
        {
            ShowFlash(Random.Range(0, m_lightning.childCount));
            m_flashLeft = m_flashTime;
            m_nextFlash = Random.Range(m_minInterval, m_maxInterval);
        }
    }

    private void ShowFlash(int index)
    {
        for (int i = 0; i < m_lightning.childCount; i++)
        {
            m_lightning.GetChild(i).gameObject.SetActive(i == index);
        }
    }
}
