using UnityEngine;

/// <summary>
/// UV滚动: moves the main texture of the renderer on this object by m_speed (UV units a second);
/// SceneObjectManager disables it to freeze a model.
/// </summary>
public class UVController : MonoBehaviour
{
    public Vector2 m_speed = new Vector2(0.1f, 0f);
    public Vector2 m_tiling = new Vector2(1f, 1f);

    private Vector2 m_offset = Vector2.zero;
    private Renderer m_renderer;

    void Start()
    {
        m_renderer = GetComponent<Renderer>();
    }

    void Update()
    {
        if (m_renderer == null || m_renderer.material == null)
            return;

        m_offset += m_speed * Time.deltaTime;
        m_offset.x = Mathf.Repeat(m_offset.x, 1f);
        m_offset.y = Mathf.Repeat(m_offset.y, 1f);
        m_renderer.material.SetVector("_MainTex_ST", new Vector4(m_tiling.x, m_tiling.y, m_offset.x, m_offset.y));
    }
}
