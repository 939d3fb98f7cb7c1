using UnityEngine;

/// <summary>
/// Puts the materials of the renderer on this object in render queue m_rendererQueue, so effects
/// shown over UI draw in the right order; RQ_Default (0) keeps the shader's own queue.
/// </summary>
public class RenderQueueController : MonoBehaviour
{
    public int m_rendererQueue = (int)XYRendererQueues.RQ_Default;

    private int m_appliedQueue = (int)XYRendererQueues.RQ_Default;

    void Start()
    {
        Apply();
    }

    void Update()
    {
        if (m_appliedQueue != m_rendererQueue)
            Apply();
    }

    private void Apply()
    {
        m_appliedQueue = m_rendererQueue;
        if (m_rendererQueue == (int)XYRendererQueues.RQ_Default)
            return;

        Renderer render = GetComponent<Renderer>();
        if (render == null)
            return;

        Material[] mats = render.materials;
        for (int i = 0; i < mats.Length; i++)
        {
            if (mats[i] != null)
                mats[i].renderQueue = m_rendererQueue;
        }
    }
}
