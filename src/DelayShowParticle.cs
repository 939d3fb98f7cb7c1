using UnityEngine;

/// <summary>
/// Keeps the children of an effect hidden for delayShowTime seconds after it is enabled, then
/// shows them. The wait stops while the game is paused (HandleGamePause).
/// </summary>
public class DelayShowParticle : MonoBehaviour
{
    /// <summary>Seconds before the children show.</summary>
    public float delayShowTime;

    private float m_elapsed;
    private bool m_paused;
    private bool m_shown;

    /// <summary>Starts the wait again: the children are hidden until delayShowTime has passed.</summary>
    public void Init()
    {
        m_elapsed = 0f;
        m_shown = false;
        SetChildrenActive(delayShowTime <= 0f);
        m_shown = delayShowTime <= 0f;
    }

    void OnEnable()
    {
        Init();
    }

    void Update()
    {
        if (m_shown || m_paused)
        {
            return;
        }
        m_elapsed += Time.deltaTime;
        if (m_elapsed >= delayShowTime)
        {
            m_shown = true;
            SetChildrenActive(true);
        }
    }

    public void HandleGamePause(bool isPause)
    {
        m_paused = isPause;
    }

    private void SetChildrenActive(bool active)
    {
        Transform trans = transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(active);
        }
    }
}
