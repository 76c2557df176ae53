// Plain stand-in for Unity's engine, not the engine: no sound output and no rendering. Sounds and animations
// are logged by name, and materials keep their values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Stand-in only: a placeholder clip with a name.</summary>
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float level = 1;
        public float volume { get => level; set => level = Mathf.Clamp01(value); }
        public float pitch = 1;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Log($"sound: {clip?.name ?? gameObject.name}");
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => Engine.Log($"sound: {clip?.name ?? gameObject.name}");

        /// <summary>Plays when its object becomes active, if playOnAwake is set.</summary>
        internal override void OnActivated()
        {
            if (playOnAwake) Play();
        }
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Engine.Log($"animation: {animation} on {gameObject.name}");
            return true;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
            Engine.Log($"animation: {gameObject.name} {name} = {value}");
        }

        public int GetInteger(string name) => integers.TryGetValue(name, out int v) ? v : 0;
    }

    public class Renderer : Component
    {
        Material shared;

        public Material material => shared ??= new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out float v) ? v : 0;

        public override string ToString() => string.Join(", ", floats.Select(f => $"{Shader.names[f.Key]}={f.Value:0.###}"));
    }

    public static class Shader
    {
        internal static readonly List<string> names = new List<string>();

        /// <summary>The same number for the same name, for the whole run.</summary>
        public static int PropertyToID(string name)
        {
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
    }

    public class PropertyAttribute : System.Attribute
    {
    }
}
