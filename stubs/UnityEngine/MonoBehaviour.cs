// Stand-in for the Unity engine (not on this machine): MonoBehaviour (the scripts' base class, with
// coroutines) and the yield instructions (WaitForEndOfFrame, WaitForSeconds, AsyncOperation, Coroutine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Lifecycle state, driven by Host.
        internal bool m_Awoken;         // Awake called
        internal bool m_EnabledCalled;  // OnEnable called and no OnDisable since: gets Update etc.
        internal bool m_Started;        // Start called
        internal bool m_StartQueued;
        internal bool m_DestroyCalled;
        internal ScriptInfo m_Info;
        internal Action m_UpdateCall, m_LateUpdateCall, m_FixedUpdateCall;

        public MonoBehaviour() { m_Info = ScriptInfo.Get(GetType()); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            return Host.StartCoroutineInternal(this, routine, null);
        }

        /// <summary>Starts the IEnumerator method of that name (private too) on this script.</summary>
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo mi = m_Info.FindMethod(methodName, value);
            if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object r;
            try { r = mi.Invoke(this, mi.GetParameters().Length == 1 ? new object[] { value } : null); }
            catch (TargetInvocationException e) { Host.ReportException(e.InnerException ?? e); return null; }
            return Host.StartCoroutineInternal(this, (IEnumerator)r, methodName);
        }

        public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
        public void StopAllCoroutines() { Host.StopCoroutines(this, null); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    /// <summary>A running coroutine: a stack of iterators (nested IEnumerators) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal string m_Name;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;          // the yielded value
        internal int m_ReadyFrame;       // not resumed before this frame
        internal float m_ResumeTime;     // WaitForSeconds
        internal Coroutine() { }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>A scene load started by Application.LoadLevelAsync.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string m_Scene;
        internal float m_Progress;
        internal bool m_IsDone;

        internal AsyncOperation(string scene) { m_Scene = scene; allowSceneActivation = true; }

        /// <summary>Climbs over a few frames; stays at 0.9 while allowSceneActivation is false; 1 when done.</summary>
        public float progress { get { return m_Progress; } }
        public bool isDone { get { return m_IsDone; } }
        public bool allowSceneActivation { get; set; }
        public int priority { get; set; }
    }

    /// <summary>Per script class: the message methods found by reflection (private ones and those of base classes too).</summary>
    internal sealed class ScriptInfo
    {
        static readonly Dictionary<Type, ScriptInfo> s_Cache = new Dictionary<Type, ScriptInfo>();

        public readonly Type Type;
        public readonly bool RunsInEditMode;
        public readonly MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
        readonly Dictionary<string, MethodInfo[]> m_ByName = new Dictionary<string, MethodInfo[]>();

        ScriptInfo(Type t)
        {
            Type = t;
            RunsInEditMode = t.IsDefined(typeof(ExecuteInEditMode), false);
            Awake = Message("Awake");
            OnEnable = Message("OnEnable");
            Start = Message("Start");
            Update = Message("Update");
            LateUpdate = Message("LateUpdate");
            FixedUpdate = Message("FixedUpdate");
            OnDisable = Message("OnDisable");
            OnDestroy = Message("OnDestroy");
        }

        public static ScriptInfo Get(Type t)
        {
            ScriptInfo info;
            if (!s_Cache.TryGetValue(t, out info)) { info = new ScriptInfo(t); s_Cache[t] = info; }
            return info;
        }

        MethodInfo Message(string name)
        {
            foreach (MethodInfo m in Methods(name))
                if (m.GetParameters().Length == 0) return m;
            return null;
        }

        /// <summary>Instance methods of that name, most derived first, up to (not including) MonoBehaviour.</summary>
        public MethodInfo[] Methods(string name)
        {
            MethodInfo[] found;
            if (m_ByName.TryGetValue(name, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type c = Type; c != null && c != typeof(MonoBehaviour); c = c.BaseType)
                foreach (MethodInfo m in c.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition() && SameParams(x, m)))
                        list.Add(m);
            found = list.ToArray();
            m_ByName[name] = found;
            return found;
        }

        static bool SameParams(MethodInfo a, MethodInfo b)
        {
            ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
            if (pa.Length != pb.Length) return false;
            for (int i = 0; i < pa.Length; i++) if (pa[i].ParameterType != pb[i].ParameterType) return false;
            return true;
        }

        /// <summary>The method to call with arg: one taking a parameter that fits arg, else one taking none.</summary>
        public MethodInfo FindMethod(string name, object arg)
        {
            MethodInfo none = null;
            foreach (MethodInfo m in Methods(name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                    return m;
                if (ps.Length == 0 && none == null) none = m;
            }
            return none;
        }
    }
}
