// Plain stand-in for Unity's engine, not the engine: the frame loop, scenes, messages by name and coroutines.
// The class Engine is stand-in only: it is what a host calls to do the Unity player's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame is one fixed step of game time.</summary>
        public static float deltaTime => Engine.FrameTime;
        public static float time => Engine.frame * Engine.FrameTime;
    }

    /// <summary>Stand-in only: runs frames, loads the scenes that a host registers, and logs what a player would notice.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string sceneToLoad;
        static bool loading;

        /// <summary>Each log entry, with its game time in front.</summary>
        public static event Action<string> Logged;
        public static bool quit;

        /// <summary>Every object in the scene, hidden ones too.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>Forgets scenes, objects, input, settings and time, for a new run.</summary>
        public static void Reset()
        {
            Logged = null;
            objects.Clear();
            doomed.Clear();
            scenes.Clear();
            quit = false;
            frame = 0;
            sceneToLoad = null;
            Input.Clear();
            Screen.SetResolution(1920, 1080, true);
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            PlayerPrefs.DeleteAll();
            Physics.touching.Clear();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void Log(string entry)
        {
            if (!loading) Logged?.Invoke($"[{Time.time,7:0.00}] {entry}");
        }

        internal static void RequestScene(string name) => sceneToLoad = name;

        /// <summary>Destroys every object of the scene and builds the named one at once.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            Physics.touching.Clear();
            if (!scenes.TryGetValue(name, out Action build))
            {
                Log($"error: scene '{name}' couldn't be loaded, it is not registered");
                return;
            }
            loading = true;
            build();
            loading = false;
            Log($"scene loaded: {name}");
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Activated(o);
        }

        /// <summary>Runs one frame: Start where due, FixedUpdate, the physics step, Update, coroutines, then destroys and loads.</summary>
        public static void Frame()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>()) Begin(b);
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.gameObject.activeInHierarchy) Call(b, "FixedUpdate", null, false);
            Physics.Step();
            foreach (Component c in Live<Component>())
            {
                c.EngineUpdate();
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy)
                {
                    Begin(b);
                    Call(b, "Update", null, false);
                }
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                foreach (Coroutine c in b.coroutines.ToList())
                    if (!c.stopped && Time.time >= c.resumeAt - 0.001f) Step(c);
            foreach (GameObject o in doomed.SelectMany(Tree).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
                o.transform.parent = null;
            }
            doomed.Clear();
            Input.EndFrame();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
            frame++;
        }

        /// <summary>Start runs once, before the behaviour's first Update while active.</summary>
        static void Begin(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start", null, false);
        }

        /// <summary>Stand-in only: the player clicks the object.</summary>
        public static void Click(GameObject o) => Send(o, "OnMouseDown", null, false, false);

        /// <summary>The components of type T on active objects.</summary>
        internal static List<T> Live<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(t => Tree(t.gameObject)));

        internal static void Activated(GameObject root, bool withChildren = true)
        {
            foreach (GameObject o in withChildren ? Tree(root) : new[] { root })
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToList()) c.OnActivated();
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Error(e); more = false; }
            if (!more) c.stopped = true;
            else c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : FrameTime);
            if (c.stopped) c.owner.coroutines.Remove(c);
        }

        /// <summary>Calls the named method on every behaviour of an active object; logs an error when nothing receives a message.</summary>
        internal static void Send(GameObject o, string method, object value, bool hasValue, bool required)
        {
            bool received = false;
            if (o.activeInHierarchy)
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                    received |= Call(b, method, value, hasValue);
            if (!received && required) Log($"error: SendMessage {method} has no receiver on {o.name}");
        }

        internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                object result = m.Invoke(b, ps.Length == 0 ? null : new[] { hasValue ? value : null });
                if (result is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            return true;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        static void Error(Exception e) => Log($"error: {e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}");

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name)
            {
                tag = original.tag, layer = original.layer, active = original.active
            };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Skip(1)) copy.Attach(c.Copy());
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }
}
