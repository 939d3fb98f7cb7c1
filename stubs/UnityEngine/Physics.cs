// Stand-in of the Unity engine: colliders and the physics queries (Raycast, RaycastAll, OverlapSphere).
// There is no simulation: queries test the enabled colliders of the scene by their shapes (box, sphere, capsule).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        internal Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        internal Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        internal Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        internal Vector3 normal { get; set; }
        internal float distance { get; set; }
        public Collider collider { get; internal set; }
        /// <summary>
        /// This always gives the collider's transform; Unity gives the transform of the attached
        /// Rigidbody when there is one.
        /// </summary>
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
        };
        static int s_NextLayer = 8;

        int m_Mask;

        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        // The project's layer names are not known here: a name asked for the first time gets the next free user layer (8..31).
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (s_Layers)
            {
                int layer;
                // Unity returns -1 for a name that is not defined, instead of handing out a new
                // layer.
                if (s_Layers.TryGetValue(layerName, out layer)) return layer;
                if (s_NextLayer > 31) return -1;
                layer = s_NextLayer++;
                s_Layers[layerName] = layer;
                return layer;
            }
        }

        public static string LayerToName(int layer)
        {
            lock (s_Layers)
            {
                foreach (KeyValuePair<string, int> kv in s_Layers)
                {
                    if (kv.Value == layer) return kv.Key;
                }
            }
            return string.Empty;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Bounds bounds { get { return LocalBounds(); } }

        internal virtual Bounds LocalBounds() { return new Bounds(transform.position, Vector3.zero); }

        // Shape tests in world space; the base collider has no shape.
        internal virtual bool OverlapsSphere(Vector3 center, float radius) { return false; }
        internal virtual bool Raycast(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            return false;
        }

        // Box test in the frame of the transform: center and half extents in world units.
        internal static bool OverlapBox(Transform t, Vector3 localCenter, Vector3 halfExtents, Vector3 point, float radius)
        {
            Quaternion q = t.rotation;
            Vector3 c = t.TransformPoint(localCenter);
            Vector3 p = Quaternion.Inverse(q) * (point - c);
            Vector3 closest = new Vector3(Mathf.Clamp(p.x, -halfExtents.x, halfExtents.x), Mathf.Clamp(p.y, -halfExtents.y, halfExtents.y), Mathf.Clamp(p.z, -halfExtents.z, halfExtents.z));
            return (p - closest).sqrMagnitude <= radius * radius;
        }

        internal static bool RaycastBox(Transform t, Vector3 localCenter, Vector3 halfExtents, Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            Quaternion q = t.rotation;
            Quaternion inv = Quaternion.Inverse(q);
            Vector3 c = t.TransformPoint(localCenter);
            Vector3 ov = inv * (ray.origin - c);
            Vector3 dv = inv * ray.direction;
            float[] o = { ov.x, ov.y, ov.z };
            float[] d = { dv.x, dv.y, dv.z };
            float[] he = { halfExtents.x, halfExtents.y, halfExtents.z };
            // Because tmin starts at 0, a ray that starts inside the box hits at distance 0, with
            // the normal opposite the ray; Unity's raycasts do not detect a collider the ray
            // starts inside.
            float tmin = 0f, tmax = maxDistance;
            int axisHit = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1E-8f)
                {
                    if (o[i] < -he[i] || o[i] > he[i])
                    {
                        distance = 0f;
                        normal = Vector3.zero;
                        return false;
                    }
                    continue;
                }
                float t1 = (-he[i] - o[i]) / d[i];
                float t2 = (he[i] - o[i]) / d[i];
                float s = -1f;
                if (t1 > t2)
                {
                    float tmp = t1; t1 = t2; t2 = tmp;
                    s = 1f;
                }
                if (t1 > tmin)
                {
                    tmin = t1;
                    axisHit = i;
                    sign = s;
                }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax)
                {
                    distance = 0f;
                    normal = Vector3.zero;
                    return false;
                }
            }
            distance = tmin;
            Vector3 n = axisHit == 0 ? new Vector3(sign, 0f, 0f) : axisHit == 1 ? new Vector3(0f, sign, 0f) : axisHit == 2 ? new Vector3(0f, 0f, sign) : -dv;
            normal = (q * n).normalized;
            return true;
        }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

        internal static bool OverlapCapsule(Transform t, Vector3 localCenter, float worldRadius, float height, Vector3 point, float r)
        {
            Vector3 c = t.TransformPoint(localCenter);
            Vector3 up = t.up;
            float half = Math.Max(0f, height * Math.Abs(t.lossyScale.y) * 0.5f - worldRadius);
            float k = Mathf.Clamp(Vector3.Dot(point - c, up), -half, half);
            Vector3 closest = c + up * k;
            float sum = worldRadius + r;
            return (point - closest).sqrMagnitude <= sum * sum;
        }

        internal static float MaxAbs(Vector3 v) { return Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z))); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        Vector3 HalfExtents { get { return Vector3.Scale(size, transform.lossyScale) * 0.5f; } }

        internal override Bounds LocalBounds() { return Bounds.Around(transform.localToWorldMatrix, center, size * 0.5f); }

        internal override bool OverlapsSphere(Vector3 point, float radius)
        {
            Vector3 h = HalfExtents;
            return OverlapBox(transform, center, new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)), point, radius);
        }

        internal override bool Raycast(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            Vector3 h = HalfExtents;
            return RaycastBox(transform, center, new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)), ray, maxDistance, out distance, out normal);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        float WorldRadius { get { return radius * MaxAbs(transform.lossyScale); } }

        internal override Bounds LocalBounds() { float r = WorldRadius; return new Bounds(WorldCenter, new Vector3(r, r, r) * 2f); }

        internal override bool OverlapsSphere(Vector3 point, float r)
        {
            float sum = WorldRadius + r;
            return (point - WorldCenter).sqrMagnitude <= sum * sum;
        }

        internal override bool Raycast(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            return RaySphere(ray, WorldCenter, WorldRadius, maxDistance, out distance, out normal);
        }

        internal static bool RaySphere(Ray ray, Vector3 c, float r, float maxDistance, out float distance, out Vector3 normal)
        {
            Vector3 m = ray.origin - c;
            float b = Vector3.Dot(m, ray.direction);
            float cc = m.sqrMagnitude - r * r;
            distance = 0f;
            normal = Vector3.zero;
            if (cc > 0f && b > 0f) return false;
            float disc = b * b - cc;
            if (disc < 0f) return false;
            float t = -b - (float)Math.Sqrt(disc);
            // A ray that starts inside the sphere is clamped to a hit at distance 0 here; Unity
            // does not report such a hit.
            if (t < 0f) t = 0f;
            if (t > maxDistance) return false;
            distance = t;
            normal = (ray.GetPoint(t) - c).normalized;
            return true;
        }
    }

    // A capsule standing along the local y axis.
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z)); } }

        internal override Bounds LocalBounds() { return Bounds.Around(transform.localToWorldMatrix, center, new Vector3(radius, Math.Max(height * 0.5f, radius), radius)); }

        internal override bool OverlapsSphere(Vector3 point, float r)
        {
            return OverlapCapsule(transform, center, WorldRadius, height, point, r);
        }

        internal override bool Raycast(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            // The capsule is raycast as its bounding box, so rays that pass the rounded ends near
            // the corners still hit; Unity tests the real capsule shape.
            return RaycastBox(transform, center, Vector3.Scale(new Vector3(radius, Math.Max(height * 0.5f, radius), radius), Abs(transform.lossyScale)), ray, maxDistance, out distance, out normal);
        }
    }

    public enum CollisionFlags
    {
        None = 0,
        Below = 4,
    }

    // No physics: Move goes the whole way and the controller stands on the ground.
    public class CharacterController : Collider
    {
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            return CollisionFlags.Below;
        }

        float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z)); } }

        internal override Bounds LocalBounds() { return Bounds.Around(transform.localToWorldMatrix, center, new Vector3(radius, height * 0.5f, radius)); }

        internal override bool OverlapsSphere(Vector3 point, float r)
        {
            return OverlapCapsule(transform, center, WorldRadius, height, point, r);
        }

        internal override bool Raycast(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            float wr = WorldRadius;
            Vector3 s = transform.lossyScale;
            // Like CapsuleCollider, the controller is raycast as a box around its capsule, not as
            // the capsule Unity tests.
            Vector3 half = new Vector3(s.x != 0f ? wr / Math.Abs(s.x) : wr, height * 0.5f, s.z != 0f ? wr / Math.Abs(s.z) : wr);
            return RaycastBox(transform, center, Vector3.Scale(half, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))), ray, maxDistance, out distance, out normal);
        }
    }

    public static class Physics
    {
        // Every layer but "Ignore Raycast".
        const int DefaultRaycastLayers = -5;

        static IEnumerable<Collider> SceneColliders(int layerMask)
        {
            foreach (Collider c in EngineLoop.LiveColliders())
            {
                if (!c.enabled) continue;
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                yield return c;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (RaycastHit h in RaycastAll(new Ray(origin, direction), maxDistance, layerMask))
            {
                if (!found || h.distance < hitInfo.distance)
                {
                    hitInfo = h;
                    found = true;
                }
            }
            return found;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (ray.direction.sqrMagnitude < 1E-12f) return hits.ToArray();
            foreach (Collider c in SceneColliders(layerMask))
            {
                float d;
                Vector3 n;
                if (c.Raycast(ray, maxDistance, out d, out n))
                {
                    RaycastHit h = new RaycastHit();
                    h.point = ray.GetPoint(d);
                    h.normal = n;
                    h.distance = d;
                    h.collider = c;
                    hits.Add(h);
                }
            }
            return hits.ToArray();
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return RaycastAll(new Ray(origin, direction), maxDistance, DefaultRaycastLayers);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in SceneColliders(layerMask))
            {
                if (c.OverlapsSphere(position, radius)) list.Add(c);
            }
            return list.ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
    }
}
