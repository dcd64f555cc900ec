// Engine stand-in (Unity): Instantiate's copy of an object or a whole hierarchy (serialized fields, references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
internal static class Cloner {
  static readonly Assembly stubs = typeof(Object).Assembly;
  const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
  static readonly HashSet<Type> coreTypes = new() { typeof(Object), typeof(Component), typeof(Behaviour), typeof(Transform), typeof(GameObject) };

  internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldSpace) {
    if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
    var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
    GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
    if (srcRoot is null) {
      var copy = (Object)New(original.GetType());
      map[original] = copy;
      CopyFields(original, copy, map);
      copy._name = original._name + "(Clone)";
      return copy;
    }
    Engine.building++;
    GameObject root;
    try {
      root = CloneTree(srcRoot, map);
      root._name = srcRoot._name + "(Clone)";
      foreach (var pair in map.ToList()) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
      foreach (var pair in map.ToList())
        if (pair.Value is Component c) {
          // Components of the copy that declare OnCloned get it called here, before the copy is
          // placed or activated; Unity sends no such message on Instantiate.
          var m = Engine.Lifecycle(c.GetType(), "OnCloned");
          if (m is not null) Engine.Call(c, m, null);
        }
      var t = root._transform;
      if (parent is not null) t.SetParent(parent, worldSpace);
      if (position.HasValue) t.position = position.Value;
      if (rotation.HasValue) t.rotation = rotation.Value;
    }
    finally { Engine.building--; }
    if (root.activeInHierarchy) Engine.Activate(root);
    return map[original];
  }

  static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
    var g = new GameObject(src._name, false, src._transform.GetType());
    g.tag = src.tag; g.layer = src.layer; g._activeSelf = src._activeSelf;
    map[src] = g;
    var st = src._transform; var t = g._transform;
    t._localPosition = st._localPosition; t._localRotation = st._localRotation; t._localScale = st._localScale;
    map[st] = t;
    foreach (var c in src.components) {
      if (c is Transform || c.destroyed) continue;
      var nc = (Component)New(c.GetType());
      nc.gameObject = g;
      g.components.Add(nc);
      map[c] = nc;
    }
    foreach (var ch in st.children) {
      var cg = CloneTree(ch.gameObject, map);
      cg._transform._parent = t;
      t.children.Add(cg._transform);
    }
    return g;
  }

  static object New(Type type) {
    try { return Activator.CreateInstance(type, true); }
    catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(type); }
  }

  static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0) {
    if (from is Behaviour fb && to is Behaviour tb) tb._enabled = fb._enabled;
    for (var t = from.GetType(); t is not null && t != typeof(object); t = t.BaseType) {
      if (coreTypes.Contains(t)) continue;
      bool stub = t.Assembly == stubs;
      foreach (var f in t.GetFields(Fields)) {
        if (f.IsLiteral || f.IsInitOnly && !stub) continue;
        if (!stub && !Serialized(f)) continue;
        var v = f.GetValue(from);
        if (!stub && !Copyable(f.FieldType)) continue;
        f.SetValue(to, Copy(v, map, stub, depth));
      }
    }
  }

  static bool Serialized(FieldInfo f) =>
    !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

  // What Unity would serialize in a game script's field.
  static bool Copyable(Type t) {
    if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
    if (typeof(Object).IsAssignableFrom(t)) return true;
    if (t.IsArray) return Copyable(t.GetElementType());
    // Lists of lists and arrays of arrays pass this check and are copied, whereas Unity's
    // serializer skips such nested collections, so there the field is not carried to the clone.
    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
    if (t.Assembly == stubs) return true;
    if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
    return t.IsValueType || t.IsSerializable;
  }

  static object Copy(object v, Dictionary<Object, Object> map, bool stub, int depth) {
    // A null field stays null in the clone, whereas Unity's serializer gives a null field of a
    // plain serializable class a fresh default instance.
    if (v is null) return null;
    if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
    var t = v.GetType();
    if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
    if (depth > 8) return v;
    if (v is Array a) {
      var na = Array.CreateInstance(t.GetElementType(), a.Length);
      for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map, stub, depth + 1), i);
      return na;
    }
    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
      var nl = (IList)Activator.CreateInstance(t);
      foreach (var x in (IList)v) nl.Add(Copy(x, map, stub, depth + 1));
      return nl;
    }
    if (t.Assembly == stubs && !t.IsSerializable) return v;
    if (t.IsValueType && t.Assembly == stubs) return v;
    if (t.IsValueType || t.IsSerializable) {
      if (typeof(Delegate).IsAssignableFrom(t)) return v;
      var n = t.IsValueType ? RuntimeHelpers.GetUninitializedObject(t) : New(t);
      CopyFields(v, n, map, depth + 1);
      return n;
    }
    return v;
  }
}
}
