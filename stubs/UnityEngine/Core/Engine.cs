// Engine stand-in (Unity): the object registry, lifecycle messages by reflection, destruction, the frame loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
internal static class Engine {
  internal static List<GameObject> objects = new List<GameObject>();
  internal static List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
  internal static int building;

  internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.IsAsset).ToList();

  internal static IEnumerable<Object> FindAll(Type type) {
    if (typeof(GameObject).IsAssignableFrom(type))
      return SceneObjects().Where(g => g.activeInHierarchy).Cast<Object>().ToList();
    var list = new List<Object>();
    foreach (var g in SceneObjects()) {
      if (!g.activeInHierarchy) continue;
      foreach (var c in g.components)
        if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
    }
    return list;
  }

  // ---- reflection ----
  static readonly Dictionary<(Type, string), MethodInfo> cache = new();
  const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

  // A parameterless method named `name` anywhere in the type's hierarchy (private too).
  internal static MethodInfo Lifecycle(Type t, string name) {
    if (cache.TryGetValue((t, name), out var m)) return m;
    for (var tt = t; tt is not null && tt != typeof(Object); tt = tt.BaseType) {
      m = tt.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0 && !x.IsGenericMethodDefinition);
      if (m is not null) break;
    }
    cache[(t, name)] = m;
    return m;
  }

  // A method named `name` that takes `arg` (if one is given and it fits) or nothing.
  internal static MethodInfo FindMethod(Type t, string name, object arg, out bool withArg) {
    for (var tt = t; tt is not null && tt != typeof(Object); tt = tt.BaseType) {
      var ms = tt.GetMethods(All).Where(x => x.Name == name && !x.IsGenericMethodDefinition).ToArray();
      if (ms.Length == 0) continue;
      if (arg is not null) {
        var one = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
        if (one is not null) { withArg = true; return one; }
      }
      var zero = ms.FirstOrDefault(x => x.GetParameters().Length == 0);
      if (zero is not null) { withArg = false; return zero; }
      var anyOne = ms.FirstOrDefault(x => x.GetParameters().Length == 1);
      if (anyOne is not null && arg is null) {
        var pt = anyOne.GetParameters()[0].ParameterType;
        if (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) { withArg = true; return anyOne; }
      }
      if (anyOne is not null && arg is not null) {
        var pt = anyOne.GetParameters()[0].ParameterType;
        try { var conv = Convert.ChangeType(arg, pt); if (conv is not null) { withArg = true; return anyOne; } } catch { }
      }
    }
    withArg = false;
    return null;
  }

  internal static object Call(object target, MethodInfo m, object[] args) {
    try { return m.Invoke(target, args); }
    catch (TargetInvocationException e) { LogException(e.InnerException ?? e); return null; }
    catch (ArgumentException e) { LogException(e); return null; }
  }
  internal static void LogException(Exception e) => Console.Out.WriteLine("Error: " + e);

  // Calls a lifecycle message; starts a coroutine if it returns IEnumerator.
  internal static void Send(Component c, string name) {
    if (c.destroyed) return;
    var m = Lifecycle(c.GetType(), name);
    if (m is null) return;
    var r = Call(c, m, null);
    if (r is IEnumerator e && c is MonoBehaviour mb && !c.destroyed) Scheduler.Start(mb, e, null);
  }

  // SendMessage on one object: every component with that method gets it.
  internal static bool Message(GameObject g, string name, object arg) {
    if (g is null || g.destroyed || !g.activeInHierarchy) return false;
    bool got = false;
    foreach (var c in g.components.ToArray()) {
      if (c.destroyed) continue;
      var m = FindMethod(c.GetType(), name, arg, out bool withArg);
      if (m is null) continue;
      got = true;
      object[] args = null;
      if (withArg) {
        var pt = m.GetParameters()[0].ParameterType;
        args = new[] { arg is null || pt.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, pt) };
      }
      var r = Call(c, m, args);
      if (r is IEnumerator e && c is MonoBehaviour mb) Scheduler.Start(mb, e, null);
    }
    return got;
  }
  internal static void CheckReceiver(bool got, string name, SendMessageOptions options) {
    if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError($"SendMessage {name} has no receiver!");
  }

  // ---- activation ----
  static bool IsEnabled(Component c) => c is not Behaviour b || b._enabled;

  // Awake + OnEnable for every component of a live object below root (or just component `only`).
  internal static void Activate(GameObject root, Component only = null) {
    if (building > 0 || root.IsAsset) return;
    var objs = only is null ? root.SelfAndDescendants(false).ToList() : new List<GameObject> { root };
    foreach (var g in objs) {
      if (!g.Live) continue;
      foreach (var c in (only is null ? g.components.ToArray() : new[] { only })) {
        if (c.destroyed || !g.Live) continue;
        if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
        if (!c.destroyed && g.Live && IsEnabled(c) && !c.enabledState) { c.enabledState = true; Send(c, "OnEnable"); }
      }
    }
  }
  // OnDisable for components of objects below root that are no longer active; their coroutines stop.
  internal static void Deactivate(GameObject root) {
    foreach (var g in root.SelfAndDescendants(true).ToList()) {
      if (g.activeInHierarchy && !g.destroyed) continue;
      foreach (var c in g.components.ToArray()) {
        if (c.enabledState) { c.enabledState = false; Send(c, "OnDisable"); }
        if (c is MonoBehaviour mb) Scheduler.StopAll(mb);
      }
    }
  }
  internal static void EnabledChanged(Behaviour b) {
    if (b._gameObject is null || !b.awoken || !b._gameObject.Live) return;
    if (b._enabled && !b.enabledState) { b.enabledState = true; Send(b, "OnEnable"); }
    else if (!b._enabled && b.enabledState) { b.enabledState = false; Send(b, "OnDisable"); }
  }

  internal static Transform ReplaceTransform(GameObject g, Type type) {
    var old = g._transform;
    if (type.IsInstanceOfType(old)) return old;
    var t = (Transform)Activator.CreateInstance(type, true);
    t.gameObject = g;
    t._localPosition = old._localPosition; t._localRotation = old._localRotation; t._localScale = old._localScale;
    t._parent = old._parent;
    if (old._parent is not null) { int i = old._parent.children.IndexOf(old); old._parent.children[i] = t; }
    t.children = old.children;
    foreach (var c in t.children) c._parent = t;
    g.components[g.components.IndexOf(old)] = t;
    g._transform = t;
    old.destroyed = true;
    return t;
  }

  // ---- destruction ----
  internal static void DestroyNow(Object obj) {
    if (obj is null || obj.destroyed) return;
    if (obj is GameObject g) DestroyGameObject(g);
    else if (obj is Transform t) Debug.LogError("Destroying the transform component is not allowed.");
    else if (obj is Component c) {
      if (c.enabledState) { c.enabledState = false; Send(c, "OnDisable"); }
      if (c.awoken) Send(c, "OnDestroy");
      c.destroyed = true;
      c._gameObject?.components.Remove(c);
    }
    else obj.destroyed = true;
  }
  static void DestroyGameObject(GameObject g) {
    if (g.destroyed) return;
    var all = g.SelfAndDescendants(true).ToList();
    foreach (var x in all)
      foreach (var c in x.components.ToArray())
        if (c.enabledState) { c.enabledState = false; Send(c, "OnDisable"); }
    foreach (var x in all)
      foreach (var c in x.components.ToArray())
        if (c.awoken) Send(c, "OnDestroy");
    g._transform._parent?.children.Remove(g._transform);
    g._transform._parent = null;
    foreach (var x in all) {
      x.destroyed = true;
      foreach (var c in x.components) c.destroyed = true;
    }
    objects.RemoveAll(o => o.destroyed);
  }

  // ---- the frame ----
  internal static void RunStarts() {
    foreach (var g in SceneObjects().ToList()) {
      if (!g.Live) continue;
      foreach (var c in g.components.ToArray())
        if (c.awoken && !c.started && !c.destroyed && IsEnabled(c) && g.Live) { c.started = true; Send(c, "Start"); }
    }
  }
  static void Broadcast(string name) {
    foreach (var g in SceneObjects().ToList()) {
      if (!g.Live) continue;
      foreach (var c in g.components.ToArray())
        if (c.started && !c.destroyed && IsEnabled(c) && g.Live) Send(c, name);
    }
  }
  internal static void SendAll(string name, object arg) {
    foreach (var g in SceneObjects().ToList()) Message(g, name, arg);
  }

  internal static void Step(float dt) {
    Input.NewFrame();
    Time.frameCount++;
    Time.unscaledDeltaTime = dt;
    Time.realtimeSinceStartup += dt;
    Time.deltaTime = dt;
    float frameTime = Time.time + Time.deltaTime;
    RunStarts();
    // fixed steps
    float saveDt = Time.deltaTime;
    // Fixed steps catch up with no cap on how many run in one frame, unlike Unity, which limits
    // the catch-up through Time.maximumDeltaTime, so a single large dt here runs every FixedUpdate
    // that falls due.
    while (Time.fixedTime + Time.fixedDeltaTime <= frameTime + 1e-5f) {
      Time.fixedTime += Time.fixedDeltaTime;
      Time.time = Time.fixedTime;
      Time.deltaTime = Time.fixedDeltaTime;
      Broadcast("FixedUpdate");
      Host.RaiseFixedStep();
      Scheduler.Resume(Scheduler.Phase.Fixed);
      RunStarts();
    }
    Time.deltaTime = saveDt;
    // smoothDeltaTime is just the raw frame dt in this stub, whereas Unity reports a smoothed
    // average over recent frames.
    Time.smoothDeltaTime = saveDt;
    Time.time = frameTime;
    Time.timeSinceLevelLoad += Time.deltaTime;
    Host.RaisePreUpdate();
    Broadcast("Update");
    Scheduler.RunInvokes();
    Scheduler.Resume(Scheduler.Phase.Update);
    Host.RaisePostUpdate();
    Broadcast("LateUpdate");
    Scheduler.Resume(Scheduler.Phase.EndOfFrame);
    EndOfFrame();
  }

  internal static void EndOfFrame() {
    var due = pendingDestroy.Where(p => p.time <= Time.time + 1e-5f).ToList();
    pendingDestroy.RemoveAll(p => due.Contains(p));
    foreach (var p in due) DestroyNow(p.obj);
    while (SceneManagement.SceneManager.pending.Count > 0) {
      var (name, mode) = SceneManagement.SceneManager.pending[0];
      SceneManagement.SceneManager.pending.RemoveAt(0);
      LoadScene(name, mode);
    }
  }

  // ---- scenes ----
  internal static List<(string name, Action build)> scenes = new();

  internal static void LoadScene(string name, SceneManagement.LoadSceneMode mode) {
    int index = scenes.FindIndex(s => s.name == name);
    if (index < 0) { Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings"); return; }
    if (mode == SceneManagement.LoadSceneMode.Single) {
      foreach (var g in SceneObjects().Where(g => g._transform._parent is null && !g.keepOnLoad).ToList()) DestroyNow(g);
      pendingDestroy.RemoveAll(p => p.obj.destroyed);
      Application.loadedLevelName = name;
      Application.loadedLevel = index;
      Time.timeSinceLevelLoad = 0f;
    }
    var before = new HashSet<GameObject>(objects);
    building++;
    try { scenes[index].build(); }
    catch (Exception e) { LogException(e); }
    finally { building--; }
    var created = objects.Where(g => !before.Contains(g) && !g.destroyed && !g.IsAsset).Select(g => g._transform.root.gameObject).Distinct().ToList();
    foreach (var g in created) Activate(g);
    SendAll("OnLevelWasLoaded", index);
  }
}
}
