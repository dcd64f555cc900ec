// Engine stand-in (Unity): Transform hierarchy with local/world position, rotation and scale math; RectTransform; Space.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
public enum Space { World, Self }

public partial class Transform : Component, IEnumerable {
  internal Vector3 _localPosition = Vector3.zero;
  internal Quaternion _localRotation = Quaternion.identity;
  internal Vector3 _localScale = Vector3.one;
  internal Transform _parent;
  internal List<Transform> children = new List<Transform>();

  public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

  // ---- hierarchy ----
  public Transform parent { get => _parent; set => SetParent(value, true); }
  public Transform root { get { var t = this; while (t._parent is not null) t = t._parent; return t; } }
  public int childCount => children.Count;
  public Transform GetChild(int index) => children[index];
  public void SetParent(Transform p) => SetParent(p, true);
  public void SetParent(Transform p, bool worldPositionStays) {
    if (ReferenceEquals(p, _parent)) return;
    for (var t = p; t is not null; t = t._parent) if (ReferenceEquals(t, this)) return;
    Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
    bool wasActive = gameObject.activeInHierarchy;
    _parent?.children.Remove(this);
    _parent = p;
    p?.children.Add(this);
    if (worldPositionStays) {
      position = wp; rotation = wr;
      if (p is not null) { var ps = p.lossyScale; _localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z)); }
      else _localScale = ws;
    }
    bool nowActive = gameObject.activeInHierarchy;
    if (wasActive != nowActive) { if (nowActive) Engine.Activate(gameObject); else Engine.Deactivate(gameObject); }
  }
  static float Div(float a, float b) => b == 0f ? 0f : a / b;

  public Transform Find(string n) {
    Transform cur = this;
    foreach (var part in n.Split('/')) {
      if (part == "") continue;
      Transform found = null;
      foreach (var c in cur.children) if (c.gameObject._name == part) { found = c; break; }
      if (found is null) return null;
      cur = found;
    }
    return cur;
  }
  public int GetSiblingIndex() => _parent is null ? 0 : _parent.children.IndexOf(this);
  public void SetSiblingIndex(int index) {
    if (_parent is null) return;
    var l = _parent.children; l.Remove(this);
    l.Insert(Math.Clamp(index, 0, l.Count), this);
  }

  // ---- local values ----
  public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
  public Vector3 localScale { get => _localScale; set => _localScale = value; }
  public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }

  // ---- world values ----
  public Vector3 position {
    get => _parent is null ? _localPosition : _parent.TransformPoint(_localPosition);
    set => _localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
  }
  public Quaternion rotation {
    get => _parent is null ? _localRotation : _parent.rotation * _localRotation;
    set => _localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
  }
  public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
  public Vector3 lossyScale => _parent is null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

  public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value, Vector3.up); }
  public Vector3 right => rotation * Vector3.right;
  public Vector3 up => rotation * Vector3.up;

  // ---- conversions ----
  public Vector3 TransformPoint(Vector3 p) {
    var v = _localPosition + _localRotation * Vector3.Scale(_localScale, p);
    return _parent is null ? v : _parent.TransformPoint(v);
  }
  public Vector3 InverseTransformPoint(Vector3 p) {
    if (_parent is not null) p = _parent.InverseTransformPoint(p);
    var v = Quaternion.Inverse(_localRotation) * (p - _localPosition);
    return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
  }
  public Vector3 TransformDirection(Vector3 d) => rotation * d;

  // ---- movement ----
  public void Translate(Vector3 translation, Space relativeTo) {
    if (relativeTo == Space.World) position = position + translation;
    else position = position + TransformDirection(translation);
  }
  public void Rotate(Vector3 eulers, Space relativeTo) {
    var q = Quaternion.Euler(eulers);
    if (relativeTo == Space.Self) _localRotation = _localRotation * q;
    else rotation = q * rotation;
  }
  public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
  public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
  public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
    var d = worldPosition - position;
    if (d.sqrMagnitude < 1e-12f) return;
    rotation = Quaternion.LookRotation(d, worldUp);
  }
}

public partial class RectTransform : Transform {}
}
