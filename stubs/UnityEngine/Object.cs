// Stand-in for the Unity engine (not on this machine): Object — names, Unity's "destroyed equals null"
// semantics, Destroy/DestroyImmediate/DontDestroyOnLoad, Instantiate (deep copy of a GameObject tree)
// and FindObjectOfType(s).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextInstanceId;
        int m_InstanceId = ++s_NextInstanceId;
        string m_Name = "";
        internal bool m_Destroyed;      // gone: compares equal to null
        internal bool m_PendingDestroy; // Destroy() called, removed at the end of the frame

        public string name
        {
            get { return GetNameInternal(); }
            set { SetNameInternal(value); }
        }

        internal virtual string GetNameInternal() { return m_Name; }
        internal virtual void SetNameInternal(string value) { m_Name = value; }

        public int GetInstanceID() { return m_InstanceId; }

        internal Object ShallowCopy()
        {
            Object o = (Object)MemberwiseClone();
            o.m_InstanceId = ++s_NextInstanceId;
            o.m_PendingDestroy = false;
            return o;
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return m_InstanceId; }
        public override bool Equals(object other)
        {
            Object o = other as Object;
            if ((object)o == null && other != null) return false; // not an Object at all
            return CompareBaseObjects(this, o);
        }

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null || lhs.m_Destroyed;
            bool rhsNull = (object)rhs == null || rhs.m_Destroyed;
            if ((object)lhs == null && (object)rhs == null) return true;
            if ((object)rhs == null) return lhsNull;
            if ((object)lhs == null) return rhsNull;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
        public static implicit operator bool(Object exists) { return (object)exists != null && !exists.m_Destroyed; }

        // ---------------------------------------------------------------- destruction

        /// <summary>Destroys the object at the end of the frame (after t seconds of game time if given).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (t > 0f) { Host.ScheduleDestroy(obj, Time.time + t); return; }
            if (obj.m_PendingDestroy) return;
            obj.m_PendingDestroy = true;
            Host.s_DestroyQueue.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            Host.DestroyNow(obj);
        }

        /// <summary>Keeps the object's whole hierarchy (from its root) alive across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component) go = ((Component)target).gameObject;
            if ((object)go == null) return;
            go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---------------------------------------------------------------- finding

        public static Object FindObjectOfType(Type type)
        {
            List<GameObject> all = Host.s_Objects;
            bool wantGo = type == typeof(GameObject) || type == typeof(Object);
            for (int i = 0; i < all.Count; i++)
            {
                GameObject go = all[i];
                if (!go.IsLiveInScene) continue;
                if (wantGo && type.IsInstanceOfType(go)) return go;
                List<Component> comps = go.m_Components;
                for (int j = 0; j < comps.Count; j++)
                {
                    Component c = comps[j];
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
                }
            }
            return null;
        }

        /// <summary>All components (or GameObjects) of the type on active scene objects; the array's runtime type is type[].</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            List<GameObject> all = Host.s_Objects;
            bool wantGo = type == typeof(GameObject) || type == typeof(Object);
            for (int i = 0; i < all.Count; i++)
            {
                GameObject go = all[i];
                if (!go.IsLiveInScene) continue;
                if (wantGo && type.IsInstanceOfType(go)) found.Add(go);
                List<Component> comps = go.m_Components;
                for (int j = 0; j < comps.Count; j++)
                {
                    Component c = comps[j];
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
                }
            }
            Type elem = typeof(Object).IsAssignableFrom(type) ? type : typeof(Object);
            Array arr = Array.CreateInstance(elem, found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return (Object[])arr;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

        // ---------------------------------------------------------------- instantiation

        /// <summary>
        /// Copies a GameObject (or the GameObject of a Component) with its children and components; references
        /// inside the copy that point into the original tree point at the copy. Returns the copy of the given object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, true, position, rotation);
        }
    }

    /// <summary>Deep copy of GameObject trees for Object.Instantiate.</summary>
    internal static class Cloner
    {
        static readonly object Keep = new object(); // "leave the copy's own (constructor) value"
        static readonly Dictionary<Type, FieldInfo[]> s_ComponentFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_PlainFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, int> s_Kind = new Dictionary<Type, int>();
        static readonly FieldInfo s_BehaviourEnabled = typeof(Behaviour).GetField("m_Enabled", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject;
            if ((object)srcRoot == null && original is Component) srcRoot = ((Component)original).gameObject;
            // Because ShallowCopy uses MemberwiseClone, fields holding arrays or other objects are
            // shared by the copied asset and its original here, whereas a Material or Mesh copied
            // by Unity owns its own data.
            if ((object)srcRoot == null)
            {
                // A plain asset (Material, Mesh...): a shallow copy with a fresh identity.
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> src = new List<GameObject>();
            GameObject.CollectTree(srcRoot, src);
            List<GameObject> dst = new List<GameObject>(src.Count);

            for (int i = 0; i < src.Count; i++)
            {
                GameObject s = src[i];
                GameObject d = new GameObject(i == 0 ? s.name + "(Clone)" : s.name);
                d.m_ActiveSelf = s.m_ActiveSelf;
                d.tag = s.tag;
                d.layer = s.layer;
                map[s] = d;
                map[s.transform] = d.transform;
                dst.Add(d);
            }
            for (int i = 0; i < src.Count; i++)
            {
                Transform st = src[i].transform, dt = dst[i].transform;
                if (i == 0)
                {
                    dt.m_LocalPosition = setPose ? position : st.position;
                    dt.m_LocalRotation = setPose ? rotation : st.rotation;
                    dt.m_LocalScale = st.m_LocalScale;
                }
                else
                {
                    Transform parent = (Transform)map[st.m_Parent];
                    dt.m_Parent = parent;
                    parent.m_Children.Add(dt);
                    dt.m_LocalPosition = st.m_LocalPosition;
                    dt.m_LocalRotation = st.m_LocalRotation;
                    dt.m_LocalScale = st.m_LocalScale;
                }
            }
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            for (int i = 0; i < src.Count; i++)
            {
                List<Component> comps = src[i].m_Components;
                for (int j = 0; j < comps.Count; j++)
                {
                    Component sc = comps[j];
                    if (sc.m_Destroyed || sc is Transform) continue;
                    Component dc = dst[i].AttachComponent(sc.GetType());
                    map[sc] = dc;
                    pairs.Add(new KeyValuePair<Component, Component>(sc, dc));
                }
            }
            Dictionary<object, object> visited = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                if (p.Key is Behaviour) s_BehaviourEnabled.SetValue(p.Value, s_BehaviourEnabled.GetValue(p.Key));
                // Every instance field below the core classes is copied here, private and
                // [NonSerialized] ones included; Unity's Instantiate copies only serialized fields
                // (public or [SerializeField]), so in Unity the copy's other fields keep their
                // initializer values.
                foreach (FieldInfo f in ComponentFields(p.Key.GetType()))
                {
                    object v = Convert(f.GetValue(p.Key), map, visited);
                    if (!ReferenceEquals(v, Keep)) f.SetValue(p.Value, v);
                }
            }
            Host.SyncObjects(dst);
            object result;
            return map.TryGetValue(original, out result) ? (Object)result : dst[0];
        }

        static FieldInfo[] ComponentFields(Type t)
        {
            FieldInfo[] fields;
            if (s_ComponentFields.TryGetValue(t, out fields)) return fields;
            fields = AllFields(t, typeof(Component)).ToArray();
            s_ComponentFields[t] = fields;
            return fields;
        }

        /// <summary>Instance fields of t and its bases, stopping at the engine core classes.</summary>
        static List<FieldInfo> AllFields(Type t, Type stopAt)
        {
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type c = t; c != null && c != stopAt && c != typeof(Behaviour) && c != typeof(MonoBehaviour)
                 && c != typeof(Component) && c != typeof(Object) && c != typeof(object); c = c.BaseType)
            {
                foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    list.Add(f);
            }
            return list;
        }

        // 0 value/string, 1 Object, 2 array, 3 List<T>, 4 [Serializable] plain class, 5 keep (delegates, other containers)
        static int KindOf(Type t)
        {
            int k;
            if (s_Kind.TryGetValue(t, out k)) return k;
            if (t.IsValueType || t == typeof(string)) k = 0;
            else if (typeof(Object).IsAssignableFrom(t)) k = 1;
            else if (t.IsArray) k = 2;
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) k = 3;
            else if (typeof(Delegate).IsAssignableFrom(t)) k = 5;
            else if (t.IsDefined(typeof(SerializableAttribute), false) && t.IsClass && t.Assembly != typeof(object).Assembly && !t.FullName.StartsWith("System.")) k = 4;
            else k = 5;
            s_Kind[t] = k;
            return k;
        }

        static object Convert(object v, Dictionary<object, object> map, Dictionary<object, object> visited)
        {
            if (v == null) return null;
            Type t = v.GetType();
            switch (KindOf(t))
            {
                case 0: return v;
                case 1:
                {
                    object m;
                    return map.TryGetValue(v, out m) ? m : v;
                }
                case 2:
                {
                    object done;
                    if (visited.TryGetValue(v, out done)) return done;
                    Array a = (Array)v;
                    if (a.Rank != 1) return a.Clone();
                    Array b = Array.CreateInstance(t.GetElementType(), a.Length);
                    visited[v] = b;
                    for (int i = 0; i < a.Length; i++)
                    {
                        object e = Convert(a.GetValue(i), map, visited);
                        b.SetValue(ReferenceEquals(e, Keep) ? null : e, i);
                    }
                    return b;
                }
                case 3:
                {
                    object done;
                    if (visited.TryGetValue(v, out done)) return done;
                    IList a = (IList)v;
                    IList b = (IList)Activator.CreateInstance(t);
                    visited[v] = b;
                    foreach (object o in a)
                    {
                        object e = Convert(o, map, visited);
                        b.Add(ReferenceEquals(e, Keep) ? null : e);
                    }
                    return b;
                }
                case 4:
                {
                    object done;
                    if (visited.TryGetValue(v, out done)) return done;
                    object b = RuntimeHelpers.GetUninitializedObject(t);
                    visited[v] = b;
                    FieldInfo[] fields;
                    if (!s_PlainFields.TryGetValue(t, out fields))
                    {
                        List<FieldInfo> fl = new List<FieldInfo>();
                        for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
                            fl.AddRange(c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                        fields = fl.ToArray();
                        s_PlainFields[t] = fields;
                    }
                    foreach (FieldInfo f in fields)
                    {
                        object e = Convert(f.GetValue(v), map, visited);
                        f.SetValue(b, ReferenceEquals(e, Keep) ? null : e);
                    }
                    return b;
                }
                default: return Keep;
            }
        }
    }
}
