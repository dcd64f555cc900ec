// EasyTouch Controls replacement: ETCInput over named virtual buttons and axes that the host presses, and the ETCButton component.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    sealed class ButtonState { public bool pressed, pendingDown, down; }

    static readonly Dictionary<string, ButtonState> buttons = new Dictionary<string, ButtonState>();
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static bool GetButton(string name) => buttons.TryGetValue(name, out var b) && b.pressed;
    public static bool GetButtonDown(string name) => buttons.TryGetValue(name, out var b) && b.down;
    public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;

    /// <summary>Host: holds or releases the virtual button; GetButtonDown is true during the next frame after a press.</summary>
    public static void SetButton(string name, bool pressed)
    {
        if (!buttons.TryGetValue(name, out var b)) buttons[name] = b = new ButtonState();
        if (pressed && !b.pressed) b.pendingDown = true;
        b.pressed = pressed;
    }

    /// <summary>Host: sets the value of a virtual axis (joystick), -1..1.</summary>
    public static void SetAxis(string name, float value) => axes[name] = value;

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook()
    {
        Host.PreUpdate += () =>
        {
            foreach (var b in buttons.Values) { b.down = b.pendingDown; b.pendingDown = false; }
        };
        Host.Resetting += () => { buttons.Clear(); axes.Clear(); };
    }
}

/// <summary>An on-screen button of EasyTouch Controls; visible shows or hides it.</summary>
public partial class ETCButton : MonoBehaviour
{
    public bool visible = true;
}
