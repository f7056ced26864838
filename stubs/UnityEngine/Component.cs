// Stand-in for the Unity engine (not on this machine): Component and Behaviour — the parts attached to a
// GameObject, with Unity 4's shortcut properties and GetComponent forwarding.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Component and Behaviour forward every lookup and shortcut property to the owning GameObject,
    /// which the constructor takes from GameObject.TakeAttaching; a Behaviour's enabled setter
    /// calls Host.SyncEnable for MonoBehaviours, and only when the value actually changes.
    /// </summary>
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public Component() { m_GameObject = GameObject.TakeAttaching(); }

        internal override string GetNameInternal() { return (object)m_GameObject != null ? m_GameObject.name : ""; }
        internal override void SetNameInternal(string value) { if ((object)m_GameObject != null) m_GameObject.name = value; }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return (object)m_GameObject != null ? m_GameObject.m_Transform : null; } }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public Renderer renderer { get { return m_GameObject.GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return m_GameObject.GetComponent<Rigidbody>(); } }
        public Collider collider { get { return m_GameObject.GetComponent<Collider>(); } }
        public Camera camera { get { return m_GameObject.GetComponent<Camera>(); } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        /// <summary>Turning a script on or off calls its OnEnable/OnDisable (when its object is active).</summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if ((object)mb != null) Host.SyncEnable(mb);
            }
        }
    }
}
