// Stand-in of the Unity engine: the engine's own part, the frame loop the host calls.
// Step() runs one frame: Start for new scripts, Update, Invoke timers, coroutines, LateUpdate,
// end-of-frame coroutines, then the destroy queue (OnDisable/OnDestroy). Time advances by Time.frameStep.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        const int PhaseOutside = 0;
        const int PhaseUpdate = 1;
        const int PhaseEndOfFrame = 2;

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Component> s_Ticked = new List<Component>();
        static readonly List<Camera> s_Cameras = new List<Camera>();
        static readonly List<Collider> s_Colliders = new List<Collider>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<DestroyEntry> s_DestroyQueue = new List<DestroyEntry>();
        static int s_Phase = PhaseOutside;
        static bool s_QuitRequested;

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float time;
            public float rate;
            public int frame;
            public bool done;
        }

        class DestroyEntry
        {
            public Object obj;
            public float time;
        }

        /// <summary>True once Application.Quit() was called; Run stops then.</summary>
        public static bool QuitRequested { get { return s_QuitRequested; } }

        /// <summary>Runs the given number of frames (stops early if Application.Quit() is called).</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !s_QuitRequested; i++) Step();
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance();
            Input.NextFrame();
            s_Phase = PhaseUpdate;
            try
            {
                if (s_LevelPending && s_LevelOp != null) SwitchLevel();
                s_Behaviours.RemoveAll(b => b.m_Gone);
                MonoBehaviour[] all = s_Behaviours.ToArray();

                foreach (MonoBehaviour mb in all)
                {
                    if (mb.m_Started || !mb.m_Awoken || !IsRunnable(mb)) continue;
                    mb.m_Started = true;
                    IEnumerator routine = CallLifecycle(mb, "Start") as IEnumerator;
                    if (routine != null) StartCoroutine(mb, routine, "Start");
                }

                foreach (MonoBehaviour mb in all)
                {
                    // FixedUpdate runs exactly once per frame here, whatever the frame time, while
                    // Unity calls it zero or more times per frame at a fixed time step.
                    if (mb.m_Started && IsRunnable(mb)) CallLifecycle(mb, "FixedUpdate");
                }
                Triggers.Step();

                foreach (MonoBehaviour mb in all)
                {
                    if (mb.m_Started && IsRunnable(mb)) CallLifecycle(mb, "Update");
                }

                s_Ticked.RemoveAll(c => c.m_Gone);
                foreach (Component c in s_Ticked.ToArray())
                {
                    if (!c.m_Destroyed && IsInScene(c.m_GameObject)) ((IEngineTick)c).EngineTick();
                }

                RunInvokes();
                RunCoroutines(false);

                foreach (MonoBehaviour mb in all)
                {
                    if (mb.m_Started && IsRunnable(mb)) CallLifecycle(mb, "LateUpdate");
                }

                s_Phase = PhaseEndOfFrame;
                RunCoroutines(true);
                FlushDestroyQueue();
                if (s_LevelPending && s_LevelOp == null) SwitchLevel();
            }
            finally
            {
                s_Phase = PhaseOutside;
            }
        }

        internal static void Quit()
        {
            if (s_QuitRequested) return;
            s_QuitRequested = true;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Gone && mb.m_Awoken) CallLifecycle(mb, "OnApplicationQuit");
            }
        }

        static bool IsRunnable(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && !ReferenceEquals(mb.m_GameObject, null) && mb.m_GameObject.activeInHierarchy && IsInScene(mb.m_GameObject);
        }

        static bool IsInScene(GameObject go)
        {
            return !go.m_Transform.root.m_GameObject.m_IsAsset;
        }

        // ---------- levels ----------

        static bool s_LevelPending;
        static string s_LevelName;
        static AsyncOperation s_LevelOp;

        internal static bool LevelPending { get { return s_LevelPending; } }

        // The level named is loaded now (LoadLevel between frames), at the end of this frame (LoadLevel in a frame)
        // or at the start of the next frame (LoadLevelAsync, op given). A later call replaces a pending one.
        internal static void LoadLevel(string name, AsyncOperation op)
        {
            if (s_LevelOp != null && s_LevelOp != op)
            {
                s_LevelOp.isDone = true;
            }
            s_LevelPending = true;
            s_LevelName = name;
            s_LevelOp = op;
            if (op == null && s_Phase == PhaseOutside) SwitchLevel();
        }

        // Every scene is the placeholder scene: <dataPath>/Scenes/placeholder.view, plus the level's own view if any.
        static void SwitchLevel()
        {
            AsyncOperation op = s_LevelOp;
            s_LevelPending = false;
            s_LevelOp = null;
            foreach (GameObject root in s_Roots.ToArray())
            {
                if (!root.m_DontDestroyOnLoad && !root.m_Destroyed) DestroyNow(root);
            }
            string file = System.IO.Path.Combine(Application.dataPath, "Scenes", "placeholder.view");
            GameObject scene = ViewFile.Read(file);
            GameObject copy = (GameObject)Clone(scene, null, false, null, null);
            copy.name = scene.name;
            // A level's own objects that the game's code looks up (a cut scene's markers): <dataPath>/Scenes/<name>.view.
            string own = System.IO.Path.Combine(Application.dataPath, "Scenes", s_LevelName + ".view");
            if (System.IO.File.Exists(own))
            {
                GameObject level = ViewFile.Read(own);
                ((GameObject)Clone(level, null, false, null, null)).name = level.name;
            }
            // Any name loads: without its own view file a level is just the placeholder scene,
            // whereas Unity reports an error for a level not added to the build.
            Application.loadedLevelName = s_LevelName;
            if (op != null)
            {
                op.progress = 1f;
                op.isDone = true;
            }
        }

        // ---------- scene roots ----------

        internal static void AddRoot(GameObject go)
        {
            if (!go.m_IsAsset) s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

        internal static int RootIndex(GameObject go) { return s_Roots.IndexOf(go); }

        // Makes a GameObject tree an asset (like a prefab): out of the scene, no Update, only copied by Instantiate.
        internal static void MakeAsset(GameObject go)
        {
            Transform root = go.m_Transform.root;
            root.m_GameObject.m_IsAsset = true;
            s_Roots.Remove(root.m_GameObject);
        }

        internal static IEnumerable<GameObject> EnumerateActiveGameObjects()
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                foreach (GameObject go in EnumerateTree(root, false)) yield return go;
            }
        }

        static IEnumerable<GameObject> EnumerateTree(GameObject go, bool includeInactive)
        {
            if (go.m_Destroyed || (!includeInactive && !go.m_ActiveSelf)) yield break;
            yield return go;
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                foreach (GameObject g in EnumerateTree(child.m_GameObject, includeInactive)) yield return g;
            }
        }

        internal static IEnumerable<Object> EnumerateSceneObjects(Type type, bool includeInactive)
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                foreach (GameObject go in EnumerateTree(root, includeInactive))
                {
                    if (type.IsInstanceOfType(go))
                    {
                        yield return go;
                        continue;
                    }
                    foreach (Component c in go.m_Components.ToArray())
                    {
                        if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
                    }
                }
            }
        }

        internal static GameObject FindGameObject(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in EnumerateActiveGameObjects())
                {
                    if (go.name == name) return go;
                }
                return null;
            }
            bool fromRoot = name[0] == '/';
            string[] parts = name.Trim('/').Split(new char[] { '/' }, 2);
            foreach (GameObject go in fromRoot ? (IEnumerable<GameObject>)s_Roots.ToArray() : EnumerateActiveGameObjects())
            {
                if (go.m_Destroyed || !go.activeInHierarchy || go.name != parts[0]) continue;
                if (parts.Length == 1) return go;
                Transform t = go.m_Transform.Find(parts[1]);
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            return null;
        }

        static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();

        internal static Type FindType(string className)
        {
            Type found;
            if (s_TypesByName.TryGetValue(className, out found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t))
                    {
                        found = t;
                        break;
                    }
                }
                if (found != null) break;
            }
            s_TypesByName[className] = found;
            return found;
        }

        // ---------- life cycle ----------

        internal static void OnComponentAdded(Component c)
        {
            Register(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb is null) return;
            s_Behaviours.Add(mb);
            GameObject go = c.m_GameObject;
            if (go.activeInHierarchy && IsInScene(go)) Activate(mb);
        }

        // The built-in components the engine itself looks through (ticked ones, cameras, colliders).
        static void Register(Component c)
        {
            if (c is IEngineTick) s_Ticked.Add(c);
            Camera cam = c as Camera;
            if (cam is not null) s_Cameras.Add(cam);
            Collider col = c as Collider;
            if (col is not null) s_Colliders.Add(col);
        }

        static bool IsLive(Component c)
        {
            return !c.m_Destroyed && c.m_GameObject.activeInHierarchy && IsInScene(c.m_GameObject);
        }

        internal static IEnumerable<Camera> LiveCameras()
        {
            s_Cameras.RemoveAll(c => c.m_Gone);
            foreach (Camera c in s_Cameras.ToArray())
            {
                if (IsLive(c)) yield return c;
            }
        }

        internal static IEnumerable<Collider> LiveColliders()
        {
            s_Colliders.RemoveAll(c => c.m_Gone);
            foreach (Collider c in s_Colliders.ToArray())
            {
                if (IsLive(c)) yield return c;
            }
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallLifecycle(mb, "Awake");
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            }
            if (mb.m_Enabled && !mb.m_EnableCalled)
            {
                mb.m_EnableCalled = true;
                CallLifecycle(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (mb.m_EnableCalled)
            {
                mb.m_EnableCalled = false;
                CallLifecycle(mb, "OnDisable");
            }
        }

        internal static void OnActiveChanged(GameObject go, bool nowActive)
        {
            if (!IsInScene(go)) return;
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            CollectBehaviours(go, true, list);
            foreach (MonoBehaviour mb in list)
            {
                if (mb.m_Gone) continue;
                if (nowActive)
                {
                    if (mb.m_GameObject.activeInHierarchy) Activate(mb);
                }
                else
                {
                    Deactivate(mb);
                    StopCoroutines(mb, null, null, null);
                }
            }
        }

        static void CollectBehaviours(GameObject go, bool isRoot, List<MonoBehaviour> list)
        {
            if (!isRoot && !go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb is not null && !mb.m_Destroyed) list.Add(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children) CollectBehaviours(child.m_GameObject, false, list);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || ReferenceEquals(mb.m_GameObject, null)) return;
            if (!mb.m_GameObject.activeInHierarchy || !IsInScene(mb.m_GameObject)) return;
            if (mb.m_Enabled) Activate(mb);
            else Deactivate(mb);
        }

        // ---------- messages ----------

        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        // Every method of that name on the script's class and its bases up to MonoBehaviour, public or not, most derived first.
        static MethodInfo[] FindMethods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_Methods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo[]>();
                s_Methods[type] = byName;
            }
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                }
            }
            found = list.ToArray();
            byName[name] = found;
            return found;
        }

        static MethodInfo PickMethod(MonoBehaviour mb, string name, bool withArgument)
        {
            MethodInfo[] methods = FindMethods(mb.GetType(), name);
            MethodInfo zero = null, one = null;
            foreach (MethodInfo m in methods)
            {
                int n = m.GetParameters().Length;
                if (n == 0 && zero == null) zero = m;
                if (n == 1 && one == null) one = m;
            }
            return withArgument ? (one ?? zero) : (zero ?? one);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object value)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args;
                if (ps.Length == 0) args = null;
                else
                {
                    object arg = value;
                    if (arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
                    args = new object[] { arg };
                }
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        static object CallLifecycle(MonoBehaviour mb, string name)
        {
            MethodInfo[] methods = FindMethods(mb.GetType(), name);
            foreach (MethodInfo m in methods)
            {
                if (m.GetParameters().Length == 0) return Invoke(mb, m, null);
            }
            return null;
        }

        internal static object CallMethod(MonoBehaviour mb, string name, object value, bool withArgument)
        {
            MethodInfo m = PickMethod(mb, name, withArgument && value != null);
            if (m == null) return null;
            return Invoke(mb, m, value);
        }

        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb is null || mb.m_Destroyed) continue;
                MethodInfo m = PickMethod(mb, name, value != null);
                if (m == null) continue;
                received = true;
                Invoke(mb, m, value);
            }
            return received;
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (mb.m_Destroyed || ReferenceEquals(mb.m_GameObject, null) || !mb.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = mb;
            co.m_Routine = routine;
            co.m_MethodName = methodName;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                if (co.m_Done) return;
                if (co.m_Stack.Count == 0)
                {
                    co.m_Done = true;
                    return;
                }
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    co.m_Stack.Push(nested);
                    continue;
                }
                co.m_Waiting = current;
                co.m_YieldFrame = Time.frameCount;
                co.m_YieldPhase = s_Phase;
                WaitForSeconds wait = current as WaitForSeconds;
                if (wait != null) co.m_ResumeTime = Time.time + wait.m_Seconds;
                return;
            }
        }

        static bool IsReady(Coroutine co, bool endOfFrame)
        {
            object w = co.m_Waiting;
            if (w is WaitForEndOfFrame)
            {
                if (!endOfFrame) return false;
                return co.m_YieldFrame < Time.frameCount || co.m_YieldPhase != PhaseEndOfFrame;
            }
            if (endOfFrame) return false;
            if (co.m_YieldFrame >= Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_ResumeTime;
            Coroutine other = w as Coroutine;
            if (other != null) return other.m_Done;
            AsyncOperation op = w as AsyncOperation;
            if (op != null) return op.isDone;
            // Anything else, null and WaitForFixedUpdate included, resumes at the first update
            // pass of a later frame; Unity resumes WaitForFixedUpdate right after the physics
            // step.
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour owner = co.m_Owner;
                if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    continue;
                }
                if (IsReady(co, endOfFrame)) Advance(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour mb, IEnumerator routine, Coroutine coroutine, string methodName)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (!ReferenceEquals(co.m_Owner, mb)) continue;
                if (routine != null && !ReferenceEquals(co.m_Routine, routine)) continue;
                if (coroutine != null && !ReferenceEquals(co, coroutine)) continue;
                if (methodName != null && co.m_MethodName != methodName) continue;
                co.m_Done = true;
            }
        }

        // ---------- invoke ----------

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.owner = mb;
            e.name = name;
            e.time = Time.time + time;
            e.rate = rate;
            e.frame = Time.frameCount;
            s_Invokes.Add(e);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.done) continue;
                if (e.owner.m_Destroyed)
                {
                    e.done = true;
                    continue;
                }
                if (e.frame >= Time.frameCount || Time.time < e.time) continue;
                if (e.rate > 0f) e.time += e.rate;
                else e.done = true;
                CallLifecycle(e.owner, e.name);
            }
            s_Invokes.RemoveAll(e => e.done);
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (ReferenceEquals(e.owner, mb) && (name == null || e.name == name)) e.done = true;
            }
        }

        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (!e.done && ReferenceEquals(e.owner, mb) && (name == null || e.name == name)) return true;
            }
            return false;
        }

        // ---------- destroy ----------

        internal static void QueueDestroy(Object obj, float t)
        {
            if (t <= 0f) MarkDestroyed(obj);
            DestroyEntry e = new DestroyEntry();
            e.obj = obj;
            e.time = Time.time + Math.Max(0f, t);
            s_DestroyQueue.Add(e);
        }

        static void MarkDestroyed(Object obj)
        {
            if (obj is Transform) return;
            obj.m_Destroyed = true;
            GameObject go = obj as GameObject;
            if (go is null) return;
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            foreach (Transform child in go.m_Transform.m_Children) MarkDestroyed(child.m_GameObject);
        }

        static void FlushDestroyQueue()
        {
            foreach (DestroyEntry e in s_DestroyQueue.ToArray())
            {
                if (Time.time < e.time) continue;
                s_DestroyQueue.Remove(e);
                DestroyNow(e.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Gone) return;
            Transform tr = obj as Transform;
            if (tr is not null)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            MarkDestroyed(obj);
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go is not null)
            {
                EndTree(go);
                Transform parent = go.m_Transform.m_Parent;
                if (ReferenceEquals(parent, null)) s_Roots.Remove(go);
                else parent.m_Children.Remove(go.m_Transform);
            }
            else if (c is not null)
            {
                EndComponent(c);
                if (!ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.m_Components.Remove(c);
            }
            else
            {
                obj.m_Gone = true;
            }
        }

        static void EndTree(GameObject go)
        {
            go.m_Gone = true;
            foreach (Component c in go.m_Components.ToArray()) EndComponent(c);
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) EndTree(child.m_GameObject);
        }

        static void EndComponent(Component c)
        {
            if (c.m_Gone) return;
            c.m_Gone = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb is null) return;
            StopCoroutines(mb, null, null, null);
            CancelInvoke(mb, null);
            if (!mb.m_EnableCalled && !mb.m_Awoken) return;
            // Like Unity, the script is still alive while its OnDisable/OnDestroy run.
            GameObject go = mb.m_GameObject;
            bool goDestroyed = go.m_Destroyed;
            mb.m_Destroyed = false;
            go.m_Destroyed = false;
            try
            {
                Deactivate(mb);
                if (mb.m_Awoken) CallLifecycle(mb, "OnDestroy");
            }
            finally
            {
                mb.m_Destroyed = true;
                go.m_Destroyed = goDestroyed;
            }
        }

        // ---------- instantiate ----------

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp is not null) srcGo = srcComp.m_GameObject;
            if (srcGo is null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            if (parent == null) parent = null;

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                // Only scripts get their references remapped to the copies; built-in components
                // are not remapped here, whereas Unity also points, for example, a copied
                // SkinnedMeshRenderer's bones at the copied skeleton.
                if (kv.Value is MonoBehaviour) RemapFields(kv.Value, map);
            }

            Transform src = srcGo.m_Transform;
            Transform t = clone.m_Transform;
            Vector3 wp = src.position;
            Quaternion wr = src.rotation;
            Vector3 ws = src.lossyScale;
            if (ReferenceEquals(parent, null))
            {
                s_Roots.Add(clone);
                if (position.HasValue)
                {
                    t.localPosition = position.Value;
                    t.localRotation = rotation.Value;
                }
                else
                {
                    t.localPosition = wp;
                    t.localRotation = wr;
                    t.localScale = ws;
                }
            }
            else
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
                if (position.HasValue)
                {
                    t.position = position.Value;
                    t.rotation = rotation.Value;
                }
                else if (worldPositionStays)
                {
                    t.position = wp;
                    t.rotation = wr;
                }
            }

            foreach (KeyValuePair<Object, Object> kv in map)
            {
                Component comp = kv.Value as Component;
                if (comp is not null && !(comp is Transform)) Register(comp);
                MonoBehaviour mb = kv.Value as MonoBehaviour;
                if (mb is not null) s_Behaviours.Add(mb);
            }
            if (clone.activeInHierarchy) OnActiveChanged(clone, true);
            return srcComp != null ? map[srcComp] : clone;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.layer = src.layer;
            go.tag = src.tag;
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            go.m_Transform.localPosition = src.m_Transform.localPosition;
            go.m_Transform.localRotation = src.m_Transform.localRotation;
            go.m_Transform.localScale = src.m_Transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = CloneComponent(c);
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                if (child.m_Destroyed) continue;
                GameObject cgo = CloneTree(child.m_GameObject, map);
                cgo.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cgo.m_Transform);
            }
            return go;
        }

        static Component CloneComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb is null)
            {
                Component raw = (Component)c.CloneRaw();
                raw.OnCloned();
                return raw;
            }
            // Unlike Unity's serialization, values are copied shallowly: arrays and List<T> get
            // new containers holding the same elements, and any other object, a plain serializable
            // class included, is shared between original and copy, whereas Unity gives the copy
            // its own instances of serializable classes.
            MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(c.GetType(), true);
            copy.m_Enabled = mb.m_Enabled;
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                object v = f.GetValue(c);
                Array arr = v as Array;
                if (arr != null) v = arr.Clone();
                else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {
                    v = Activator.CreateInstance(v.GetType(), v);
                }
                f.SetValue(copy, v);
            }
            return copy;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_SerializedFields = new Dictionary<Type, FieldInfo[]>();

        // The fields Instantiate copies: public or [SerializeField] fields, and auto-property backing fields.
        static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] found;
            if (s_SerializedFields.TryGetValue(type, out found)) return found;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Backing fields of auto-properties are copied here even without [field:
                    // SerializeField], which Unity's serialization would need.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.Name.EndsWith("k__BackingField", StringComparison.Ordinal))
                    {
                        list.Add(f);
                    }
                }
            }
            found = list.ToArray();
            s_SerializedFields[type] = found;
            return found;
        }

        static void RemapFields(Object copy, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(copy.GetType()))
            {
                object v = f.GetValue(copy);
                Object o = v as Object;
                Object mapped;
                if (!ReferenceEquals(o, null))
                {
                    if (map.TryGetValue(o, out mapped)) f.SetValue(copy, mapped);
                    continue;
                }
                // Only direct fields and the elements of list fields are remapped; references held
                // inside nested serializable objects keep pointing at the original tree, unlike
                // Unity.
                IList list = v as IList;
                if (list == null || list.IsReadOnly && !(list is Array)) continue;
                for (int i = 0; i < list.Count; i++)
                {
                    Object e = list[i] as Object;
                    if (!ReferenceEquals(e, null) && map.TryGetValue(e, out mapped)) list[i] = mapped;
                }
            }
        }
    }
}
