// Stand-in of the Unity engine: the built-in components (renderers, animation, audio, particles, navigation, effects).
// Nothing is drawn or played: members keep the state the scripts set; animation and sound time pass with Time.time,
// and a NavMeshAgent walks straight to its destination at its speed (no navigation mesh here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Components the engine moves on each frame (after Update).
    internal interface IEngineTick
    {
        void EngineTick();
    }

    public class Renderer : Component
    {
        Material[] m_SharedMaterials = new Material[0];
        bool m_Instanced;

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set
            {
                m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0];
                m_Instanced = false;
            }
        }

        // Like Unity, the first use of material(s) gives this renderer its own copies.
        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    for (int i = 0; i < m_SharedMaterials.Length; i++)
                    {
                        if (m_SharedMaterials[i] != null) m_SharedMaterials[i] = m_SharedMaterials[i].Copy();
                    }
                    m_Instanced = true;
                }
                return (Material[])m_SharedMaterials.Clone();
            }
            set
            {
                m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0];
                m_Instanced = true;
            }
        }

        public Material material
        {
            get
            {
                Material[] m = materials;
                return m.Length > 0 ? m[0] : null;
            }
            set { materials = new Material[] { value }; }
        }

        internal override void OnCloned()
        {
            m_SharedMaterials = (Material[])m_SharedMaterials.Clone();
            m_Instanced = false;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public Mesh sharedMesh { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_ShortNameHash;
        internal int m_FullPathHash;

        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
        public bool loop { get; internal set; }

        // Matches the state's short name or its "Layer.State" path.
        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == m_ShortNameHash || h == m_FullPathHash;
        }
    }

    // No clips are read: every state lasts Animator.defaultStateLength seconds and does not loop, but for
    // "idle", whose clips loop (AIController counts its loops by normalizedTime); normalizedTime grows with
    // Time.time times speed.
    public class Animator : Behaviour
    {
        public static float defaultStateLength = 1f;

        static readonly Dictionary<int, string> s_Names = new Dictionary<int, string>();

        int m_StateHash;
        string m_StateName = string.Empty;
        float m_StateStart;
        float m_StartOffset;
        float m_Speed = 1f;
        float m_SpeedChangeTime;
        float m_TimeBeforeSpeedChange;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        // The skeleton description (an asset here only handed from one Animator to another).
        public Object avatar { get; set; }
        public bool applyRootMotion { get; set; }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                m_TimeBeforeSpeedChange = StateSeconds();
                m_SpeedChangeTime = Time.time;
                m_Speed = value;
            }
        }

        // Seconds of the state played so far, at the speeds it had.
        float StateSeconds()
        {
            float from = Math.Max(m_StateStart, m_SpeedChangeTime);
            float before = m_SpeedChangeTime >= m_StateStart ? m_TimeBeforeSpeedChange : 0f;
            return before + (Time.time - from) * m_Speed;
        }

        // Unity hashes names with CRC-32.
        public static int StringToHash(string name)
        {
            if (name == null) name = string.Empty;
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            int h = (int)(crc ^ 0xFFFFFFFFu);
            lock (s_Names) s_Names[h] = name;
            return h;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        /// <summary>
        /// layer is ignored in this stub, so one state runs for the whole Animator, whereas Unity
        /// plays the state on the given layer.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            StartState(StringToHash(stateName), stateName, normalizedTime);
        }

        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            string name;
            lock (s_Names) s_Names.TryGetValue(stateNameHash, out name);
            StartState(stateNameHash, name ?? string.Empty, normalizedTime);
        }

        /// <summary>
        /// No blending happens: the state switches at once and transitionDuration is ignored, while
        /// Unity fades between the two states over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration)
        {
            StartState(StringToHash(stateName), stateName, float.NegativeInfinity);
        }

        void StartState(int hash, string name, float normalizedTime)
        {
            // Playing the current state again without a time keeps it running, like Unity.
            if (float.IsNegativeInfinity(normalizedTime) && hash == m_StateHash) return;
            m_StateHash = hash;
            m_StateName = name;
            m_StateStart = Time.time;
            m_SpeedChangeTime = Time.time;
            m_TimeBeforeSpeedChange = 0f;
            m_StartOffset = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }

        // Plays deltaTime seconds more of the state at its speed (a Play is taken at once here).
        public void Update(float deltaTime)
        {
            m_TimeBeforeSpeedChange = StateSeconds() + deltaTime * m_Speed;
            m_SpeedChangeTime = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_ShortNameHash = m_StateHash;
            // layerIndex is ignored and the full path always starts with Base Layer, whereas Unity
            // reports the state of the given layer under that layer's name.
            info.m_FullPathHash = StringToHash("Base Layer." + m_StateName);
            // length is the fixed defaultStateLength here, not the length of the state's clip as
            // in Unity.
            info.length = defaultStateLength;
            info.loop = m_StateName == "idle";
            info.normalizedTime = m_StartOffset + (defaultStateLength > 0f ? StateSeconds() / defaultStateLength : 1f);
            return info;
        }
    }

    public class AnimationClip : Object
    {
        /// <summary>
        /// A fixed one-second length, unlike Unity, where the length comes from the clip's imported
        /// data.
        /// </summary>
        internal float length = 1f;
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }

    public class AnimationState
    {
        internal string name;
        internal AnimationClip clip;

        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; } = WrapMode.Once;
    }

    // Legacy animation: a state plays for its clip's length (Animator.defaultStateLength when there is no clip)
    // at its speed, or until stopped when it loops; a queued state starts when the playing one ends.
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;
        float m_PlayStart;
        string m_Queued;

        public AnimationClip clip { get; set; }

        float LengthOf(AnimationState s)
        {
            if (s.wrapMode == WrapMode.Loop || s.speed == 0f) return float.PositiveInfinity;
            float len = s.clip != null ? s.clip.length : Animator.defaultStateLength;
            return len / Math.Abs(s.speed);
        }

        // Moves on to the queued state once the playing one has ended.
        void Advance()
        {
            if (m_Playing == null || m_Queued == null) return;
            float end = m_PlayStart + LengthOf(m_Playing);
            if (Time.time < end) return;
            m_Playing = this[m_Queued];
            m_PlayStart = end;
            m_Queued = null;
        }

        public bool isPlaying
        {
            get
            {
                Advance();
                return m_Playing != null && Time.time - m_PlayStart < LengthOf(m_Playing);
            }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s;
            return m_States.TryGetValue(name, out s) ? s.clip : null;
        }

        public AnimationState this[string name]
        {
            // An unknown name creates a new empty state here, while Unity's indexer gives null for
            // a state it does not have.
            get
            {
                AnimationState s;
                if (!m_States.TryGetValue(name, out s))
                {
                    s = new AnimationState();
                    s.name = name;
                    m_States[name] = s;
                }
                return s;
            }
        }

        public bool Play() { return Play(clip != null ? clip.name : string.Empty); }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s.clip == null && clip != null && clip.name == animation) s.clip = clip;
            m_Playing = s;
            m_PlayStart = Time.time;
            m_Queued = null;
            // Always true, even for a state with no clip, whereas Unity returns false when the
            // animation cannot be played.
            return true;
        }

        public AnimationState PlayQueued(string animation)
        {
            if (!isPlaying) Play(animation);
            else m_Queued = animation;
            return this[animation];
        }

        internal override void OnCloned()
        {
            Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> kv in m_States)
            {
                AnimationState s = new AnimationState();
                s.name = kv.Value.name;
                s.speed = kv.Value.speed;
                s.wrapMode = kv.Value.wrapMode;
                s.clip = kv.Value.clip;
                states[kv.Key] = s;
            }
            m_States = states;
            m_Playing = null;
            m_Queued = null;
        }
    }

    public class AudioClip : Object
    {
        float[] m_Data;

        int samples { get; set; }
        int channels { get; set; }
        int frequency { get; set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            c.samples = lengthSamples;
            c.channels = channels;
            c.frequency = frequency;
            c.m_Data = new float[Math.Max(0, lengthSamples * channels)];
            return c;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data == null || data == null) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) m_Data[start + i] = data[i];
            return true;
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data == null || data == null) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) data[i] = start + i < m_Data.Length ? m_Data[start + i] : 0f;
            return true;
        }
    }

    // Nothing is heard: a source "plays" its clip for the clip's length (or until stopped when looping); the log
    // shows each play and each stop of a playing source ("audio: play NAME", "audio: stop NAME").
    public class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_PlayStart;
        float m_PausedAt = -1f;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_PausedAt >= 0f || clip == null) return false;
                return loop || Time.time - m_PlayStart < clip.length;
            }
        }

        public void Play()
        {
            Debug.Log("audio: play " + (clip != null ? clip.name : "(no clip)") + (loop ? " (loop)" : ""));
            m_Playing = true;
            m_PausedAt = -1f;
            m_PlayStart = Time.time;
        }

        public void Stop()
        {
            if (isPlaying) Debug.Log("audio: stop " + clip.name);
            m_Playing = false;
            m_PausedAt = -1f;
        }

        public void Pause()
        {
            if (m_Playing && m_PausedAt < 0f) m_PausedAt = Time.time;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource s = go.AddComponent<AudioSource>();
            s.clip = clip;
            s.volume = volume;
            s.Play();
            Object.Destroy(go, clip.length);
        }
    }

    // Nothing is emitted: the system keeps its settings and its playing state; time runs while it plays.
    public class ParticleSystem : Component
    {
        bool m_Playing;
        bool m_Paused;
        float m_StartTime;
        float m_PausedTime;

        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public Color startColor { get; set; } = Color.white;
        public float gravityModifier { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;

        public float time
        {
            get
            {
                if (!m_Playing) return 0f;
                return m_Paused ? m_PausedTime : (Time.time - m_StartTime) * playbackSpeed;
            }
            set
            {
                m_StartTime = Time.time - (playbackSpeed != 0f ? value / playbackSpeed : 0f);
                m_PausedTime = value;
            }
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            if (m_Paused)
            {
                m_StartTime = Time.time - (playbackSpeed != 0f ? m_PausedTime / playbackSpeed : 0f);
                m_Paused = false;
            }
            else if (!m_Playing)
            {
                m_StartTime = Time.time;
            }
            m_Playing = true;
            if (withChildren) ForChildren(p => p.Play(false));
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            if (m_Playing && !m_Paused)
            {
                m_PausedTime = time;
                m_Paused = true;
            }
            if (withChildren) ForChildren(p => p.Pause(false));
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren) ForChildren(p => p.Stop(false));
        }

        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            float from = restart ? 0f : time;
            m_Playing = true;
            m_Paused = true;
            m_PausedTime = from + t;
            if (withChildren) ForChildren(p => p.Simulate(t, false, restart));
        }

        void ForChildren(Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true))
            {
                if (!ReferenceEquals(p, this)) action(p);
            }
        }
    }

    public class LODGroup : Component
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    /// <summary>
    /// No physics runs: useGravity and isKinematic are only stored and the body never moves on its
    /// own, unlike Unity's simulated rigidbody.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }

    public class Light : Behaviour
    {
        public int cullingMask { get; set; } = -1;
    }

    public class AudioListener : Behaviour
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class GUILayer : Behaviour
    {
    }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
    }

    public class AnimationCurve
    {
    }


    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
    }

    // No navigation mesh: the agent walks in a straight line to its destination, at speed, each frame.
    public class NavMeshAgent : Behaviour, IEngineTick
    {
        Vector3 m_Destination;
        bool m_HasPath;
        bool m_Stopped;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; }
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public Vector3 velocity { get; set; }
        /// <summary>
        /// Always false because a path is never computed, whereas in Unity this is true while a
        /// requested path is still being calculated.
        /// </summary>
        public bool pathPending { get { return false; } }
        public bool hasPath { get { return m_HasPath; } }

        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }

        public Vector3 steeringTarget { get { return m_HasPath ? m_Destination : transform.position; } }

        public float remainingDistance
        {
            get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        /// <summary>
        /// Always true and applied at once, whereas Unity returns false when the destination cannot
        /// be requested.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            m_Stopped = false;
            return true;
        }

        public void Stop()
        {
            m_Stopped = true;
            velocity = Vector3.zero;
        }

        public void ResetPath()
        {
            m_HasPath = false;
            velocity = Vector3.zero;
        }

        void IEngineTick.EngineTick()
        {
            // Full speed is reached at once: acceleration, autoBraking, radius, avoidance and
            // off-mesh-link settings are stored but not used in the step, unlike Unity's agent,
            // which accelerates, brakes and steers around other agents.
            if (!enabled || !m_HasPath || m_Stopped || !gameObject.activeInHierarchy) return;
            Transform t = transform;
            Vector3 pos = t.position;
            Vector3 to = m_Destination - pos;
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 0.0001f))
            {
                velocity = Vector3.zero;
                if (dist <= 0.0001f) m_HasPath = false;
                return;
            }
            float step = Math.Min(speed * Time.deltaTime, dist);
            Vector3 dir = to / dist;
            velocity = Time.deltaTime > 0f ? dir * (step / Time.deltaTime) : Vector3.zero;
            if (updatePosition) t.position = pos + dir * step;
            Vector3 flat = new Vector3(dir.x, 0f, dir.z);
            if (updateRotation && flat.sqrMagnitude > 1E-06f)
            {
                t.rotation = Quaternion.RotateTowards(t.rotation, Quaternion.LookRotation(flat), angularSpeed * Time.deltaTime);
            }
        }
    }

    // Image effect of the standard assets: nothing is drawn, the settings are kept.
    public class DepthOfField : MonoBehaviour
    {
        public Transform focus;
        public float aperture;
        public int downsampleFactor;
    }
}
