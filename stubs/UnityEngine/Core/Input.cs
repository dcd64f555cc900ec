// Engine stand-in (Unity): Input (keys, buttons, axes, mouse) read from the state the host sets; KeyCode.
using System.Collections.Generic;

namespace UnityEngine {
public static class Input {
  internal static HashSet<string> held = new(), pressed = new(), released = new(), down = new(), up = new();
  internal static Dictionary<string, float> axes = new();
  internal static Vector3 mouse;

  static string K(KeyCode k) => "key:" + k;
  static string B(string b) => "button:" + b;
  const string Mouse0 = "mouse:0";

  internal static void Set(string id, bool isDown) {
    if (isDown) { if (held.Add(id)) pressed.Add(id); }
    else if (held.Remove(id)) released.Add(id);
  }
  // Called at the start of each frame: presses and releases since the last frame become this frame's Down/Up.
  internal static void NewFrame() {
    down = pressed; up = released;
    pressed = new HashSet<string>(); released = new HashSet<string>();
  }
  internal static void Clear() { held.Clear(); pressed.Clear(); released.Clear(); down.Clear(); up.Clear(); axes.Clear(); mouse = Vector3.zero; }

  public static bool GetKeyDown(KeyCode key) => down.Contains(K(key));
  public static bool GetButton(string buttonName) => held.Contains(B(buttonName)) || down.Contains(B(buttonName));
  public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
  /// <summary>
  /// Gives the same host-set value as GetAxis, while in Unity GetAxis is smoothed and only
  /// GetAxisRaw is not.
  /// </summary>
  public static float GetAxisRaw(string axisName) => GetAxis(axisName);
  /// <summary>
  /// Only button 0 can ever report held here, unlike Unity, which also tracks the right and middle
  /// buttons.
  /// </summary>
  public static bool GetMouseButton(int button) => button == 0 && (held.Contains(Mouse0) || down.Contains(Mouse0));
  public static Vector3 mousePosition => mouse;

  internal static void SetKey(KeyCode key, bool isDown) => Set(K(key), isDown);
  internal static void SetButton(string name, bool isDown) => Set(B(name), isDown);
  internal static void SetMouse(Vector2 position, bool isDown) { mouse = new Vector3(position.x, position.y, 0f); Set(Mouse0, isDown); }
}

public enum KeyCode {
  None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
  Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
  A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
  UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
  RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
  Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
}
}
