// The host's part: registers the scenes and prefabs, and turns a command line into the input Unity would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Driver keeps the shown cache between calls, so Start must run first: it loads the scene and its
/// PrintTexts records the starting texts that later Do calls compare against.
/// </summary>
public class Driver
{
    /// <summary>
    /// Printed after "Unknown command."; the aliases "press" and "exit" are accepted but not listed
    /// here.
    /// </summary>
    public const string Help = "click NAME | tap X Y | drag NAME TARGET | swipe X1 Y1 X2 Y2 | key KEYCODE | hold BUTTON | release BUTTON | axis NAME VALUE | wait SECONDS | quit";

    // Txt_Help_gui and Slider_Help poll every 0.15 s: a click or a tap runs long enough for them to show its result.
    const float LabelRefresh = 0.2f;

    /// <summary>
    /// Holds the last text printed for each Text. A Text not yet in the map counts as changed, so
    /// the first PrintTexts prints every text it finds.
    /// </summary>
    Dictionary<Text, string> shown = new Dictionary<Text, string>();
    /// <summary>
    /// Replaceable sink for all driver messages; it writes to the console unless reassigned.
    /// </summary>
    public Action<string> Output = Console.WriteLine;

    public void Start(string scene, string saveFolder = null)
    {
        // Both the default for new threads and the current thread use the invariant culture, so
        // game code that formats or parses numbers writes and reads "0.5" on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset();
        // A null saveFolder keeps the path that Host.Reset leaves.
        if (saveFolder != null) Host.PersistentDataPath = saveFolder;
        Scenes.RegisterAll();
        Host.LoadScene(scene);
        // Half a second of frames runs before the first print, so the texts that scene scripts set
        // in their first frames show up in the opening listing.
        Host.Run(0.5f);
        PrintTexts();
    }

    /// <summary>Runs one command; false on quit.</summary>
    public bool Do(string line)
    {
        // Empty entries are dropped, so repeated spaces do not shift the arguments; a blank line
        // does nothing and returns true.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // Only the command word is lowercased; object names and key names keep their case.
        switch (w[0].ToLowerInvariant())
        {
            case "quit": case "exit": return false;
            case "click": case "press":
                {
                    // The rest of the line is joined back together, so "click Main Camera" looks
                    // up "Main Camera". If the object is not found, no input is sent, but the
                    // texts are still printed.
                    GameObject go = Find(string.Join(" ", w.Skip(1)));
                    if (go != null) { Host.Click(go); Host.Run(LabelRefresh); }
                    break;
                }
            case "tap":
                {
                    // Missing arguments or non-numeric text throw from the indexer or float.Parse,
                    // and Do does not catch them.
                    Vector2 p = new Vector2(F(w[1]), F(w[2]));
                    // Press and release land in separate frames, so scripts see the mouse down for
                    // one stepped frame before it goes up.
                    Host.SetMouse(p, true); Host.Step();
                    Host.SetMouse(p, false); Host.Run(LabelRefresh);
                    break;
                }
            case "swipe":
                {
                    Vector2 a = new Vector2(F(w[1]), F(w[2])), b = new Vector2(F(w[3]), F(w[4]));
                    Host.SetMouse(a, true); Host.Step();
                    // The mouse stays down through ten more frames at i/10 of the way. For (0,0)
                    // to (100,0), the steps are x = 10, 20 … 100, and the release follows at b.
                    for (int i = 1; i <= 10; i++) { Host.SetMouse(Vector2.Lerp(a, b, i / 10f), true); Host.Step(); }
                    Host.SetMouse(b, false); Host.Run(0.1f);
                    break;
                }
            case "drag":
                {
                    // Each name here is a single word, because drag does not join the remaining
                    // words.
                    GameObject card = Find(w[1]), target = Find(w[2]);
                    if (card != null && target != null) { Host.DragTo(card, target, Vector2.zero); Host.Run(0.1f); }
                    break;
                }
            case "key":
                {
                    // ignoreCase is true, so "space" parses as KeyCode.Space; an unknown name
                    // throws ArgumentException.
                    KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
                    Host.SetKey(k, true); Host.Step();
                    Host.SetKey(k, false); Host.Run(0.1f);
                    break;
                }
            // The button is set both in ETCInput and in the host's input, so scripts that read
            // either one see it.
            case "hold": ETCInput.SetButton(w[1], true); Host.SetButton(w[1], true); Host.Run(0.1f); break;
            case "release": ETCInput.SetButton(w[1], false); Host.SetButton(w[1], false); Host.Run(0.1f); break;
            case "axis": Host.SetAxis(w[1], F(w[2])); ETCInput.SetAxis(w[1], F(w[2])); Host.Run(0.1f); break;
            case "wait": Host.Run(F(w[1])); break;
            // Returns before PrintTexts, so an unknown command prints only the help line.
            default: Output("Unknown command. " + Help); return true;
        }
        PrintTexts();
        return true;
    }

    GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so a deactivated object reports "No object
        // named".
        GameObject go = GameObject.Find(name);
        if (go == null) Output("No object named " + name);
        return go;
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Prints the UI texts that changed since the last command.</summary>
    public void PrintTexts()
    {
        // FindObjectsOfType returns only active Text components, so a hidden Text is skipped until
        // it is active again.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            // A null text is treated as "", so it is printed once as empty rather than on every
            // call.
            string now = t.text ?? "";
            if (!shown.TryGetValue(t, out string before) || before != now)
            {
                shown[t] = now;
                Transform p = t.transform.parent;
                // Labels each text with its parent's name, for example "[Canvas/txt_score] 10".
                Output("[" + (p != null ? p.name + "/" : "") + t.gameObject.name + "] " + now);
            }
        }
    }
}
