using System.IO;
using UnityEngine;

/// <summary>Plays commands through the example host, as a player would type them, and returns what it printed.</summary>
static class Play
{
    public static string From(string scene, string commands, string[] prefs = null)
    {
        var output = new StringWriter();
        Host.Run(new StringReader(commands), output, scene, prefs);
        return output.ToString();
    }

    public static GameObject Object(string name) => System.Linq.Enumerable.First(Engine.Objects, o => o.name == name);
}
