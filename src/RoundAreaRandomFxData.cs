using UnityEngine;

/// <summary>
/// Settings of a RoundAreaRandomFx kept on a prefab: the effect, the radius around the object, the
/// spawn interval, how long spawning lasts, how many instances are made first, the start delay and
/// how long each effect lives.
/// </summary>
public class RoundAreaRandomFxData : MonoBehaviour
{
    public GameObject FxObject;
    public int radius;
    public float Interval = 1;
    public float time;
    public int init_num;
    public float delay;
    public float createFxDuration;
}
