// Android native plugin stand-in: SA_Singleton<T>, one shared instance of a plugin service (plain object, cleared on Host.Reset).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> where T : SA_Singleton<T>, new()
{
    static T _instance;

    public static T instance => _instance ??= Create();
    public static T Instance => instance;

    static T Create()
    {
        AndroidNativeState.Resets.Add(() => _instance = null);
        return new T();
    }
}

/// <summary>Static state of the Android stand-ins: callbacks are answered one frame later, as the device would.</summary>
static class AndroidNativeState
{
    internal static readonly List<Action> Resets = new List<Action>();
    static readonly List<Action> pending = new List<Action>();

    internal static void Later(Action a) => pending.Add(a);

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook()
    {
        Host.PostUpdate += () =>
        {
            var now = pending.ToArray();
            pending.Clear();
            foreach (var a in now) a();
        };
        Host.Resetting += () =>
        {
            pending.Clear();
            foreach (var r in Resets.ToArray()) r();
            Resets.Clear();
        };
    }
}
