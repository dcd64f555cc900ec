// Engine stand-in (Unity): GameObject — name, tag, layer, activation, components, finding and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
public partial class GameObject : Object {
  internal List<Component> components = new List<Component>();
  internal Transform _transform;
  internal bool _activeSelf = true;
  internal bool isAssetRoot;
  internal bool keepOnLoad;
  /// <summary>
  /// Any string is accepted as a tag and CompareTag is a plain string comparison, unlike Unity,
  /// which reports an error for a tag that is not defined in the tag manager.
  /// </summary>
  public string tag = "Untagged";
  /// <summary>
  /// Any int is stored as the layer with no range check, unlike Unity, which reports an error for a
  /// layer outside 0 to 31.
  /// </summary>
  public int layer;

  public GameObject() : this("New Game Object") {}
  public GameObject(string name) : this(name, false) {}
  internal GameObject(string name, bool asset, Type transformType = null) {
    _name = name;
    isAssetRoot = asset;
    var t = (Transform)Activator.CreateInstance(transformType ?? typeof(Transform), true);
    t.gameObject = this;
    _transform = t;
    components.Add(t);
    Engine.objects.Add(this);
  }

  public Transform transform => _transform;
  public GameObject gameObject => this;
  public bool CompareTag(string t) => tag == t;

  // An asset is a prefab root (or below one): not in the scene.
  internal bool IsAsset => _transform.root.gameObject.isAssetRoot;
  internal bool Live => !destroyed && !IsAsset && activeInHierarchy;

  public bool activeSelf => _activeSelf;
  public bool activeInHierarchy {
    get {
      for (var t = _transform; t is not null; t = t.parent) if (!t.gameObject._activeSelf) return false;
      return true;
    }
  }

  public void SetActive(bool value) {
    if (_activeSelf == value || destroyed) return;
    _activeSelf = value;
    if (value) Engine.Activate(this); else Engine.Deactivate(this);
  }

  // ---- components ----
  public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
  public Component AddComponent(Type type) {
    foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
      foreach (var req in r.types) if (req != null && GetComponent(req) is null) AddComponent(req);
    if (typeof(Transform).IsAssignableFrom(type)) return Engine.ReplaceTransform(this, type);
    Component c;
    try { c = (Component)Activator.CreateInstance(type, true); }
    catch (MissingMethodException) { c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
    c.gameObject = this;
    components.Add(c);
    if (Live && Engine.building == 0) Engine.Activate(this, c);
    return c;
  }

  public T GetComponent<T>() {
    foreach (var c in components) if (c is T t && !c.destroyed) return t;
    return default;
  }
  public Component GetComponent(Type type) {
    foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
    return null;
  }
  public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

  internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive) {
    if (!includeInactive && !activeInHierarchy) yield break;
    yield return this;
    foreach (var ch in _transform.children.ToArray())
      foreach (var g in ch.gameObject.SelfAndDescendants(includeInactive)) yield return g;
  }

  public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
  public T GetComponentInChildren<T>(bool includeInactive) {
    foreach (var g in SelfAndDescendants(includeInactive)) { var c = g.GetComponent<T>(); if (c != null) return c; }
    return default;
  }
  public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
  public T[] GetComponentsInChildren<T>(bool includeInactive) => SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();

  public T GetComponentInParent<T>() {
    for (var t = _transform; t is not null; t = t.parent) {
      if (!t.gameObject.activeInHierarchy) continue;
      var c = t.gameObject.GetComponent<T>(); if (c != null) return c;
    }
    return default;
  }

  // ---- finding ----
  public static GameObject Find(string name) {
    if (string.IsNullOrEmpty(name)) return null;
    bool rootOnly = name.StartsWith("/");
    var parts = name.TrimStart('/').Split('/');
    foreach (var g in Engine.SceneObjects()) {
      if (!g.activeInHierarchy || g._name != parts[0]) continue;
      if (rootOnly && g._transform.parent is not null) continue;
      if (parts.Length == 1) return g;
      var t = g._transform.Find(string.Join("/", parts.Skip(1)));
      if (t is not null && t.gameObject.activeInHierarchy) return t.gameObject;
    }
    return null;
  }
  public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
  public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

  // ---- messages ----
  public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
  public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
  public void SendMessage(string methodName, object value, SendMessageOptions options) {
    bool got = Engine.Message(this, methodName, value);
    Engine.CheckReceiver(got, methodName, options);
  }
  public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
  public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) {
    bool got = false;
    foreach (var g in SelfAndDescendants(false).ToList()) got |= Engine.Message(g, methodName, parameter);
    Engine.CheckReceiver(got, methodName, options);
  }
}

public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
