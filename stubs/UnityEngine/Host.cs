// Stand-in for the Unity engine (not on this machine): Host — the stand-in's host side, what Unity's player
// loop does: registered scenes and their loading, the frame loop (time, input, fixed steps with physics,
// Start/Update/LateUpdate, coroutines, end-of-frame destruction) and the script lifecycle messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // ---------------------------------------------------------------- state

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();        // creation order
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>(); // creation order
        internal static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_TimedDestroys = new List<KeyValuePair<Object, float>>();
        static List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> s_AsyncOps = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static bool s_Building;
        static bool s_InEndOfFrame;
        static string s_PrefsPath = "game.prefs";

        /// <summary>Set by Application.Quit; the host loop stops when it sees it.</summary>
        public static bool QuitRequested;

        /// <summary>Scripts' exceptions caught (and printed) so far, like Unity's console errors.</summary>
        public static int ExceptionCount;

        /// <summary>When true, a script's exception propagates out of RunFrame/LoadScene instead of being printed.</summary>
        public static bool RethrowExceptions;

        /// <summary>Where PlayerPrefs are kept (default "game.prefs" in the current folder); read lazily.</summary>
        public static string PrefsPath
        {
            get { return s_PrefsPath; }
            set { s_PrefsPath = value; PlayerPrefs.Unload(); }
        }

        /// <summary>Edit mode: Application.isPlaying is false; only [ExecuteInEditMode] scripts get messages.</summary>
        public static bool EditMode { get; set; }

        /// <summary>Name of the last scene loaded.</summary>
        public static string LoadedScene { get; private set; }

        /// <summary>Inside a LoadScene build callback.</summary>
        public static bool Building { get { return s_Building; } }

        // ---------------------------------------------------------------- input feeding

        internal static Touch[] s_PendingTouches = new Touch[0];
        internal static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();

        /// <summary>The touches Input.touches returns from the next frame on, until changed.</summary>
        public static void SetTouches(params Touch[] touches) { s_PendingTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

        /// <summary>Holds a key down (or lets it go) from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down) { if (down) s_PendingKeys.Add(key); else s_PendingKeys.Remove(key); }

        public static Vector3 Acceleration { get; set; }
        public static Vector3 MousePosition { get; set; }

        /// <summary>Types into the open TouchScreenKeyboard: its text is set and it is done.</summary>
        public static void TypeText(string text)
        {
            TouchScreenKeyboard k = TouchScreenKeyboard.s_Open;
            if (k == null) { Console.WriteLine("TypeText: no keyboard is open"); return; }
            k.text = text;
            k.m_Done = true;
            k.m_Active = false;
            TouchScreenKeyboard.s_Open = null;
        }

        static int s_Seed;
        /// <summary>Setting it seeds UnityEngine.Random.</summary>
        public static int Seed { get { return s_Seed; } set { s_Seed = value; Random.InitState(value); } }

        // ---------------------------------------------------------------- objects

        /// <summary>Takes the tree out of the scene: no messages, not found, not destroyed by scene loads; Instantiate copies it into the scene.</summary>
        public static void MarkAsPrefab(GameObject root)
        {
            root = root.transform.root.gameObject;
            root.m_IsPrefab = true;
            SyncTree(root);
        }

        /// <summary>All live scene objects (inactive ones too, no prefabs) in creation order.</summary>
        public static GameObject[] SceneObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_Objects)
                if (!go.m_Destroyed && !go.IsPrefabPart) list.Add(go);
            return list.ToArray();
        }

        /// <summary>A live scene object (active or not) by name, or null.</summary>
        public static GameObject FindAny(string name)
        {
            foreach (GameObject go in s_Objects)
                if (!go.m_Destroyed && go.name == name && !go.IsPrefabPart) return go;
            return null;
        }

        // ---------------------------------------------------------------- scenes

        public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

        internal static bool HasScene(string name) { return name != null && s_Scenes.ContainsKey(name); }

        /// <summary>
        /// Now: destroys the old scene's objects (not DontDestroyOnLoad ones, not prefabs), runs build, then
        /// calls Awake on all active scripts and OnEnable on the enabled ones, in creation order.
        /// </summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!s_Scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene not registered: " + name);
            List<GameObject> old = new List<GameObject>();
            foreach (GameObject go in s_Objects)
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_IsPrefab && !go.m_DontDestroyOnLoad) old.Add(go);
            DestroyBatch(old);
            Compact();
            LoadedScene = name;
            s_Building = true;
            try { build(); }
            finally { s_Building = false; }
            List<GameObject> all = new List<GameObject>(s_Objects);
            SyncObjects(all);
        }

        // ---------------------------------------------------------------- frame loop

        internal static bool s_InFixedStep;
        static double s_FixedAccumulator;

        /// <summary>One frame of 1/60 s: time, input, fixed steps (FixedUpdate, physics), Start, Update,
        /// coroutines, LateUpdate, end-of-frame coroutines, scene activation, destruction.</summary>
        public static void RunFrame()
        {
            Time.BeginFrame();
            Input.BeginFrame();

            foreach (AsyncOperation op in s_AsyncOps)
                if (!op.m_IsDone && op.m_Progress < 0.9f) op.m_Progress = Math.Min(0.9f, op.m_Progress + 0.3f);

            RunStarts();

            if (!EditMode)
            {
                s_FixedAccumulator += Time.deltaTime;
                float fdt = Time.fixedDeltaTime;
                while (fdt > 0f && s_FixedAccumulator >= fdt - 1e-7)
                {
                    s_FixedAccumulator -= fdt;
                    s_InFixedStep = true;
                    try
                    {
                        Time.s_FixedTime += fdt;
                        int n = s_Behaviours.Count;
                        for (int i = 0; i < n; i++)
                        {
                            MonoBehaviour mb = s_Behaviours[i];
                            if (!mb.m_EnabledCalled || !mb.m_Started || mb.m_Destroyed || mb.m_Info.FixedUpdate == null) continue;
                            CallFast(mb, mb.m_Info.FixedUpdate, ref mb.m_FixedUpdateCall);
                        }
                        Physics.Simulate(fdt);
                    }
                    finally { s_InFixedStep = false; }
                }
            }

            RunStarts();

            // Update runs on every RunFrame, even in edit mode, for scripts allowed to run there.
            // In Unity's editor, an [ExecuteInEditMode] script gets Update only when something in
            // the scene changes.
            int count = s_Behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (!mb.m_EnabledCalled || !mb.m_Started || mb.m_Destroyed || mb.m_Info.Update == null) continue;
                CallFast(mb, mb.m_Info.Update, ref mb.m_UpdateCall);
            }

            RunCoroutines(false);

            count = s_Behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (!mb.m_EnabledCalled || !mb.m_Started || mb.m_Destroyed || mb.m_Info.LateUpdate == null) continue;
                CallFast(mb, mb.m_Info.LateUpdate, ref mb.m_LateUpdateCall);
            }

            s_InEndOfFrame = true;
            try { RunCoroutines(true); }
            finally { s_InEndOfFrame = false; }

            for (int i = 0; i < s_AsyncOps.Count; i++)
            {
                AsyncOperation op = s_AsyncOps[i];
                if (op.m_IsDone || op.m_Progress < 0.9f || !op.allowSceneActivation) continue;
                s_AsyncOps.RemoveAt(i);
                LoadScene(op.m_Scene);
                op.m_Progress = 1f;
                op.m_IsDone = true;
                break;
            }

            for (int i = s_TimedDestroys.Count - 1; i >= 0; i--)
                if (s_TimedDestroys[i].Value <= Time.time)
                {
                    Object.Destroy(s_TimedDestroys[i].Key);
                    s_TimedDestroys.RemoveAt(i);
                }

            while (s_DestroyQueue.Count > 0)
            {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in batch) if (!o.m_Destroyed) DestroyNow(o);
            }
            Compact();
        }

        internal static void ScheduleDestroy(Object obj, float when) { s_TimedDestroys.Add(new KeyValuePair<Object, float>(obj, when)); }

        static void Compact()
        {
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---------------------------------------------------------------- lifecycle

        static bool CanRun(MonoBehaviour mb) { return !EditMode || mb.m_Info.RunsInEditMode; }

        /// <summary>Brings the scripts of the object and its children up to date with their activation (Awake, OnEnable/OnDisable).</summary>
        internal static void SyncTree(GameObject go)
        {
            if (s_Building || go.m_Destroyed) return;
            List<GameObject> list = new List<GameObject>();
            GameObject.CollectTree(go, list);
            SyncObjects(list);
        }

        /// <summary>First Awake on every script of an active scene object, then OnEnable/OnDisable where the state changed.</summary>
        internal static void SyncObjects(List<GameObject> objects)
        {
            if (s_Building) return;
            // Every Awake for the whole list runs before any OnEnable in the second pass. Unity
            // instead calls each script's OnEnable right after that script's own Awake, before the
            // next script wakes.
            foreach (GameObject go in objects)
            {
                if (!go.IsLiveInScene) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null) SyncAwake(mb);
                }
            }
            foreach (GameObject go in objects)
            {
                if (go.m_Destroyed) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null) SyncEnable(mb);
                }
            }
        }

        /// <summary>A script just added: Awake and OnEnable now if its object is active (deferred while a scene is built).</summary>
        internal static void SyncComponent(MonoBehaviour mb)
        {
            if (s_Building) return;
            SyncAwake(mb);
            SyncEnable(mb);
        }

        static void SyncAwake(MonoBehaviour mb)
        {
            if (mb.m_Awoken || mb.m_Destroyed || !CanRun(mb) || !mb.m_GameObject.IsLiveInScene) return;
            mb.m_Awoken = true;
            if (mb.m_Info.Awake != null) Call(mb, mb.m_Info.Awake);
        }

        internal static void SyncEnable(MonoBehaviour mb)
        {
            if (s_Building) return;
            bool live = !mb.m_Destroyed && mb.m_GameObject.IsLiveInScene;
            bool want = mb.m_Awoken && live && mb.m_Enabled && CanRun(mb);
            if (want == mb.m_EnabledCalled) return;
            mb.m_EnabledCalled = want;
            if (want)
            {
                if (!mb.m_Started && !mb.m_StartQueued) { mb.m_StartQueued = true; s_StartQueue.Add(mb); }
                if (mb.m_Info.OnEnable != null) Call(mb, mb.m_Info.OnEnable);
            }
            else
            {
                if (!live) StopCoroutines(mb, null); // deactivating the object stops its coroutines
                if (mb.m_Info.OnDisable != null) Call(mb, mb.m_Info.OnDisable);
            }
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                List<MonoBehaviour> batch = s_StartQueue;
                s_StartQueue = new List<MonoBehaviour>();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_EnabledCalled) continue;
                    mb.m_Started = true;
                    if (mb.m_Info.Start != null) Call(mb, mb.m_Info.Start);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if ((object)go != null) { DestroyBatch(new List<GameObject> { go }); return; }
            Component c = obj as Component;
            if ((object)c == null) { obj.m_Destroyed = true; return; }
            if (c is Transform) { Debug.LogError("Destroying the Transform is not allowed; destroy the GameObject instead."); return; }
            if (c.m_Destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                if (mb.m_EnabledCalled)
                {
                    mb.m_EnabledCalled = false;
                    if (mb.m_Info.OnDisable != null) Call(mb, mb.m_Info.OnDisable);
                }
                if (mb.m_Awoken && !mb.m_DestroyCalled)
                {
                    mb.m_DestroyCalled = true;
                    if (mb.m_Info.OnDestroy != null) Call(mb, mb.m_Info.OnDestroy);
                }
                StopCoroutines(mb, null);
            }
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
        }

        /// <summary>Destroys the trees: OnDisable on all their scripts, then OnDestroy, then they are gone.</summary>
        static void DestroyBatch(List<GameObject> roots)
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject r in roots)
                if (!r.m_Destroyed && !r.m_PendingDestroyBatch) GameObject.CollectTree(r, all);
            foreach (GameObject go in all) go.m_PendingDestroyBatch = true;
            foreach (GameObject go in all)
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null || mb.m_Destroyed || !mb.m_EnabledCalled) continue;
                    mb.m_EnabledCalled = false;
                    StopCoroutines(mb, null);
                    if (mb.m_Info.OnDisable != null) Call(mb, mb.m_Info.OnDisable);
                }
            foreach (GameObject go in all)
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null || mb.m_Destroyed || !mb.m_Awoken || mb.m_DestroyCalled) continue;
                    mb.m_DestroyCalled = true;
                    if (mb.m_Info.OnDestroy != null) Call(mb, mb.m_Info.OnDestroy);
                }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components)
                {
                    c.m_Destroyed = true;
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null) StopCoroutines(mb, null);
                }
                go.m_Destroyed = true;
            }
            foreach (GameObject r in roots)
            {
                Transform t = r.m_Transform;
                if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); }
            }
        }

        // ---------------------------------------------------------------- calling scripts

        static void CallFast(MonoBehaviour mb, MethodInfo mi, ref Action cached)
        {
            if (cached == null)
            {
                if (mi.ReturnType != typeof(void)) { Call(mb, mi); return; }
                cached = (Action)mi.CreateDelegate(typeof(Action), mb);
            }
            try { cached(); }
            catch (Exception e) when (!RethrowExceptions) { ReportException(e); }
        }

        /// <summary>Calls a message method; an IEnumerator result runs as a coroutine (e.g. IEnumerator Start).</summary>
        internal static void Call(MonoBehaviour mb, MethodInfo mi, object[] args = null)
        {
            object r;
            // Any message whose method returns an IEnumerator is run as a coroutine here, and
            // CallFast sends a non-void Update, FixedUpdate or LateUpdate this way on every call.
            // Unity only accepts coroutine messages such as Start and reports an error for
            // coroutine Awake or Update.
            try { r = mi.Invoke(mb, args); }
            catch (TargetInvocationException e) when (!RethrowExceptions) { ReportException(e.InnerException ?? e); return; }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); throw; }
            IEnumerator en = r as IEnumerator;
            if (en != null) StartCoroutineInternal(mb, en, mi.Name);
        }

        internal static void CallMessage(MonoBehaviour mb, string method, object arg)
        {
            MethodInfo mi = mb.m_Info.FindMethod(method, arg);
            if (mi == null) return;
            Call(mb, mi, mi.GetParameters().Length == 1 ? new object[] { arg } : null);
        }

        /// <summary>Prints a script's exception as Unity's console would, and counts it.</summary>
        internal static void ReportException(Exception e)
        {
            ExceptionCount++;
            string where = "";
            if (e.StackTrace != null)
            {
                string[] lines = e.StackTrace.Split('\n');
                if (lines.Length > 0) where = " " + lines[0].Trim();
            }
            Console.WriteLine(e.GetType().Name + ": " + e.Message + where);
            Console.Error.WriteLine(e.ToString());
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutineInternal(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.m_GameObject.IsLiveInScene && !s_Building)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Name = name;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in s_Coroutines)
                if (ReferenceEquals(co.m_Owner, owner) && (name == null || co.m_Name == name)) co.m_Done = true;
        }

        static void Step(Coroutine co)
        {
            while (true)
            {
                if (co.m_Done) return;
                if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) when (!RethrowExceptions) { ReportException(e); co.m_Done = true; return; }
                if (co.m_Done) return;
                if (!moved) { co.m_Stack.Pop(); continue; }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = y;
                int frame = Time.frameCount;
                if (y is WaitForEndOfFrame) co.m_ReadyFrame = s_InEndOfFrame ? frame + 1 : frame;
                else co.m_ReadyFrame = frame + 1;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) co.m_ResumeTime = Time.time + ws.m_Seconds;
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            int n = s_Coroutines.Count;
            int frame = Time.frameCount;
            for (int i = 0; i < n; i++)
            {
                Coroutine co = s_Coroutines[i];
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.IsLiveInScene) { co.m_Done = true; continue; }
                if (frame < co.m_ReadyFrame) continue;
                object w = co.m_Wait;
                if ((w is WaitForEndOfFrame) != endOfFrame) continue;
                if (w is WaitForSeconds && Time.time < co.m_ResumeTime) continue;
                AsyncOperation op = w as AsyncOperation;
                if (op != null && !op.m_IsDone) continue;
                Coroutine other = w as Coroutine;
                if (other != null && !other.m_Done) continue;
                Step(co);
            }
        }
    }
}
