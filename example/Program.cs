// The start: builds the named scene as its Unity scene would hold it, runs frames, and reads one command a line.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Menu";
        var driver = new Driver();
        driver.Start(scene);
        Console.WriteLine("Scene " + Application.loadedLevelName + " started. Commands: " + Driver.Help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!driver.Do(line)) break;
        }
        Host.Quit();
        return 0;
    }
}
