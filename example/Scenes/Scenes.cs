// The host's scene files: each [Scene] method builds what a Unity scene holds (objects, components, inspector values),
// each [Prefabs] method registers the prefabs that Resources.Load asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AttributeUsage(AttributeTargets.Method)]
public class SceneAttribute : Attribute { public string[] Names; public SceneAttribute(params string[] names) { Names = names; } }

[AttributeUsage(AttributeTargets.Method)]
public class PrefabsAttribute : Attribute { }

public static partial class Scenes
{
    public static void RegisterAll()
    {
        foreach (MethodInfo m in typeof(Scenes).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            if (m.GetCustomAttribute<PrefabsAttribute>() != null) m.Invoke(null, null);
            SceneAttribute s = m.GetCustomAttribute<SceneAttribute>();
            if (s != null)
                foreach (string name in s.Names) { Host.RegisterScene(name, () => m.Invoke(null, m.GetParameters().Length == 1 ? new object[] { name } : null)); }
        }
    }

    /// <summary>A scene object (or, with a prefab parent, part of that prefab).</summary>
    public static GameObject Go(string name, GameObject parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    public static GameObject Go(string name, Vector3 position, GameObject parent = null, string tag = null)
    {
        GameObject go = Go(name, parent, tag);
        go.transform.position = position;
        return go;
    }

    /// <summary>Adds a component as the inspector holds it: serialized arrays, lists, strings and [Serializable] classes are not null.</summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.GetComponent<T>() is T had && typeof(T) == typeof(Transform) ? had : go.AddComponent<T>();
        Fill(c);
        set?.Invoke(c);
        return c;
    }

    static void Fill(object o)
    {
        foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!(f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) || f.IsInitOnly || f.GetValue(o) != null) continue;
            Type t = f.FieldType;
            if (t == typeof(string)) f.SetValue(o, "");
            else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
            else if (t.IsClass && t.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null && t.Assembly != typeof(Scenes).Assembly)
            { f.SetValue(o, Activator.CreateInstance(t)); }
        }
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        GameObject go = Go(name, parent);
        return Add<Text>(go, t => t.text = text);
    }

    /// <summary>A UI button as the menu scenes hold it: a bouton that passes the press to Menu.</summary>
    public static bouton Bouton(string name, GameObject parent, bouton.Do doo, bouton.Make by = bouton.Make.stringg)
    {
        GameObject go = Go(name, parent);
        Add<Image>(go);
        return Add<bouton>(go, b => { b.doo = doo; b.by = by; });
    }

    /// <summary>A UI Button; its onClick holds the persistent call the inspector sets, if any.</summary>
    static Button CallButton(string name, GameObject parent, UnityAction call = null)
    {
        GameObject go = Go(name, parent);
        Add<Image>(go);
        return Add<Button>(go, b => { if (call != null) b.onClick.AddListener(call); });
    }

    /// <summary>A label that Txt_Help_gui fills with the value doo names.</summary>
    static void HelpLabel(string name, GameObject canvas, Txt_Help_gui.Do doo) => Add<Txt_Help_gui>(Label(name, canvas).gameObject, t => t.doo = doo);

    public static AudioSource Sound(string name, GameObject parent) => Add<AudioSource>(Go(name, parent));

    public static GameObject Camera(Vector3 position)
    {
        GameObject cam = Go("Main Camera", position, null, "MainCamera");
        Add<UnityEngine.Camera>(cam);
        return cam;
    }
}
