using UnityEngine;

/// <summary>
/// 屏幕变灰: image effect on the main camera while the player waits to revive. saturation is how
/// much colour is taken out (0 none, 1 full grey); the effect shows while the component is enabled.
/// </summary>
public class TortaDorGrayCamera : MonoBehaviour
{
    public float saturation = 1f;

    /// <summary>
    /// The colour the camera shows for c: c mixed toward its grey (luminance) by saturation.
    /// </summary>
    public Color GrayColor(Color c)
    {
        float gray = c.r * 0.299f + c.g * 0.587f + c.b * 0.114f;
        float s = Mathf.Clamp01(saturation);
        return new Color(Mathf.Lerp(c.r, gray, s), Mathf.Lerp(c.g, gray, s), Mathf.Lerp(c.b, gray, s), c.a);
    }
}
