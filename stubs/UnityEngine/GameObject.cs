// Stand-in for the Unity engine (not on this machine): GameObject — a named node with one Transform and
// a list of components, activation (SetActive) and component lookup by type, interface or class name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [ThreadStatic] static GameObject s_Attaching; // read by Component's constructor

        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad; // meaningful on roots
        internal bool m_IsPrefab;          // meaningful on roots: outside the scene
        internal bool m_PendingDestroyBatch;
        string m_Name;

        /// <summary>
        /// tag is a plain field in this stub, so any string is accepted; Unity throws when a tag
        /// that is not defined in the project is set.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// layer accepts any int here; Unity only allows layers 0 to 31 and reports an error for
        /// other values.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            m_Name = name;
            Host.s_Objects.Add(this);
            m_Transform = (Transform)AttachComponent(typeof(Transform));
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal override string GetNameInternal() { return m_Name; }
        internal override void SetNameInternal(string value) { m_Name = value; }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Host.SyncTree(this);
        }

        internal GameObject RootObject
        {
            get
            {
                Transform t = m_Transform;
                while (t.m_Parent != null) t = t.m_Parent;
                return t.m_GameObject;
            }
        }

        /// <summary>Part of a prefab tree (outside the scene).</summary>
        internal bool IsPrefabPart { get { return RootObject.m_IsPrefab; } }

        /// <summary>Not destroyed, active in the hierarchy and in the scene (not a prefab).</summary>
        internal bool IsLiveInScene
        {
            get
            {
                if (m_Destroyed) return false;
                Transform t = m_Transform;
                while (true)
                {
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                    if (t.m_Parent == null) return !t.m_GameObject.m_IsPrefab;
                    t = t.m_Parent;
                }
            }
        }

        internal static void CollectTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            List<Transform> ch = go.m_Transform.m_Children;
            for (int i = 0; i < ch.Count; i++) CollectTree(ch[i].m_GameObject, list);
        }

        // ---------------------------------------------------------------- components

        /// <summary>Creates and attaches a component without any messages.</summary>
        internal Component AttachComponent(Type type)
        {
            GameObject saved = s_Attaching;
            s_Attaching = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { s_Attaching = saved; }
            c.m_GameObject = this;
            m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null) Host.s_Behaviours.Add(mb);
            return c;
        }

        internal static GameObject TakeAttaching() { return s_Attaching; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("AddComponent: " + componentType + " is not a component type");
            if (componentType == typeof(Transform)) return null;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && GetComponent(req) == null) AddComponent(req);
            // A second copy of the same type is always attached here, so a second Rigidbody is
            // added too, whereas Unity refuses to add it and returns null.
            Component c = AttachComponent(componentType);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null) Host.SyncComponent(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                Component c = m_Components[i];
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        /// <summary>By class name (simple or full).</summary>
        public Component GetComponent(string type)
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                Component c = m_Components[i];
                if (c.m_Destroyed) continue;
                for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                    if (t.Name == type || t.FullName == type) return c;
            }
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            return FindInChildren(this, type);
        }

        static Component FindInChildren(GameObject go, Type type)
        {
            if (!go.m_ActiveSelf) return null;
            Component c = go.GetComponent(type);
            if (c != null) return c;
            foreach (Transform t in go.m_Transform.m_Children)
            {
                c = FindInChildren(t.m_GameObject, type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            if (includeInactive || activeInHierarchy) CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> all = new List<Component>();
            if (includeInactive || activeInHierarchy) CollectInChildren(this, includeInactive, all);
            return all.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            foreach (Transform t in go.m_Transform.m_Children) CollectInChildren(t.m_GameObject, includeInactive, list);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        /// <summary>
        /// Calls the method of that name (private too; with the argument if it takes one) on every script of
        /// this object, enabled or not, like Unity's physics messages.
        /// </summary>
        internal void SendMessageInternal(string method, object arg)
        {
            if (m_Destroyed) return;
            Component[] comps = m_Components.ToArray();
            foreach (Component c in comps)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed || !mb.m_Awoken) continue;
                Host.CallMessage(mb, method, arg);
            }
        }

        /// <summary>The active scene object with that name, or at that path ("a/b").</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in Host.s_Objects)
            {
                if (!go.IsLiveInScene) continue;
                if (slash < 0)
                {
                    if (go.m_Name == first) return go;
                }
                else if (go.m_Transform.m_Parent == null && go.m_Name == first)
                {
                    Transform t = go.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }
    }
}
