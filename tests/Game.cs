// Starts a scene of the example as the user would, with the save folder in a fresh temporary directory.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static List<string> Log = new List<string>();

    /// <summary>Starts the scene; keep=true keeps the save folder of the previous start (a second run of the game).</summary>
    public static Driver Start(string scene, bool keep = false)
    {
        if (!keep || Host.PersistentDataPath == null)
            Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        string path = Host.PersistentDataPath;
        Log.Clear();
        var d = new Driver { Output = Log.Add };
        d.Start(scene, path);
        return d;
    }

    /// <summary>Where the user sees a world point: "X Y" for tap and swipe.</summary>
    public static string At(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        return (int)p.x + " " + (int)p.y;
    }

    /// <summary>Runs the commands and returns what the game printed on the console meanwhile (the stand-ins' logs).</summary>
    public static string Printed(Driver d, params string[] commands) => Printed(() => { foreach (string c in commands) d.Do(c); });

    /// <summary>Runs the action (a start, say) and returns what the game printed on the console meanwhile.</summary>
    public static string Printed(Action run)
    {
        var o = new StringWriter();
        TextWriter was = Console.Out;
        Console.SetOut(o);
        try { run(); }
        finally { Console.SetOut(was); }
        return o.ToString();
    }
}
