// Stand-in of the Unity engine: Camera. Nothing is drawn; the projection maths between world, screen and viewport is real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.Forward;

        public static Camera main
        {
            get
            {
                foreach (Camera c in EngineLoop.LiveCameras())
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Camera c in EngineLoop.LiveCameras())
                {
                    if (c.enabled) list.Add(c);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Draws nothing here, unlike Unity, where Render draws the camera's view at once.
        /// </summary>
        public void Render() { }

        // Camera space looks down -z, like Unity.
        public Matrix4x4 cameraToWorldMatrix
        {
            get { return Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1f, 1f, -1f)); }
        }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
        }

        public float aspect
        {
            get
            {
                Rect p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
        }

        // Half the view's extent at distance 1 (perspective) or at any distance (orthographic), vertically.
        float HalfHeightAt(float distance)
        {
            return orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// <summary>
        /// Internal in this stub, while Unity's Camera offers WorldToViewportPoint and
        /// ViewportToWorldPoint as public methods.
        /// </summary>
        internal Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 p = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hh = HalfHeightAt(p.z);
            float hw = hh * aspect;
            if (hh == 0f) return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3(p.x / hw * 0.5f + 0.5f, p.y / hh * 0.5f + 0.5f, p.z);
        }

        internal Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float hh = HalfHeightAt(position.z);
            float hw = hh * aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z);
            return t.position + t.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect p = pixelRect;
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect p = pixelRect;
            Vector3 v = new Vector3(p.width > 0f ? (position.x - p.x) / p.width : 0f, p.height > 0f ? (position.y - p.y) / p.height : 0f, position.z);
            return ViewportToWorldPoint(v);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
    }

    public enum RenderingPath
    {
        Forward = 1,
    }
}
