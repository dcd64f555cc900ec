// Engine stand-in (Unity): Object base class — null semantics, Instantiate, Destroy, DontDestroyOnLoad, FindObjectsOfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
public partial class Object {
  internal string _name = "";
  internal bool destroyed;
  internal static int nextId = 1;
  internal int instanceId = nextId++;

  public string name {
    get => this is Component c ? (c.gameObject is null ? _name : c.gameObject._name) : _name;
    set { if (this is Component c && c.gameObject is not null) c.gameObject._name = value; else _name = value; }
  }

  public int GetInstanceID() => instanceId;

  public override string ToString() => $"{name} ({GetType().FullName})";

  static bool IsNull(Object o) => o is null || o.destroyed;
  public static bool operator ==(Object a, Object b) {
    bool an = IsNull(a), bn = IsNull(b);
    if (an || bn) return an && bn;
    return ReferenceEquals(a, b);
  }
  public static bool operator !=(Object a, Object b) => !(a == b);
  public static implicit operator bool(Object o) => !IsNull(o);
  public override bool Equals(object o) => o is Object ob ? this == ob : (o is null && destroyed);
  public override int GetHashCode() => instanceId;

  // ---- Instantiate ----
  public static Object Instantiate(Object original) => Cloner.Clone(original, null, null, null, false);
  public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation, null, false);
  public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null, false);
  public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, position, rotation, null, false);
  public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, null, null, parent, false);

  // ---- Destroy ----
  public static void Destroy(Object obj) => Destroy(obj, 0f);
  public static void Destroy(Object obj, float t) {
    if (IsNull(obj)) return;
    Engine.pendingDestroy.Add((obj, Time.time + t));
  }
  public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

  public static void DontDestroyOnLoad(Object target) {
    GameObject go = target as GameObject ?? (target as Component)?.gameObject;
    if (go is null) return;
    // Marks the root even when given a child, where Unity only warns that this works for root
    // objects.
    go.transform.root.gameObject.keepOnLoad = true;
  }

  // ---- Finding ----
  public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
  public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll(typeof(T)).Cast<T>().ToArray();
}
}
