// Plain stand-in for Unity's engine, not the engine: UI components keep their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";

        public string text
        {
            get => value;
            set
            {
                if (value == this.value) return;
                this.value = value;
                Engine.Log($"text {gameObject.name}: \"{value.Replace("\n", "\\n")}\"");
            }
        }
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>Stand-in only: a button whose click the scene wires, as Unity's scene files wire onClick.</summary>
    public class Button : Behaviour
    {
        public System.Action onClick;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>No navigation mesh: each frame the object moves straight toward the destination at its speed.</summary>
        internal override void EngineUpdate()
        {
            if (destination == null) return;
            Vector3 gap = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = gap.magnitude <= step ? destination.Value : transform.position + gap.normalized * step;
        }
    }
}
