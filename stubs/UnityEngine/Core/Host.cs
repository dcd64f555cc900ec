// Engine stand-in (Unity): the host's side of the engine — scenes, resources, prefabs, frames, input.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
public static partial class Host {
  static string persistentDataPath;

  // Destroys everything, clears scenes, resources, input and time; raises Resetting.
  public static void Reset() {
    foreach (var g in Engine.objects.ToList()) if (!g.destroyed && g._transform._parent is null && !g.IsAsset) Engine.DestroyNow(g);
    foreach (var g in Engine.objects.ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
    foreach (var r in Resources.assets.Values) if (r is not null) r.destroyed = true;
    Engine.objects.Clear();
    Engine.pendingDestroy.Clear();
    Engine.scenes.Clear();
    Engine.building = 0;
    SceneManagement.SceneManager.pending.Clear();
    Resources.assets.Clear();
    Scheduler.Clear();
    Input.Clear();
    Time.Reset();
    Application.loadedLevelName = ""; Application.loadedLevel = 0; Application.targetFrameRate = -1;
    Application.openedUrls.Clear();
    Resetting?.Invoke();
  }

  // What LoadScene(name) builds; scenes get build indexes in the order they are registered.
  public static void RegisterScene(string name, Action build) {
    int i = Engine.scenes.FindIndex(s => s.name == name);
    if (i >= 0) Engine.scenes[i] = (name, build); else Engine.scenes.Add((name, build));
  }

  // What Resources.Load(path) returns.
  public static void RegisterResource(string path, Object asset) => Resources.assets[path] = asset;

  // An asset GameObject: not in the scene, gets no messages, not found by Find; Instantiate clones it into the scene.
  public static GameObject CreatePrefab(string name) => new GameObject(name, true);

  // Immediate load (used for the start).
  public static void LoadScene(string name) => Engine.LoadScene(name, SceneManagement.LoadSceneMode.Single);

  // One frame.
  public static void Step(float dt = 1f / 60f) => Engine.Step(dt);

  // Frames until that much time has passed.
  public static void Run(float seconds, float dt = 1f / 60f) {
    int frames = Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4));
    for (int i = 0; i < frames; i++) Step(dt);
  }

  // Sends OnApplicationQuit, then destroys the scene.
  public static void Quit() {
    Engine.SendAll("OnApplicationQuit", null);
    foreach (var g in Engine.SceneObjects().Where(g => g._transform._parent is null).ToList()) Engine.DestroyNow(g);
  }

  public static string PersistentDataPath {
    get => persistentDataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityGame");
    set => persistentDataPath = value;
  }

  public static void SetKey(KeyCode key, bool down) => Input.SetKey(key, down);
  public static void SetButton(string name, bool down) => Input.SetButton(name, down);
  public static void SetAxis(string name, float value) => Input.axes[name] = value;
  public static void SetMouse(Vector2 position, bool down) => Input.SetMouse(position, down);

  internal static event Action FixedStep;
  internal static event Action PreUpdate;
  internal static event Action PostUpdate;
  internal static event Action Resetting;
  internal static void RaiseFixedStep() => FixedStep?.Invoke();
  internal static void RaisePreUpdate() => PreUpdate?.Invoke();
  internal static void RaisePostUpdate() => PostUpdate?.Invoke();
}
}
