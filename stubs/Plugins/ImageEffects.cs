// Stand-in of the camera image effects the game adds (RadialBlur, SelectiveGlow, FastBloom): components that
// keep their switches; nothing is drawn.
using UnityEngine;

public class RadialBlur : MonoBehaviour
{
    public bool isBlurring { get; private set; }

    public void SetBlurState(bool state) { isBlurring = state; }
}

public class SelectiveGlow : MonoBehaviour
{
}

public class FastBloom : MonoBehaviour
{
}
