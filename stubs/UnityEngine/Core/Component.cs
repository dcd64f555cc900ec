// Engine stand-in (Unity): Component, Behaviour, MonoBehaviour (Invoke, coroutines), ScriptableObject, and the attributes scripts put on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public partial class Component : Object {
  internal GameObject _gameObject;
  internal bool awoken, enabledState, started;

  public GameObject gameObject { get => _gameObject; internal set => _gameObject = value; }
  public Transform transform => _gameObject?._transform;
  public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }
  public bool CompareTag(string t) => _gameObject.tag == t;

  public T GetComponent<T>() => _gameObject.GetComponent<T>();
  public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
  public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();
  public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>();
  public T[] GetComponentsInChildren<T>(bool includeInactive) => _gameObject.GetComponentsInChildren<T>(includeInactive);
  public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();

  public void BroadcastMessage(string methodName, SendMessageOptions options) => _gameObject.BroadcastMessage(methodName, options);
  public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => _gameObject.BroadcastMessage(methodName, parameter, options);
}

public partial class Behaviour : Component {
  internal bool _enabled = true;
  public bool enabled {
    get => _enabled;
    set { if (_enabled == value) return; _enabled = value; Engine.EnabledChanged(this); }
  }
  public bool isActiveAndEnabled => _enabled && _gameObject != null && _gameObject.activeInHierarchy;
}

public partial class MonoBehaviour : Behaviour {
  public static void print(object message) => Debug.Log(message);

  // ---- Invoke on game time ----
  public void Invoke(string methodName, float time) => Scheduler.AddInvoke(this, methodName, time, -1f);
  public void InvokeRepeating(string methodName, float time, float repeatRate) => Scheduler.AddInvoke(this, methodName, time, repeatRate);
  public void CancelInvoke() => Scheduler.invokes.RemoveAll(i => i.owner == (object)this);
  public void CancelInvoke(string methodName) => Scheduler.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
  public bool IsInvoking(string methodName) => Scheduler.invokes.Any(i => i.owner == (object)this && i.method == methodName);

  // ---- coroutines ----
  public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine, null);
  public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
  public Coroutine StartCoroutine(string methodName, object value) {
    var m = Engine.FindMethod(GetType(), methodName, value, out bool withArg);
    if (m is null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
    var e = m.Invoke(this, withArg ? new[] { value } : null) as IEnumerator;
    return e is null ? null : Scheduler.Start(this, e, methodName);
  }
  public void StopCoroutine(string methodName) { foreach (var c in Scheduler.coroutines) if (c.owner == (object)this && c.methodName == methodName) c.done = true; }
}

public partial class ScriptableObject : Object {
  public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
  /// <summary>
  /// Only the constructor runs here; Unity's CreateInstance also calls the new object's Awake and
  /// OnEnable.
  /// </summary>
  public static ScriptableObject CreateInstance(Type type) { var s = (ScriptableObject)Activator.CreateInstance(type, true); s._name = ""; return s; }
}

public class AddComponentMenu : System.Attribute { public AddComponentMenu(string s){} }
public class ContextMenuItem : System.Attribute { public ContextMenuItem(string a, string b){} }
public class ExecuteInEditMode : System.Attribute {}
public class HeaderAttribute : System.Attribute { public HeaderAttribute(string s){} }
public class HideInInspector : System.Attribute {}
public class RequireComponent : System.Attribute { internal System.Type[] types; public RequireComponent(System.Type t, System.Type u){ types = new[]{t, u}; } }
public class SerializeField : System.Attribute {}
}
