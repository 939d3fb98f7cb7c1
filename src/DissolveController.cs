using UnityEngine;

/// <summary>
/// 溶解: drives the dissolve amount ("_DissolveAmount", 0 whole to 1 gone) of the renderers under
/// this object over m_duration seconds after m_delay; FishWindow removes it to keep a model whole.
/// </summary>
public class DissolveController : MonoBehaviour
{
    public float m_delay = 0f;
    public float m_duration = 1f;
    public string m_propertyName = "_DissolveAmount";

    private float m_time = 0;

    void OnEnable()
    {
        m_time = 0;
        SetAmount(0f);
    }

    void Update()
    {
        m_time += Time.deltaTime;
        float t = m_duration > 0 ? (m_time - m_delay) / m_duration : 1f;
        SetAmount(Mathf.Clamp01(t));
    }

    private void SetAmount(float amount)
    {
        Renderer[] renders = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            Material[] mats = renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (mats[j] != null)
                    mats[j].SetFloat(m_propertyName, amount);
            }
        }
    }
}
