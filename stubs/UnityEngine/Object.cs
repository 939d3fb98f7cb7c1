// Stand-in of the Unity engine: Object, the base of every engine object (names, destroy, instantiate, null once destroyed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextInstanceID = 1;

        int m_InstanceID;
        string m_Name;
        internal bool m_Destroyed;
        internal bool m_Gone;
        internal bool m_DontDestroyOnLoad;

        public Object()
        {
            m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextInstanceID);
        }

        public string name
        {
            get
            {
                Component c = this as Component;
                if (c is not null && !ReferenceEquals(c.m_GameObject, null)) return c.m_GameObject.name;
                return m_Name ?? string.Empty;
            }
            set
            {
                Component c = this as Component;
                if (c is not null && !ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.name = value;
                else m_Name = value;
            }
        }

        public override int GetHashCode() { return m_InstanceID; }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return this == o;
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn && yn) return true;
            if (xn || yn) return false;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        // ---------- destroy ----------

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            target.m_DontDestroyOnLoad = true;
            Component c = target as Component;
            // For a component or object below a root, this stub flags the whole root object. Unity
            // logs a warning that DontDestroyOnLoad only works for root GameObjects or components
            // on them.
            if (c != null && c.m_GameObject != null) c.m_GameObject.transform.root.gameObject.m_DontDestroyOnLoad = true;
            GameObject go = target as GameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---------- instantiate ----------

        public static Object Instantiate(Object original) { return EngineLoop.Clone(original, null, false, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return EngineLoop.Clone(original, null, false, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return EngineLoop.Clone(original, parent, true, position, rotation);
        }

        public static Object Instantiate(Object original, Transform parent) { return EngineLoop.Clone(original, parent, false, null, null); }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return EngineLoop.Clone(original, parent, instantiateInWorldSpace, null, null);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }

        // The copy Instantiate makes of an object that is not in a scene (an asset).
        internal virtual Object CloneAsset() { return CloneRaw(); }

        internal Object CloneRaw()
        {
            Object o = (Object)MemberwiseClone();
            o.m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextInstanceID);
            o.m_Destroyed = false;
            o.m_Gone = false;
            o.m_DontDestroyOnLoad = false;
            return o;
        }

        // ---------- find ----------

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineLoop.EnumerateSceneObjects(type, false)) return o;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> list = new List<Object>(EngineLoop.EnumerateSceneObjects(type, false));
            return list.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in EngineLoop.EnumerateSceneObjects(typeof(T), false)) list.Add((T)o);
            return list.ToArray();
        }
    }
}
