// Stands in for the Unity engine (not rebuilt): the frame loop the host drives, script messages,
// coroutines, Invoke, delayed Destroy, Time and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// Host side, not engine API: Run advances game time frame by frame. Each step runs Start, then
    /// FixedUpdate, Update, Invokes and coroutines, LateUpdate, OnGUI, and then pending Destroys.
    /// </summary>
    public static class PlayerLoop
    {
        public static float stepSeconds = 1f / 30;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int suspended;

        public static void Run(float seconds)
        {
            int steps = Math.Max(1, (int)Math.Round(seconds / stepSeconds));
            for (int i = 0; i < steps; i++) Step();
        }

        public static void Step()
        {
            SceneManagement.SceneManager.LoadPending();
            Time.frameCount++;
            // Every frame here lasts exactly stepSeconds scaled by timeScale, while Unity uses the
            // real time the frame took.
            Time.deltaTime = stepSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var mb in live.ToArray())
                if (!mb.started && mb.live)
                {
                    mb.started = true;
                    if (Call(mb, "Start", null) is IEnumerator routine) StartCoroutine(mb, routine);
                }
            // FixedUpdate is sent exactly once per frame here, while Unity sends it zero or more
            // times a frame on its own fixed timestep.
            Message("FixedUpdate");
            Message("Update");
            foreach (var invoke in invokes.ToArray())
                if (invoke.time <= Time.time)
                {
                    invokes.Remove(invoke);
                    if (invoke.owner) Call(invoke.owner, invoke.method, null);
                }
            foreach (var c in coroutines.ToArray())
                if (!c.done && Time.frameCount >= c.resumeFrame && Time.time >= c.resumeTime && (c.waitingFor == null || c.waitingFor.done))
                    Advance(c);
            coroutines.RemoveAll(c => c.done);
            Message("LateUpdate");
            GUILayout.drawn.Clear();
            // OnGUI is sent once per frame here, while Unity sends it once per GUI event, usually
            // several times a frame.
            Message("OnGUI");
            foreach (var d in destroys.ToArray())
                if (d.time <= Time.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
        }

        static void Message(string name)
        {
            foreach (var mb in live.ToArray())
                if (mb.live && mb.started) Call(mb, name, null);
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>Calls a script's method by name; an exception is printed and play goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            var method = Find(mb.GetType(), name, arg == null ? 0 : 1) ?? (arg == null ? null : Find(mb.GetType(), name, 0));
            if (method == null) return null;
            try
            {
                return method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException);
                return null;
            }
        }

        internal static void Activate(GameObject go)
        {
            if (suspended > 0) return;
            foreach (var c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb) Activate(mb);
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (suspended > 0 || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.live || !mb.enabled || !mb.gameObject.activeInHierarchy) return;
            mb.live = true;
            live.Add(mb);
            Call(mb, "OnEnable", null);
        }

        internal static void Deactivate(GameObject go)
        {
            if (suspended > 0) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    Deactivate(mb);
                    StopCoroutines(r => r.owner == mb);
                }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            live.Remove(mb);
            Call(mb, "OnDisable", null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
                c.done = true;
                return;
            }
            c.resumeFrame = Time.frameCount + 1;
            c.resumeTime = 0;
            c.waitingFor = null;
            object current = c.routine.Current;
            if (current is WaitForSeconds wait) c.resumeTime = Time.time + wait.seconds;
            else if (current is Coroutine other) c.waitingFor = other;
            else if (current is IEnumerator nested) c.waitingFor = StartCoroutine(c.owner, nested);
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (var c in coroutines)
                if (match(c)) c.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, Time.time + delay));
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add((target, Time.time + delay));
        }

        /// <summary>
        /// No OnDestroy message is sent in this stub, unlike Unity. A Transform passed here is only
        /// marked destroyed, while Unity refuses to destroy a Transform and logs an error.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                DestroyTree(go);
                go.transform.SetParent(null, false);
            }
            else if (target is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    Deactivate(mb);
                    StopCoroutines(r => r.owner == mb);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else target.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) StopCoroutines(r => r.owner == mb);
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Host side: destroys every object of the current scene; their OnDisable runs.</summary>
        public static void Unload()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            live.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
        }

        /// <summary>Host side: runs a builder; its objects are wired first, then woken in creation order.</summary>
        public static void Build(Action builder)
        {
            int first = objects.Count;
            suspended++;
            try { builder(); }
            finally { suspended--; }
            foreach (var go in objects.GetRange(first, objects.Count - first).ToArray())
                if (go.transform.parent == null && go.activeInHierarchy) Activate(go);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static int pendingFrames;

        /// <summary>Host side: how many frames an async load takes before the scene switches.</summary>
        public static int asyncLoadFrames = 30;

        /// <summary>Host side, not engine API: the name of the scene loaded last.</summary>
        public static string activeSceneName { get; private set; }

        /// <summary>Host side, not engine API: registers the builder that makes a scene's objects.</summary>
        public static void AddScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>The scene is replaced at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            // An unknown scene throws here, while Unity logs an error and loads nothing.
            if (!builders.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            pending = sceneName;
            pendingFrames = 0;
        }

        /// <summary>The scene is replaced once asyncLoadFrames frames have run.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            pendingFrames = asyncLoadFrames;
            return new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pending == null || pendingFrames-- > 0) return;
            string name = pending;
            pending = null;
            PlayerLoop.Unload();
            activeSceneName = name;
            PlayerLoop.Build(builders[name]);
        }
    }
}
