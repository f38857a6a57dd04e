// Stand-in for Unity's player loop, and the host's API: a host (the example or a test) registers a
// builder per build index that creates a scene's objects the way a scene file would, loads levels,
// runs frames and plays touches and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
        internal static bool loading;
        internal static int? pendingLevel;
        internal static string sceneName = "";
        internal static readonly object NoValue = new object();

        // Input for the frame being run.
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static Vector2 lastTouchPixels;

        /// <summary>Seconds each frame advances the game clock.</summary>
        public static float DeltaTime = 0.02f;
        /// <summary>URLs the game opened with Application.OpenURL, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>True once the game called Application.Quit.</summary>
        public static bool QuitCalled;
        /// <summary>Errors the game logged, exceptions thrown by its scripts included.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Forgets every object, level, preference and clock value.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear(); levels.Clear();
            loading = false; pendingLevel = null; sceneName = "";
            touches = new Touch[0]; keysUp.Clear();
            DeltaTime = 0.02f; Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            OpenedUrls.Clear(); QuitCalled = false; Errors.Clear();
            PlayerPrefs.DeleteAll();
            Application.loadedLevel = 0;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Screen.width = 800; Screen.height = 1280;
            Camera.mainCamera = null;
            Random.InitState(1);
        }

        /// <summary>Registers the builder that creates level <paramref name="index"/>'s objects.</summary>
        public static void RegisterLevel(int index, string name, Action build) => levels[index] = (name, build);

        /// <summary>Registers a level and loads it now.</summary>
        public static void Load(int index, string name, Action build) { RegisterLevel(index, name, build); LoadLevel(index); }

        /// <summary>Loads a level now: every object not kept is destroyed, the builder creates the new
        /// objects with their fields set, then each active one of them gets Awake and OnEnable, once.</summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = null;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(root);
            var before = objects.ToList();
            Application.loadedLevel = index;
            levels.TryGetValue(index, out var level);
            sceneName = level.name ?? "";
            loading = true;
            try { level.build?.Invoke(); }
            finally { loading = false; }
            foreach (GameObject go in objects.Except(before).Where(o => o.transform.parent == null).ToList())
                if (!go.destroyed && go.activeInHierarchy) Awaken(go);
        }

        /// <summary>Runs one frame: clock, pending Starts, Updates, coroutines and invokes due,
        /// OnGUI, destroys, then a pending level load.</summary>
        public static void Frame()
        {
            Time.deltaTime = DeltaTime;
            Time.time += DeltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour mb in Running().Where(m => !m.started).ToList())
                if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in Running().Where(m => m.started).ToList())
                if (Runs(mb)) Call(mb, "Update");
            foreach (Coroutine co in coroutines.ToList()) Resume(co);
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation inv in invokes.Where(i => i.time <= Time.time + 1e-4f).ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.time += inv.repeat; else invokes.Remove(inv);
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                Invoke(inv.owner, inv.methodName, NoValue, false);
            }
            foreach (MonoBehaviour mb in Running().Where(m => m.started).ToList())
                if (Runs(mb)) { GUI.BeginFrame(); Call(mb, "OnGUI"); }
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            touches = new Touch[0];
            keysUp.Clear();
            if (pendingLevel.HasValue) LoadLevel(pendingLevel.Value);
        }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

        /// <summary>Runs frames until <paramref name="seconds"/> of game time have passed.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 1e-4f;
            while (Time.time < end) Frame();
        }

        /// <summary>Runs one frame with touch 0 at a world point in the given phase.</summary>
        public static void Touch(Vector2 worldPoint, TouchPhase phase)
        {
            Vector2 pixels = Camera.main.WorldToScreenPoint(worldPoint);
            Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : pixels - lastTouchPixels;
            lastTouchPixels = pixels;
            touches = new[] { new Touch { phase = phase, position = pixels, deltaPosition = delta, deltaTime = DeltaTime } };
            Frame();
        }

        /// <summary>A touch that begins and ends at a world point, over two frames.</summary>
        public static void Tap(Vector2 worldPoint)
        {
            Touch(worldPoint, TouchPhase.Began);
            Touch(worldPoint, TouchPhase.Ended);
        }

        /// <summary>A touch that begins at one world point, moves to another over the given frames and ends there.</summary>
        public static void Drag(Vector2 from, Vector2 to, int frames = 10)
        {
            Touch(from, TouchPhase.Began);
            for (int i = 1; i <= frames; i++) Touch(Vector2.Lerp(from, to, i / (float)frames), TouchPhase.Moved);
            Touch(to, TouchPhase.Ended);
        }

        /// <summary>A touch held still at a world point for the given game time, then lifted.</summary>
        public static void Hold(Vector2 worldPoint, float seconds)
        {
            Touch(worldPoint, TouchPhase.Began);
            float end = Time.time + seconds - 1e-4f;
            while (Time.time < end) Touch(worldPoint, TouchPhase.Stationary);
            Touch(worldPoint, TouchPhase.Ended);
        }

        /// <summary>Runs one frame in which the key is released.</summary>
        public static void KeyUp(KeyCode key)
        {
            keysUp.Add(key);
            Frame();
        }

        // ---- life cycle ----

        static IEnumerable<MonoBehaviour> Running() =>
            objects.ToList().Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;

        internal static IEnumerable<GameObject> Subtree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        /// <summary>Gives Awake (first time) and OnEnable to every active behaviour in the hierarchy.</summary>
        internal static void Awaken(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed || !go.activeInHierarchy) continue;
                if (!mb.awoken) AwakeBehaviour(mb);
                else if (mb.enabled) Call(mb, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void AwakeBehaviour(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        /// <summary>An object that has just left the active hierarchy: OnDisable, and its coroutines stop.</summary>
        internal static void Deactivated(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                coroutines.Where(c => c.owner == (object)mb).ToList().ForEach(c => c.done = true);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (GameObject g in Subtree(go).Reverse().ToList())
                {
                    bool active = g.activeInHierarchy;
                    foreach (Component c in g.components.ToList()) DestroyComponent(c, active);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.SetParentKeepLocal(null);
            }
            else if (o is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (active && mb.enabled) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- calls by name ----

        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methodCache.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !m.IsGenericMethodDefinition));
                methodCache[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        /// <summary>Calls a life-cycle method if the behaviour has one.</summary>
        internal static void Call(MonoBehaviour mb, string name) => Invoke(mb, name, NoValue, false);

        /// <summary>Calls a method by name with or without a value; starts it as a coroutine when it
        /// returns IEnumerator. Returns false when the behaviour has no such method.</summary>
        static bool Invoke(MonoBehaviour mb, string name, object value, bool message)
        {
            MethodInfo[] methods = Methods(mb.GetType(), name);
            MethodInfo method = value == NoValue
                ? methods.FirstOrDefault(m => m.GetParameters().Length == 0) ?? methods.FirstOrDefault(m => m.GetParameters().All(p => p.IsOptional))
                : methods.FirstOrDefault(m => m.GetParameters().Length == 1) ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method == null)
            {
                if (message && methods.Length > 0) Debug.LogError($"Failed to call function {name} of class {mb.GetType().Name}: wrong number of parameters");
                return methods.Length > 0;
            }
            var ps = method.GetParameters();
            object[] args = ps.Length == 0 ? new object[0]
                : value == NoValue ? ps.Select(p => p.DefaultValue).ToArray()
                : new[] { value };
            try
            {
                object result = method.Invoke(mb, args);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        /// <summary>GameObject.SendMessage: every behaviour of an active object that has the method gets it.</summary>
        internal static void SendMessage(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && Invoke(mb, name, value, true)) received = true;
            if (!received) Debug.LogError($"SendMessage {name} has no receiver!");
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            string typeName = routine.GetType().Name;
            var co = new Coroutine
            {
                owner = owner, routine = routine,
                methodName = typeName.StartsWith("<") ? typeName.Substring(1, typeName.IndexOf('>') - 1) : typeName
            };
            if (!owner.gameObject.activeInHierarchy) { co.done = true; return co; }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { co.done = true; return; }
            co.waitFor = co.routine.Current;
            co.waitFrame = Time.frameCount;
            if (co.waitFor is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
        }

        static void Resume(Coroutine co)
        {
            if (co.done) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            if (Time.frameCount <= co.waitFrame) return;
            if (co.waitFor is WaitForSeconds && Time.time < co.waitUntil - 1e-4f) return;
            if (co.waitFor is Coroutine other && !other.done) return;
            if (co.waitFor is WWW www && !www.isDone) return;
            Step(co);
        }

        internal class Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string methodName;
            public float time;
            public readonly float repeat;
            public Invocation(MonoBehaviour owner, string methodName, float time, float repeat)
            { this.owner = owner; this.methodName = methodName; this.time = time; this.repeat = repeat; }
        }
    }
}
