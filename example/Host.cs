// The example host: stands in for Unity's player. It builds each scene in code (Scenes), runs frames, takes the
// player's typed commands and prints what the player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives a run without a window: Main keeps settings in a file between runs, Run feeds text
/// commands to Command, and Show and Format turn an object into readable text.
/// </summary>
public static class Host
{
    const string PrefsFile = "playerprefs.txt";

    public static void Main(string[] args)
    {
        // A missing file gives null, which Run treats as no saved settings.
        string[] prefs = File.Exists(PrefsFile) ? File.ReadAllLines(PrefsFile) : null;
        Run(Console.In, Console.Out, args.Length > 0 ? args[0] : "Menu", prefs);
        // Runs after Run returns, at end of input or on quit, and overwrites the file with every
        // setting held at that point.
        File.WriteAllLines(PrefsFile, SavedPrefs());
    }

    /// <summary>Plays from firstScene, one command a line, until the input ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output, string firstScene, IEnumerable<string> prefs = null)
    {
        // Set before anything is parsed or printed, so numbers such as 0.5 read and print with a
        // dot whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset must come before the saved settings are applied, because it clears PlayerPrefs. It
        // also drops the scenes and the Logged handlers, so Register and the subscription must
        // follow it.
        Engine.Reset();
        // Keeps only lines that split into exactly two parts on '=' and have an integer value.
        // 'volume = 3' sets volume to 3, while 'a=b=c' and 'x=1.5' are skipped.
        foreach (string[] pair in (prefs ?? new string[0]).Select(l => l.Split('=')).Where(p => p.Length == 2))
            if (int.TryParse(pair[1], out int value)) PlayerPrefs.SetInt(pair[0].Trim(), value);
        Scenes.Register();
        Engine.Logged += output.WriteLine;
        Engine.LoadScene(firstScene);
        string line;
        // Quit is tested before each read, so once the game quits no further lines are consumed.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            // A null separator splits on any whitespace. Blank lines leave no words, and lines
            // whose first word starts with '#' are ignored.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string answer = words.Length > 0 && !words[0].StartsWith("#") ? Command(words) : null;
            if (answer != null) output.WriteLine(answer);
        }
    }

    /// <summary>The settings as key=value lines, as the player keeps them between runs.</summary>
    public static IEnumerable<string> SavedPrefs() => PlayerPrefs.Entries.Select(e => $"{e.Key}={e.Value}");

    /// <summary>
    /// Returns text to print, or null on silent success. Only wait, tap and mouse run frames;
    /// press, release, click and turn just change state for the next frames that run.
    /// </summary>
    static string Command(string[] w)
    {
        string arg = w.Length > 1 ? w[1] : "";
        // The words after the command, or after the name for turn, become numbers, with NaN for
        // anything unparsable: 'turn player 0 90 0' gives {0, 90, 0}.
        float[] numbers = w.Skip(w[0] == "turn" ? 2 : 1).Select(s => float.TryParse(s, out float f) ? f : float.NaN).ToArray();
        // A case whose when clause fails, such as 'wait soon', falls through to the
        // unknown-command answer.
        bool numeric = numbers.Length > 0 && !numbers.Any(float.IsNaN);
        switch (w[0])
        {
            case "wait" when numeric:
                // Seconds become whole frames of 0.02 s each: 'wait 1' runs 50 frames and 'wait
                // 0.5' runs 25.
                Frames((int)Math.Round(numbers[0] / Engine.FrameTime));
                return null;
            case "press":
            case "release":
            case "tap":
                // Takes KeyCode member names, matched case-sensitively.
                if (!Enum.TryParse(arg, out KeyCode key)) return $"unknown key: {arg}";
                Input.SetKey(key, w[0] != "release");
                // A tap holds the key for one frame and releases it for another, so two frames
                // pass.
                if (w[0] == "tap")
                {
                    Frames(1);
                    Input.SetKey(key, false);
                    Frames(1);
                }
                return null;
            case "mouse" when numbers.Length == 2 && numeric:
                Input.MoveMouse(numbers[0], numbers[1]);
                Frames(1);
                return null;
            case "click":
                // Only active objects with this exact name qualify. A Button among them is
                // preferred; otherwise the first match gets OnMouseDown.
                List<GameObject> named = Engine.Objects.Where(o => o.name == arg && o.activeInHierarchy).ToList();
                Button button = named.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
                GameObject target = named.FirstOrDefault();
                if (button != null) button.onClick();
                else if (target != null) Engine.Click(target);
                else return $"nothing active to click: {arg}";
                return null;
            case "turn" when numbers.Length == 3 && numeric:
                GameObject turned = Named(arg);
                if (turned == null) return $"unknown name: {arg}";
                turned.transform.eulerAngles = new Vector3(numbers[0], numbers[1], numbers[2]);
                return null;
            case "show":
                GameObject shown = Named(arg);
                return shown == null ? $"unknown name: {arg}" : Show(shown);
            default:
                return $"unknown command: {string.Join(" ", w)}";
        }
    }

    /// <summary>
    /// Stops early once a frame sets quit, so a long wait cannot run past the end of the game.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>
    /// Matches the exact name on active and hidden objects alike; with duplicates, the first in
    /// scene order wins.
    /// </summary>
    static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static string Show(GameObject o)
    {
        var lines = new List<string>
        {
            $"{o.name}: {(o.activeInHierarchy ? "active" : "hidden")}, position {o.transform.position}, facing {o.transform.eulerAngles}"
        };
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type t = c.GetType();
            // Public fields include inherited ones, except those declared on UnityEngine.Object.
            // Only properties declared on the component's own class are listed; inherited ones are
            // left out.
            var values = t.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.DeclaringType != typeof(UnityEngine.Object))
                .Select(f => $"{f.Name}={Format(f.GetValue(c))}")
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Select(p => $"{p.Name}={Format(p.GetValue(c))}"));
            lines.Add($"  {t.Name}: {string.Join(", ", values)}");
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// Floats print with up to three decimals (2.5 as 2.5, 1/3 as 0.333), and strings are quoted
    /// with newlines escaped. References print their object's name, or none when they test false.
    /// Component and Material are matched before the general Object case.
    /// </summary>
    static string Format(object value)
    {
        switch (value)
        {
            case null: return "none";
            case float f: return f.ToString("0.###");
            case string s: return $"\"{s.Replace("\n", "\\n")}\"";
            case Component c: return c ? c.gameObject.name : "none";
            case Material m: return $"[{m}]";
            case UnityEngine.Object u: return u ? u.name : "none";
            default: return value.ToString();
        }
    }
}
