// Stand-in of the iTween animation plug-in: ScaleTo adds an iTween to the object that, after "delay" seconds,
// scales it to the given x/y/z (or "scale") over "time" seconds with iTween's default ease (easeOutExpo) on each
// frame, then removes itself. Hash builds the argument table from name/value pairs.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 m_From;
    Vector3 m_To;
    float m_Time = 1f;
    float m_Delay;
    float m_Elapsed;
    bool m_Running;
    Hashtable m_Args;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null) return;
        iTween tween = target.AddComponent<iTween>();
        tween.m_Args = args;
        tween.m_Time = args.Contains("time") ? ToFloat(args["time"]) : 1f;
        tween.m_Delay = args.Contains("delay") ? ToFloat(args["delay"]) : 0f;
    }

    static float ToFloat(object o) { return System.Convert.ToSingle(o); }

    // The target scale, read when the tween starts (after its delay) from the object's scale at that moment.
    Vector3 TargetScale(Vector3 current)
    {
        Vector3 to = current;
        if (m_Args.Contains("scale"))
        {
            object s = m_Args["scale"];
            if (s is Vector3) to = (Vector3)s;
            else if (s is Transform) to = ((Transform)s).localScale;
        }
        if (m_Args.Contains("x")) to.x = ToFloat(m_Args["x"]);
        if (m_Args.Contains("y")) to.y = ToFloat(m_Args["y"]);
        if (m_Args.Contains("z")) to.z = ToFloat(m_Args["z"]);
        return to;
    }

    static float EaseOutExpo(float start, float end, float value)
    {
        end -= start;
        return end * (-Mathf.Pow(2f, -10f * value) + 1f) + start;
    }

    void Update()
    {
        float dt = Time.deltaTime;
        if (!m_Running)
        {
            m_Delay -= dt;
            if (m_Delay > 0f) return;
            m_Running = true;
            m_From = transform.localScale;
            m_To = TargetScale(m_From);
            dt = -m_Delay;
        }
        m_Elapsed += dt;
        float t = m_Time > 0f ? Mathf.Clamp01(m_Elapsed / m_Time) : 1f;
        if (t >= 1f)
        {
            transform.localScale = m_To;
            Destroy(this);
            return;
        }
        transform.localScale = new Vector3(
            EaseOutExpo(m_From.x, m_To.x, t),
            EaseOutExpo(m_From.y, m_To.y, t),
            EaseOutExpo(m_From.z, m_To.z, t));
    }
}
