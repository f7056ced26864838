// Stand-in for the Unity engine (not on this machine): Renderer, MeshRenderer, Material, Shader, Texture, Texture2D, Mesh, MeshFilter, TextMesh, Light, GL (plain state; nothing is drawn).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>Any name gives a shader object of that name (there are no shader assets here).</summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Nothing is rendered, so there are no pixels to read; keeps the size only.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// Apply does nothing in this stub, while Unity uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
    }

    /// <summary>Colours, textures, floats and matrices kept by property name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Matrix4x4> m_Matrices = new Dictionary<string, Matrix4x4>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            foreach (KeyValuePair<string, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, float> kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Matrix4x4> kv in source.m_Matrices) m_Matrices[kv.Key] = kv.Value;
        }

        internal Material() { name = "Default-Diffuse"; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }

        /// <summary>Unset colours read as the usual shader defaults: _TintColor (0.5,0.5,0.5,0.5), others white.</summary>
        public Color GetColor(string propertyName)
        {
            Color c;
            if (m_Colors.TryGetValue(propertyName, out c)) return c;
            if (propertyName == "_TintColor") return new Color(0.5f, 0.5f, 0.5f, 0.5f);
            return Color.white;
        }

        public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { Texture t; return m_Textures.TryGetValue(propertyName, out t) ? t : null; }

        public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
        public float GetFloat(string propertyName) { float f; return m_Floats.TryGetValue(propertyName, out f) ? f : 0f; }

        public void SetMatrix(string propertyName, Matrix4x4 matrix) { m_Matrices[propertyName] = matrix; }
        public Matrix4x4 GetMatrix(string propertyName) { Matrix4x4 m; return m_Matrices.TryGetValue(propertyName, out m) ? m : Matrix4x4.identity; }

        /// <summary>
        /// This answers from the values already set, plus _Color and _MainTex, whereas Unity asks
        /// the material's shader whether it declares the property.
        /// </summary>
        public bool HasProperty(string propertyName)
        {
            return m_Colors.ContainsKey(propertyName) || m_Textures.ContainsKey(propertyName) || m_Floats.ContainsKey(propertyName)
                || m_Matrices.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex";
        }

        /// <summary>Nothing is drawn; always succeeds.</summary>
        public bool SetPass(int pass) { return true; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null) return;
            foreach (KeyValuePair<string, Color> kv in mat.m_Colors) m_Colors[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in mat.m_Textures) m_Textures[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, float> kv in mat.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Matrix4x4> kv in mat.m_Matrices) m_Matrices[kv.Key] = kv.Value;
        }
    }

    public class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector3[] m_Normals = new Vector3[0];
        private Vector2[] m_Uv = new Vector2[0];
        private Vector2[] m_Uv2 = new Vector2[0];
        private Color[] m_Colors = new Color[0];
        private int[] m_Triangles = new int[0];
        private Bounds m_Bounds;

        private static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        /// <summary>Like Unity, the getters return copies; assign the array back to change the mesh.</summary>
        public Vector3[] vertices
        {
            get { return Copy(m_Vertices); }
            set { m_Vertices = Copy(value); RecalculateBounds(); }
        }

        public Vector3[] normals { get { return Copy(m_Normals); } set { m_Normals = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_Uv); } set { m_Uv = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_Uv2); } set { m_Uv2 = Copy(value); } }
        public Color[] colors { get { return Copy(m_Colors); } set { m_Colors = Copy(value); } }

        public int[] triangles
        {
            get { return Copy(m_Triangles); }
            // An out-of-range index throws ArgumentException here, while Unity logs an error and
            // keeps the old triangles. Unlike Unity, assigning triangles here does not recalculate
            // the bounds.
            set
            {
                int[] t = Copy(value);
                foreach (int i in t)
                    if (i < 0 || i >= m_Vertices.Length)
                        throw new ArgumentException("Mesh.triangles: index " + i + " out of bounds (" + m_Vertices.Length + " vertices).");
                m_Triangles = t;
            }
        }

        internal Vector3[] VerticesNoCopy { get { return m_Vertices; } }
        internal int[] TrianglesNoCopy { get { return m_Triangles; } }

        public int vertexCount { get { return m_Vertices.Length; } }
        /// <summary>
        /// This is always 1 in this stub, whatever the mesh holds, while Unity reports the mesh's
        /// real submesh count.
        /// </summary>
        public int subMeshCount { get { return 1; } }

        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { m_Bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 mn = m_Vertices[0], mx = m_Vertices[0];
            for (int i = 1; i < m_Vertices.Length; i++) { mn = Vector3.Min(mn, m_Vertices[i]); mx = Vector3.Max(mx, m_Vertices[i]); }
            Bounds b = new Bounds();
            b.SetMinMax(mn, mx);
            m_Bounds = b;
        }

        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_Vertices.Length];
            for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
            {
                int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
                Vector3 fn = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                n[a] += fn; n[b] += fn; n[c] += fn;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }

        /// <summary>
        /// This is a no-op here, while Unity marks the mesh buffers for frequent updates.
        /// </summary>
        public void MarkDynamic() { }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Normals = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Uv2 = new Vector2[0];
            m_Colors = new Color[0];
            m_Triangles = new int[0];
            m_Bounds = new Bounds();
        }

        internal Mesh CloneMesh()
        {
            Mesh m = new Mesh();
            m.name = name;
            m.m_Vertices = Copy(m_Vertices);
            m.m_Normals = Copy(m_Normals);
            m.m_Uv = Copy(m_Uv);
            m.m_Uv2 = Copy(m_Uv2);
            m.m_Colors = Copy(m_Colors);
            m.m_Triangles = Copy(m_Triangles);
            m.m_Bounds = m_Bounds;
            return m;
        }
    }

    /// <summary>
    /// mesh gives this filter its own copy of sharedMesh on first use (Unity's instancing); a copy of the
    /// object made by Instantiate makes its own copy again.
    /// </summary>
    public class MeshFilter : Component
    {
        private static readonly ConditionalWeakTable<MeshFilter, Mesh> s_Instances = new ConditionalWeakTable<MeshFilter, Mesh>();
        private Mesh m_SharedMesh;

        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; s_Instances.Remove(this); } }

        public Mesh mesh
        {
            get
            {
                Mesh inst;
                if (s_Instances.TryGetValue(this, out inst) && ReferenceEquals(inst, m_SharedMesh) && inst != null) return inst;
                inst = m_SharedMesh != null ? m_SharedMesh.CloneMesh() : new Mesh();
                m_SharedMesh = inst;
                s_Instances.AddOrUpdate(this, inst);
                return inst;
            }
            set
            {
                m_SharedMesh = value;
                s_Instances.Remove(this);
                if (value != null) s_Instances.AddOrUpdate(this, value);
            }
        }
    }

    public class Renderer : Component
    {
        private static readonly ConditionalWeakTable<Renderer, Material> s_Instances = new ConditionalWeakTable<Renderer, Material>();
        private bool m_Enabled = true;
        private Material[] m_SharedMaterials = new Material[0];

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool castShadows = true;
        public bool receiveShadows = true;

        public Material sharedMaterial
        {
            get { return m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null; }
            set
            {
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[1];
                m_SharedMaterials[0] = value;
                s_Instances.Remove(this);
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set { m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0]; s_Instances.Remove(this); }
        }

        /// <summary>This renderer's own copy of sharedMaterial, made on first use (a default material if none).</summary>
        public Material material
        {
            get
            {
                Material inst;
                Material shared = sharedMaterial;
                if (s_Instances.TryGetValue(this, out inst) && ReferenceEquals(inst, shared) && inst != null) return inst;
                inst = shared != null ? new Material(shared) : new Material();
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[1];
                m_SharedMaterials = (Material[])m_SharedMaterials.Clone();
                m_SharedMaterials[0] = inst;
                s_Instances.AddOrUpdate(this, inst);
                return inst;
            }
            set
            {
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[1];
                else m_SharedMaterials = (Material[])m_SharedMaterials.Clone();
                m_SharedMaterials[0] = value;
                s_Instances.Remove(this);
                if (value != null) s_Instances.AddOrUpdate(this, value);
            }
        }

        public Material[] materials
        {
            get
            {
                Material first = material; // instantiates slot 0
                Material[] r = new Material[m_SharedMaterials.Length];
                for (int i = 0; i < r.Length; i++) r[i] = i == 0 ? first : (m_SharedMaterials[i] != null ? new Material(m_SharedMaterials[i]) : null);
                for (int i = 1; i < r.Length; i++) m_SharedMaterials[i] = r[i];
                return r;
            }
            set { sharedMaterials = value; }
        }

        /// <summary>World AABB of the MeshFilter's mesh bounds, else a unit box on the transform.</summary>
        public Bounds bounds
        {
            get
            {
                MeshFilter mf = GetComponent<MeshFilter>();
                Mesh m = mf != null ? mf.sharedMesh : null;
                Matrix4x4 l2w = transform.localToWorldMatrix;
                if (m != null && m.vertexCount > 0) return PhysicsMath.TransformBounds(l2w, m.bounds.center, m.bounds.size);
                return PhysicsMath.TransformBounds(l2w, Vector3.zero, Vector3.one);
            }
        }

        /// <summary>
        /// Nothing is rendered, so this only reports whether the renderer is enabled and active in
        /// the hierarchy, whereas in Unity it means some camera currently sees the renderer.
        /// </summary>
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public class MeshRenderer : Renderer
    {
    }

    public enum TextAnchor
    {
        UpperLeft = 0, UpperCenter = 1, UpperRight = 2,
        MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
        LowerLeft = 6, LowerCenter = 7, LowerRight = 8
    }

    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 0;
        public float characterSize = 1f;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
        public float range = 10f;
        public float spotAngle = 30f;
        public LightType type = LightType.Point;
    }

    /// <summary>Immediate-mode drawing calls; all no-ops.</summary>
    public static class GL
    {
        public const int TRIANGLES = 4;
        public const int TRIANGLE_STRIP = 5;
        public const int QUADS = 7;
        public const int LINES = 1;

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        public static void LoadPixelMatrix() { }
        public static void MultMatrix(Matrix4x4 mat) { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void TexCoord2(float x, float y) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }
}
