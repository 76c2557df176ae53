// Plain stand-in for Unity's engine, not the engine: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>Copies a GameObject with its components and children into the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here: a component as original fails this cast and
            // throws, unlike Unity, which copies the component's object and returns the matching
            // component.
            GameObject copy = Engine.Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Activated(copy);
            return (T)(Object)copy;
        }

        /// <summary>Removes the object and its children at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj as GameObject ?? ((Component)obj).gameObject);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Shows or hides the object; objects that become active get OnEnable, hidden ones stop their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (value == active) return;
            var before = Engine.Tree(this).Where(o => o.activeInHierarchy).ToList();
            active = value;
            Engine.Log((value ? "shown: " : "hidden: ") + name);
            foreach (GameObject o in Engine.Tree(this))
            {
                if (o.activeInHierarchy && !before.Contains(o)) Engine.Activated(o, false);
                // Objects that go inactive get no OnDisable in this stub, unlike Unity; only their
                // coroutines are stopped.
                if (!o.activeInHierarchy)
                    foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) b.StopAllCoroutines();
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component is only attached, unlike Unity, which calls its Awake and OnEnable
            // at once on an active object.
            T c = new T();
            Attach(c);
            return c;
        }

        public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, true);
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, true);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        /// <summary>
        /// The name must match exactly, so a path with slashes finds nothing, unlike Unity's Find,
        /// which follows such paths.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Stand-in only: takes the object and its children out of the scene, as a prefab kept for Instantiate.</summary>
        public GameObject KeepOutOfScene()
        {
            foreach (GameObject o in Engine.Tree(this)) Engine.objects.Remove(o);
            return this;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        /// <summary>The object became active in the scene.</summary>
        internal virtual void OnActivated() { }

        /// <summary>The engine's own per-frame work of this component, in the Update phase.</summary>
        internal virtual void EngineUpdate() { }

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal bool stopped;
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine to its first yield at once; later steps run each frame once their wait has passed.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Engine.Log($"error: coroutine couldn't be started because {gameObject.name} is inactive");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.stopped = true;
            coroutines.Clear();
        }

        internal override void OnActivated() => Engine.Call(this, "OnEnable", null, false);

        internal override Component Copy()
        {
            var c = (MonoBehaviour)base.Copy();
            c.started = false;
            c.coroutines = new List<Coroutine>();
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // Parent scale plays no part, since these transforms have no scale; in Unity a scaled
            // parent also scales the child's offset.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
