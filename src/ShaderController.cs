/*
 * Drives material effects and visibility for one character or weapon object. Start picks the
 * materials to edit, preferring a MeshRenderer over a SkinnedMeshRenderer and searching children
 * when this object has neither. The highlight, outline and flashing code then works on that cached
 * m_materials array, while the visibility code toggles the cached renderers and child particle
 * systems. HightLightOn starts a hit highlight that Update clears once m_highLightTime of
 * GameRoot.m_gameTime has passed. StartTransparent switches Update into a flashing mode that also
 * blocks highlights.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderController : TortaDorMonoBehaviour
{
    /// <summary>
    /// Values are compared with the int passed to HandleSkinnedMeshRenderer; None makes that method
    /// do nothing.
    /// </summary>
    public enum MeshDisappearType
    {
        None = 0,
        ModelWeapon = 1,
        Weapon = 2,
    }
    /// <summary>
    /// How long a highlight stays on, in units of GameRoot.m_gameTime, before Update clears it.
    /// </summary>
    float m_highLightTime = 0.05f;
    float m_transparentInterval = 0.1f;
    bool isHighLightOn;
    bool m_isOutlinedOn = false;

    SkinnedMeshRenderer[] m_skinnedMeshRenderers = null;
    SkinnedMeshRenderer m_skinnedMeshRenderer = null;
    MeshRenderer[] m_meshRenderers = null;
    MeshRenderer m_meshRenderer = null;
    Material[] m_materials = null;
    Shader[] m_shaders = null;
    Shader m_hightLightshader = null;
    Shader m_outlineShader = null;
    Shader m_transparentShader = null;
    /// <summary>
    /// When true, Update flashes _RageColor instead of timing highlights, and HightLightOn and
    /// OutlineOn refuse to start.
    /// </summary>
    bool m_isStartTransparent = false;
    /// <summary>
    /// Game time of the last flash step. StartTransparent resets it to zero, so the first step
    /// comes as soon as game time reaches 0.5.
    /// </summary>
    float m_startTransparentTime;

    Dictionary<Material, Shader> m_shaderMap = new Dictionary<Material, Shader>();

    Color m_color = Color.white;

    private float m_startTime;
    private float m_endTime;

    private ParticleSystem[] particleSys;

    void Start()
    {
        // Renderer.materials gives the renderer its own material instances, so later SetFloat,
        // SetColor and shader changes affect only this object.
        m_meshRenderer = GetComponent<MeshRenderer>();
        if (m_meshRenderer == null)
        {
            m_meshRenderers = GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < m_meshRenderers.Length; i++)
            {
                // Only children tagged Weapon supply materials, and when several match the last
                // one in the array wins. If none match, m_materials stays null and the skinned
                // search below runs.
                if (m_meshRenderers[i].gameObject.CompareTag("Weapon"))
                {
                    m_materials = m_meshRenderers[i].materials;
                }
            }
        }
        else
        {
            m_materials = m_meshRenderer.materials;
        }

        if (m_materials == null)
        {
            m_skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
            if (m_skinnedMeshRenderer == null)
            {
                m_skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < m_skinnedMeshRenderers.Length; i++)
                {
                    // Among skinned children, those tagged Weapon or on the Player or Enemy layer
                    // qualify, again with the last match winning.
                    if (m_skinnedMeshRenderers[i].gameObject.CompareTag("Weapon") ||
                        m_skinnedMeshRenderers[i].gameObject.layer == LayerMask.NameToLayer("Player") ||
                        m_skinnedMeshRenderers[i].gameObject.layer == LayerMask.NameToLayer("Enemy"))
                    {
                        m_materials = m_skinnedMeshRenderers[i].materials;
                    }
                }
            }
            else
            {

                m_materials = m_skinnedMeshRenderer.materials;
            }
        }

        isHighLightOn = false;
        // Looked up by name once here; OutlineOn assigns it to every cached material.
        m_outlineShader = Shader.Find("TortaDor/Outlined");
        particleSys = GetComponentsInChildren<ParticleSystem>();

        // Registered on each Start, so every instance reacts to every weapon change event.
        EventSys.Instance.AddHander(EEventType.WeaponChange, (EEventType eventId, System.Object p1, System.Object p2) => HandleWeaponChange());
    }

    void HandleWeaponChange()
    {
        // 角色身上的武器
        if (transform.parent == null)
        {
            // Only an unparented copy is destroyed; an instance still parented under a character
            // is kept.
            DestroyImmediate(transform.gameObject);
        }
    }

    public void StartTransparent(bool isActive)
    {
        // Leaves the highlight flag untouched; Update turns an active highlight off on its next
        // run once this is true.
        m_isStartTransparent = isActive;
        m_startTransparentTime = 0.0f;
    }

    public void Init()
    {
        // Unlike Start, Init looks only at this object and never at its children. It leaves
        // m_materials unchanged when neither renderer is present.
        m_meshRenderer = GetComponent<MeshRenderer>();
        if (m_meshRenderer != null)
        {
            m_materials = m_meshRenderer.materials;
            return;
        }

        m_skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        if (m_skinnedMeshRenderer != null)
        {
            m_materials = m_skinnedMeshRenderer.materials;
            return;
        }
    }

    public void HightLightOn()
    {
        // Highlights are refused in country-border battles, while flashing, and while one is
        // already on, so a repeated call does not extend the timer.
        if(RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }

        if (m_isStartTransparent)
        {
            return;
        }
        if (isHighLightOn)
        {
            return;
        }
        if (m_materials != null)
        {
            for (int i = 0; i < m_materials.Length; i++)
            {
                // -1 is the on value for _HighLight; HightLightDown writes 1 to switch it off.
                m_materials[i].SetFloat("_HighLight", -1.0f);
            }
            isHighLightOn = true;
            // Read by Update: with m_highLightTime 0.05, a highlight started at time 10.00 is
            // cleared on the first Update at 10.05 or later.
            m_startTime = GameRoot.m_gameTime;
        }
    }

    /// <summary>
    /// 角色发光
    /// </summary>
    void OutlineOn()
    {
        if (m_isStartTransparent)
        {
            return;
        }

        if (m_isOutlinedOn)
        {
            return;
        }
        if (m_materials != null)
        {
            for (int i = 0; i < m_materials.Length; i++)
            {
                // Replaces the shader on every cached material with the outline shader found in
                // Start.
                m_materials[i].shader = m_outlineShader;
            }
            m_isOutlinedOn = true;
        }
    }

    void Update()
    {
        if (!m_isStartTransparent)
        {
            if (isHighLightOn)
            {
                m_endTime = GameRoot.m_gameTime;

                if (m_endTime - m_startTime >= m_highLightTime)
                {
                    HightLightDown();
                    isHighLightOn = false;
                }
            }
        }
        else
        {
            if (isHighLightOn)
            {
                // Flashing mode cancels a running highlight at once instead of waiting for its
                // timer.
                isHighLightOn = false;
                HightLightDown();
            }

            if (m_materials != null)
            {
                if (GameRoot.m_gameTime - m_startTransparentTime >= 0.5f)
                {
                    for (int i = 0; i < m_materials.Length; i++)
                    {
                        Material material = m_materials[i];
                        Color color = material.GetColor("_RageColor");
                        // Each step lowers red by 0.5, and a value below 0.3 wraps back to 1.0.
                        // Starting at 1.0, red alternates 1.0, 0.5, 1.0 every 0.5 of game time.
                        // Starting at 0.8 it goes to 0.3, then to -0.2, which wraps to 1.0.
                        color.r = color.r - 0.5f;
                        if(color.r < 0.3f)
                        {
                            color.r = 1.0f;
                        }
                        material.SetColor("_RageColor", color);

                        m_startTransparentTime = GameRoot.m_gameTime;
                    }
                }
            }
        }
    }

    public void HightLightDown()
    {
        if (m_materials == null)
        {
            return;
        }
        for (int i = 0; i < m_materials.Length; i++)
        {
            m_materials[i].SetFloat("_HighLight", 1.0f);
        }

        // Clears the outline flag so OutlineOn can apply the outline shader again.
        m_isOutlinedOn = false;
    }

    public void HandleSkinnedMeshRenderer(bool isVisible, int type)
    {
        // Type 1 always toggles visibility, and type 2 toggles it only when this object is tagged
        // Weapon. Any other value, None included, does nothing.
        switch (type)
        {
            case (int)MeshDisappearType.ModelWeapon:
                HandleMeshDispear(isVisible);
                break;
            case (int)MeshDisappearType.Weapon:
                if (gameObject != null && gameObject.CompareTag("Weapon"))
                {
                    HandleMeshDispear(isVisible);
                }
                break;
        }
    }

    /// <summary>
    /// The argument becomes each renderer's enabled state directly, so true shows the mesh and
    /// false hides it.
    /// </summary>
    void HandleMeshDispear(bool isVisible)
    {
        // Toggles whichever renderer fields Start or Init filled. The arrays are set only when
        // Start searched the children.
        if (m_skinnedMeshRenderers != null)
        {
            for (int i = 0; i < m_skinnedMeshRenderers.Length; i++)
            {
                m_skinnedMeshRenderers[i].enabled = isVisible;
            }
        }

        if (m_meshRenderers != null)
        {
            for (int i = 0; i < m_meshRenderers.Length; i++)
            {
                m_meshRenderers[i].enabled = isVisible;
            }
        }

        if (m_skinnedMeshRenderer != null)
        {
            m_skinnedMeshRenderer.enabled = isVisible;
        }

        if (m_meshRenderer != null)
        {
            m_meshRenderer.enabled = isVisible;
        }

        if (particleSys != null)
        {
            for (int i = 0; i < particleSys.Length; i++)
            {
                // Particles are hidden by deactivating their GameObjects rather than by disabling
                // a renderer.
                NGUITools.SetActive(particleSys[i].gameObject, isVisible);
            }
        }
    }
}
