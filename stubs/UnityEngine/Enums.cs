// Stand-in of the Unity engine: KeyCode, the keys scripts ask Input about.
namespace UnityEngine
{
    /// <summary>
    /// Lists only some of Unity's KeyCode members, with Unity's numeric values.
    /// </summary>
    public enum KeyCode
    {
        Space = 32,
        Escape = 27,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha6 = 54,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        D = 100,
        H = 104,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        P = 112,
        S = 115,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        PageUp = 280,
        PageDown = 281,
    }
}
