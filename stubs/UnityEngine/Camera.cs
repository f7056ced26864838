// Stand-in for the Unity engine (not on this machine): Camera (projection math only; nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Looks along its transform's +Z with +Y up, full-screen viewport of Screen.width x Screen.height.
    /// Screen points are pixels from the bottom-left; z is the distance along the view axis.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic = false;
        public float orthographicSize = 5f;
        public float depth = 0f;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

        private float m_Aspect = -1f;

        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                int h = pixelHeight;
                return h > 0 ? (float)pixelWidth / h : 1f;
            }
            set { m_Aspect = value; }
        }

        public void ResetAspect() { m_Aspect = -1f; }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public Rect pixelRect { get { return new Rect(0f, 0f, pixelWidth, pixelHeight); } }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                Object[] all = Object.FindObjectsOfType(typeof(Camera));
                if (all == null) return null;
                foreach (Object o in all)
                {
                    Camera c = o as Camera;
                    if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                Object[] all = Object.FindObjectsOfType(typeof(Camera));
                if (all != null)
                {
                    foreach (Object o in all)
                    {
                        Camera c = o as Camera;
                        if (c != null && c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
                    }
                }
                return list.ToArray();
            }
        }

        public static int allCamerasCount { get { return allCameras.Length; } }

        // ---- projection ----

        private float TanHalfFov { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }

        /// <summary>World point to camera-local (x right, y up, z forward), no scale.</summary>
        private Vector3 ToView(Vector3 world)
        {
            Transform t = transform;
            return Quaternion.Inverse(t.rotation) * (world - t.position);
        }

        private Vector3 FromView(Vector3 view)
        {
            Transform t = transform;
            return t.position + t.rotation * view;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = ToView(position);
            float halfH, halfW;
            if (orthographic)
            {
                halfH = orthographicSize;
                halfW = halfH * aspect;
                return new Vector3(0.5f + 0.5f * v.x / halfW, 0.5f + 0.5f * v.y / halfH, v.z);
            }
            float z = v.z;
            if (Math.Abs(z) < 1e-12f) z = 1e-12f;
            halfH = z * TanHalfFov;
            halfW = halfH * aspect;
            return new Vector3(0.5f + 0.5f * v.x / halfW, 0.5f + 0.5f * v.y / halfH, v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 vp = WorldToViewportPoint(position);
            return ViewportToScreenPoint(vp);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float z = position.z;
            float halfH = orthographic ? orthographicSize : z * TanHalfFov;
            float halfW = halfH * aspect;
            Vector3 view = new Vector3((position.x * 2f - 1f) * halfW, (position.y * 2f - 1f) * halfH, z);
            return FromView(view);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Math.Max(1, pixelWidth), position.y / Math.Max(1, pixelHeight), position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        /// <summary>Ray from the near plane through the viewport point (perspective: from the camera position's direction).</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(o, transform.rotation * Vector3.forward);
            }
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

        /// <summary>
        /// Built from the transform on each read. Unlike Unity, this stub has no setter, so a
        /// custom view matrix cannot be assigned.
        /// </summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                // Unity's view matrix looks down -Z (OpenGL convention).
                Transform t = transform;
                Matrix4x4 w2l = Matrix4x4.TRS(t.position, t.rotation, Vector3.one).inverse;
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * w2l;
            }
        }

        /// <summary>
        /// Computed from the fields on each read. Unlike Unity, this stub has no setter, so a
        /// custom projection cannot be assigned.
        /// </summary>
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (orthographic)
                    return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
        }

        /// <summary>
        /// In this stub Render draws nothing, unlike Unity, where it renders the camera's view at
        /// once.
        /// </summary>
        public void Render() { }
    }
}
