// Engine stand-in (Unity): Time, Application, Resources, Debug, Screen and SceneManager.
using System;
using System.Collections.Generic;

namespace UnityEngine {
public static class Time {
  public static float time { get; internal set; }
  public static float deltaTime { get; internal set; }
  internal static float unscaledDeltaTime;
  public static float smoothDeltaTime { get; internal set; }
  public static float fixedDeltaTime { get; set; } = 0.02f;
  internal static float fixedTime { get; set; }
  public static int frameCount { get; internal set; }
  public static float timeSinceLevelLoad { get; internal set; }
  /// <summary>
  /// Advances only by the simulated dt in Step, not by wall-clock time as in Unity.
  /// </summary>
  public static float realtimeSinceStartup { get; internal set; }
  internal static void Reset() {
    time = deltaTime = unscaledDeltaTime = smoothDeltaTime = fixedTime = timeSinceLevelLoad = realtimeSinceStartup = 0f;
    fixedDeltaTime = 0.02f; frameCount = 0;
  }
}

public static class Application {
  public static string persistentDataPath => Host.PersistentDataPath;
  public static int targetFrameRate { get; set; } = -1;
  public static string loadedLevelName { get; internal set; } = "";
  internal static int loadedLevel;
  internal static List<string> openedUrls = new List<string>();
  /// <summary>
  /// Only records and prints the URL, while Unity opens it.
  /// </summary>
  public static void OpenURL(string url) { openedUrls.Add(url); Console.Out.WriteLine("OpenURL: " + url); }
  public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
}

public static class Resources {
  internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
  public static Object Load(string path) => assets.TryGetValue(path, out var o) && o ? o : null;
}

public static class Debug {
  public static void Log(object message) => Console.Out.WriteLine(Str(message));
  public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Str(message));
  public static void LogError(object message) => Console.Out.WriteLine("Error: " + Str(message));
  /// <summary>
  /// Draws nothing here, while Unity draws the line in the Scene view.
  /// </summary>
  public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) {}
  static string Str(object m) => m is null ? "Null" : m is Object o && !o ? "null" : m.ToString();
}

public static class Screen {
  /// <summary>
  /// Fixed at 1280 by 720 in this stub, while Unity reports the actual screen or window size.
  /// </summary>
  public static int width => 1280;
  public static int height => 720;
}
}

namespace UnityEngine.SceneManagement {
public enum LoadSceneMode { Single = 0, Additive = 1 }
public partial class SceneManager {
  internal static List<(string, LoadSceneMode)> pending = new List<(string, LoadSceneMode)>();
  public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
  public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode));
}
}
