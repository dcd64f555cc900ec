// Engine stand-in (Unity): coroutines (yield instructions) and the Invoke scheduler, both on game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
public class YieldInstruction {}
public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
public sealed class WaitForEndOfFrame : YieldInstruction {}
public sealed class WaitForFixedUpdate : YieldInstruction {}
public abstract class CustomYieldInstruction : IEnumerator {
  public abstract bool keepWaiting { get; }
  public object Current => null;
  public bool MoveNext() => keepWaiting;
  public void Reset() {}
}

public sealed class Coroutine : YieldInstruction {
  internal MonoBehaviour owner;
  internal IEnumerator root;
  internal string methodName;
  internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
  internal bool done;
  // what it waits for
  internal Scheduler.Phase phase = Scheduler.Phase.Update;
  internal int afterFrame;          // resume only in a later frame than this
  internal float untilTime = -1f;   // WaitForSeconds
  internal Coroutine waitFor;       // a nested coroutine
  internal CustomYieldInstruction custom;
}

internal static class Scheduler {
  internal enum Phase { Fixed, Update, EndOfFrame }
  internal static List<Coroutine> coroutines = new List<Coroutine>();

  internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName) {
    if (routine is null) return null;
    if (owner._gameObject is null || !owner._gameObject.activeInHierarchy) {
      Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
      return null;
    }
    var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
    c.stack.Push(routine);
    coroutines.Add(c);
    Advance(c);
    return c;
  }

  internal static void StopAll(MonoBehaviour owner) { foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true; }

  // Runs the coroutine until its next yield and records what it waits for.
  static void Advance(Coroutine c) {
    while (!c.done) {
      if (c.owner is null || c.owner.destroyed) { c.done = true; break; }
      var e = c.stack.Peek();
      bool more;
      try { more = e.MoveNext(); }
      catch (Exception ex) { Engine.LogException(ex); c.done = true; break; }
      if (!more) {
        c.stack.Pop();
        if (c.stack.Count == 0) { c.done = true; break; }
        continue;
      }
      var y = e.Current;
      c.phase = Phase.Update; c.afterFrame = Time.frameCount; c.untilTime = -1f; c.waitFor = null; c.custom = null;
      switch (y) {
        case WaitForSeconds w: c.untilTime = Time.time + w.seconds; break;
        case WaitForEndOfFrame: c.phase = Phase.EndOfFrame; c.afterFrame = Time.frameCount - 1; break;
        case WaitForFixedUpdate: c.phase = Phase.Fixed; c.afterFrame = int.MinValue; break;
        case Coroutine other: c.waitFor = other; break;
        case CustomYieldInstruction cy: c.custom = cy; c.afterFrame = Time.frameCount - 1; break;
        case IEnumerator nested: c.waitFor = Start(c.owner, nested, null); break;
      }
      if (c.waitFor is not null && c.waitFor.done) continue;
      if (c.custom is not null && !c.custom.keepWaiting) continue;
      break;
    }
  }

  static bool Ready(Coroutine c, Phase phase) {
    if (c.phase != phase) return false;
    if (Time.frameCount <= c.afterFrame) return false;
    if (c.untilTime >= 0f && Time.time + 1e-5f < c.untilTime) return false;
    if (c.waitFor is not null && !c.waitFor.done) return false;
    if (c.custom is not null && c.custom.keepWaiting) return false;
    return true;
  }

  internal static void Resume(Phase phase) {
    foreach (var c in coroutines.ToList()) {
      if (c.done) continue;
      if (c.owner is null || c.owner.destroyed) { c.done = true; continue; }
      if (Ready(c, phase)) Advance(c);
    }
    coroutines.RemoveAll(c => c.done);
  }

  // ---- Invoke ----
  internal class Invocation { internal MonoBehaviour owner; internal string method; internal float time; internal float rate; }
  internal static List<Invocation> invokes = new List<Invocation>();

  internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
    invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + delay, rate = rate });

  internal static void RunInvokes() {
    foreach (var i in invokes.ToList()) {
      if (!invokes.Contains(i)) continue;
      if (i.owner is null || i.owner.destroyed) { invokes.Remove(i); continue; }
      if (Time.time + 1e-5f < i.time) continue;
      if (i.rate > 0f) i.time += i.rate; else invokes.Remove(i);
      var m = Engine.Lifecycle(i.owner.GetType(), i.method);
      if (m is null) { Debug.LogError($"Trying to Invoke method: {i.owner.GetType().Name}.{i.method} couldn't be called."); continue; }
      Engine.Call(i.owner, m, null);
    }
  }

  internal static void Clear() { coroutines.Clear(); invokes.Clear(); }
}
}
