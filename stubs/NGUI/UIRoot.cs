// Stand-in of the NGUI library: UIRoot, the top of the UI; it scales the UI so that `manualHeight` virtual
// pixels fill the screen's height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        PixelPerfect,
        FixedSize,
        FixedSizeOnMobiles,
    }

    public Scaling scalingStyle = Scaling.FixedSize;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    // The virtual height the UI is laid out for.
    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.FixedSize || scalingStyle == Scaling.FixedSizeOnMobiles) return manualHeight;
            int height = Screen.height;
            if (height < minimumHeight) return minimumHeight;
            if (height > maximumHeight) return maximumHeight;
            return height;
        }
    }

    // Virtual pixels per screen pixel for a screen of the given height.
    public float GetPixelSizeAdjustment(int height)
    {
        height = Mathf.Max(2, height);
        if (scalingStyle == Scaling.FixedSize || scalingStyle == Scaling.FixedSizeOnMobiles) return (float)manualHeight / height;
        if (height < minimumHeight) return (float)minimumHeight / height;
        if (height > maximumHeight) return (float)maximumHeight / height;
        return 1f;
    }
}
