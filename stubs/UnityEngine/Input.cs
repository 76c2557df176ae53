// Plain stand-in for Unity's engine, not the engine: keys, mouse, screen, cursor, saved settings and scene loading.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, E, R, Space, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static float mouseX, mouseY;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>"Horizontal" and "Vertical" from A/D/W/S and the arrows, -1 to 1; "Mouse X" and "Mouse Y" from this frame's mouse movement.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return mouseX;
                case "Mouse Y": return mouseY;
                default: return 0;
            }
        }

        static float Axis(KeyCode a, KeyCode b) => held.Contains(a) || held.Contains(b) ? 1 : 0;

        /// <summary>Stand-in only: presses (true) or releases (false) a key, seen from the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed == held.Contains(key)) return;
            if (pressed) { held.Add(key); down.Add(key); }
            else { held.Remove(key); up.Add(key); }
        }

        /// <summary>Stand-in only: the mouse movement of the next frame.</summary>
        public static void MoveMouse(float x, float y)
        {
            mouseX = x;
            mouseY = y;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseX = mouseY = 0;
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;
        public static bool lockCursor;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            Engine.Log($"resolution: {width} x {height}, {(fullscreen ? "fullscreen" : "windowed")}");
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        static bool shown = true;
        static CursorLockMode mode;

        public static bool visible
        {
            get => shown;
            set { if (value != shown) Engine.Log($"cursor: {((shown = value) ? "shown" : "hidden")}"); }
        }

        public static CursorLockMode lockState
        {
            get => mode;
            set { if (value != mode) Engine.Log($"cursor: {mode = value}"); }
        }
    }

    /// <summary>Settings kept in memory for the run; a host may load and save them.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        /// <summary>Stand-in only: every key and value, for a host to save.</summary>
        public static IEnumerable<KeyValuePair<string, int>> Entries => values.ToList();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.RequestScene(name);

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Log("game quit");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects are destroyed and the named scene is built.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}
