// Stand-in for Unity's engine: the player loop. EngineHost is the stand-in's own host API (not Unity's),
// driven by host/ and the tests; Player is the loop behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The stand-in's own host API (not part of Unity).
    public static class EngineHost
    {
        // Fresh player: no scene, time 0, timeScale 1, quit flag cleared; sets the Application paths
        // and version (creating persistentDataPath) and loads PlayerPrefs from there.
        public static void Start(string persistentDataPath, string dataPath, string version)
        {
            Player.Reset();
            Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = Path.GetFullPath(persistentDataPath);
            Application.dataPath = dataPath;
            Application.version = version;
            PlayerPrefs.Load();
        }

        // Runs build(): objects made meanwhile form the scene; their Awake/OnEnable run once build
        // returns, in creation order; then the [RuntimeInitializeOnLoadMethod] methods (once per Start).
        // Application.LoadLevel reruns the same build at the end of that frame.
        public static void LoadScene(Action build)
        {
            Player.builder = build;
            Player.BuildScene();
        }

        // An asset (prefab): not in the scene; its children are assets too.
        public static GameObject CreatePrefab(string name) => new GameObject(name) { isAsset = true };

        public static void RunFrame() => Player.RunFrame();

        // round(seconds*60) frames; stops early once quit.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames && !Player.quitted; i++) Player.RunFrame();
        }

        public static bool Quitted => Player.quitted;

        // Holds touch 0 at (screenX, Screen.height/2): Began on the first frame, then Moved.
        public static void Touch(float screenX) => Input.HostTouch(screenX);
        // Touch Ended for one frame, then touchCount 0.
        public static void Release() => Input.HostRelease();
        // Input.GetKeyDown(key) is true during the next frame only.
        public static void PressKey(KeyCode key) => Input.HostKey(key);

        public static IEnumerable<GameObject> SceneObjects => Player.LiveSceneObjects().ToList();
    }

    internal static class Player
    {
        static readonly List<GameObject> objects = new List<GameObject>();      // creation order
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static int suspend;            // >0: no Awake/OnEnable/OnDisable (scene build, Instantiate)
        internal static Action builder;
        static bool reloadPending, quitPending, inFrame, runtimeInitDone;
        internal static bool quitted;
        internal static int frame;

        internal static void Reset()
        {
            foreach (var go in objects)
            {
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroys.Clear();
            Physics2D.Reset();
            Input.Reset();
            suspend = 0; builder = null;
            reloadPending = quitPending = inFrame = runtimeInitDone = quitted = false;
            frame = 0;
            Time.timeScale = 1f; Time.time = 0f; Time.fixedDeltaTime = 0.02f;
        }

        internal static void Register(GameObject go) => objects.Add(go);
        internal static void RegisterBehaviour(MonoBehaviour mb) => behaviours.Add(mb);

        internal static IEnumerable<GameObject> LiveSceneObjects() => objects.Where(g => g.inScene);

        // ---- scene build ----
        internal static void BuildScene()
        {
            suspend++;
            try { builder?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { suspend--; }
            foreach (var go in objects.ToList())
                if (go.inScene && go.activeInHierarchy) foreach (var c in go.components.ToList()) Refresh(c);
            if (!runtimeInitDone)
            {
                runtimeInitDone = true;
                RunRuntimeInitializeMethods();
            }
        }

        static void RunRuntimeInitializeMethods()
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!asm.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine")) continue;
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                    foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null && m.GetParameters().Length == 0)
                            Invoke(null, m, null);
            }
        }

        // ---- lifecycle ----
        // Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's state.
        internal static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour b) || suspend > 0) return;
            GameObject go = b.gameObjectField;
            bool active = !b.destroyed && go != null && go.inScene && go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
                active = !b.destroyed && go.inScene && go.activeInHierarchy;
            }
            bool want = active && b.awoken && b.enabledField;
            if (want && !b.enabledCalled)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable");
            }
            else if (!want && b.enabledCalled)
            {
                b.enabledCalled = false;
                Call(b, "OnDisable");
            }
            if (!active) StopCoroutines(b);
        }

        internal static void RefreshTree(GameObject go)
        {
            if (suspend > 0) return;
            foreach (var c in go.components.ToList()) Refresh(c);
            foreach (var child in go.transform.children.ToList()) RefreshTree(child.gameObjectField);
        }

        // Lifecycle methods are found by name, private ones and base classes' included: a message
        // with an argument (OnTriggerEnter2D ...) may also be declared without it.
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo FindMethod(Type type, string name, Type argType)
        {
            if (methodCache.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                  .Where(x => x.Name == name && !x.IsGenericMethod).ToList();
                m = candidates.FirstOrDefault(x => argType != null && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsAssignableFrom(argType))
                    ?? candidates.FirstOrDefault(x => x.GetParameters().Length == 0);
            }
            methodCache[(type, name)] = m;
            return m;
        }

        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            var m = FindMethod(b.GetType(), name, arg?.GetType());
            if (m == null) return null;
            return Invoke(b, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        // ---- the frame ----
        internal static void RunFrame()
        {
            if (quitted) return;
            inFrame = true;
            frame++;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            // Only Start, Update and coroutines run, with no FixedUpdate or LateUpdate. Contacts
            // are checked once per frame after Update, while Unity steps physics in its
            // fixed-update phase before Update.
            RunStarts();
            foreach (var b in behaviours.ToList())
                if (b.started && b.enabledCalled && !b.destroyed) Call(b, "Update");

            ResumeCoroutines();
            RunStarts();
            Physics2D.Step();
            EndOfFrame();
            Input.EndFrame();
            inFrame = false;
        }

        // Start, before a behaviour's first Update or physics message.
        static void RunStarts()
        {
            foreach (var b in behaviours.ToList())
            {
                if (b.started || !b.enabledCalled || b.destroyed) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
        }

        static void EndOfFrame()
        {
            // Destroys that are due.
            var due = destroys.Where(d => d.Value <= Time.time || d.Value == 0f).ToList();
            foreach (var d in due) destroys.Remove(d);
            foreach (var d in due) DestroyNow(d.Key);

            if (quitPending) DoQuit();
            if (reloadPending && !quitted)
            {
                reloadPending = false;
                foreach (var go in objects.ToList()) if (go.inScene && go.transform.parentField == null) DestroyNow(go);
                objects.RemoveAll(g => g.destroyed || !g.inScene);
                coroutines.Clear();
                destroys.Clear();
                Physics2D.Reset();
                BuildScene();
            }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : 0f));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    go.transform.parentField?.children.Remove(go.transform);
                    go.transform.parentField = null;
                    DestroyTree(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the Transform component is not permitted.");
                    break;
                case Component c:
                    DestroyComponent(c);
                    c.gameObjectField?.components.Remove(c);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) DestroyTree(child.gameObjectField);
            foreach (var c in go.components.ToList()) DestroyComponent(c);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                StopCoroutines(b);
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }

        // ---- Application ----
        internal static void RequestReload() => reloadPending = true;
        internal static void RequestQuit()
        {
            if (inFrame) quitPending = true;
            else DoQuit();
        }
        static void DoQuit()
        {
            quitPending = false;
            if (quitted) return;
            foreach (var b in behaviours.ToList())
                if (b.awoken && !b.destroyed && b.gameObjectField.inScene) Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            quitted = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
                if (co.owner == (object)owner) co.done = true;
        }

        static void ResumeCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObjectField.activeInHierarchy) { co.done = true; continue; }
                if (co.yieldFrame == frame) continue;
                if (co.waitUntilTime > Time.time + 1e-5f) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // A coroutine waiting on one that ends goes on at once.
        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (var waiter in coroutines.ToList())
                if (waiter.waitFor == co && !waiter.done) Step(waiter);
        }

        // Runs the coroutine up to its next yield.
        static void Step(Coroutine co)
        {
            co.waitUntilTime = 0f;
            co.waitFor = null;
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                switch (y)
                {
                    case WaitForSeconds w:
                        co.waitUntilTime = Time.time + w.seconds;
                        co.yieldFrame = frame;
                        return;
                    case Coroutine other:
                        if (other.done) continue;
                        co.waitFor = other;
                        co.yieldFrame = frame;
                        return;
                    case CustomYieldInstruction wait:
                        // First asked after the next Update, as in Unity.
                        co.stack.Push(wait);
                        co.yieldFrame = frame;
                        return;
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    // Any other yielded value is handled like yield return null and resumes next
                    // frame. Unity resumes WaitForEndOfFrame at the end of the same frame and
                    // WaitForFixedUpdate after the next fixed step.
                    default:
                        co.yieldFrame = frame;
                        return;
                }
            }
        }
    }
}
