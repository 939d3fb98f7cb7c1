// Stand-in of the Unity engine: the physics step's trigger messages. Once a frame, after FixedUpdate, every pair of
// live, enabled colliders of two objects, one of them a trigger and one of them moving (a CharacterController, or a
// Rigidbody on its object or a parent), whose world bounds overlap gets OnTriggerEnter(other) on the first frame,
// OnTriggerStay(other) on later ones and OnTriggerExit(other) when they part, sent to the scripts of both objects.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Triggers
    {
        static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        static bool Moves(Collider c)
        {
            if (c is CharacterController) return true;
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                if (t.gameObject.GetComponent<Rigidbody>() != null) return true;
            }
            return false;
        }

        internal static void Step()
        {
            List<Collider> all = new List<Collider>();
            foreach (Collider c in EngineLoop.LiveColliders())
            {
                if (c.enabled) all.Add(c);
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject || (!Moves(a) && !Moves(b))) continue;
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            }
            foreach ((Collider, Collider) p in now)
            {
                Send(p, s_Touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach ((Collider, Collider) p in s_Touching)
            {
                if (!now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)) Send(p, "OnTriggerExit");
            }
            s_Touching.Clear();
            s_Touching.UnionWith(now);
        }

        static void Send((Collider, Collider) p, string message)
        {
            EngineLoop.SendMessageTo(p.Item1.gameObject, message, p.Item2);
            EngineLoop.SendMessageTo(p.Item2.gameObject, message, p.Item1);
        }
    }
}
