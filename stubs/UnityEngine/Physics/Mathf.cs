// Engine stand-in (Unity): Mathf, the float math helpers.
using System;

namespace UnityEngine {

public static partial class Mathf {
  public const float Deg2Rad = MathF.PI / 180f;
  public const float Rad2Deg = 180f / MathF.PI;
  public const float Infinity = float.PositiveInfinity;

  public static float Abs(float f) => MathF.Abs(f);
  public static int Abs(int i) => Math.Abs(i);
  public static float Sign(float f) => f >= 0f ? 1f : -1f;   // Unity: 0 gives 1
  public static float Sin(float f) => MathF.Sin(f);
  public static float Cos(float f) => MathF.Cos(f);
  public static float Atan2(float y, float x) => MathF.Atan2(y, x);
  public static float Floor(float f) => MathF.Floor(f);
  public static float Round(float f) => MathF.Round(f, MidpointRounding.ToEven);
  public static int RoundToInt(float f) => (int)MathF.Round(f, MidpointRounding.ToEven);

  public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
  public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
  public static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;

  public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
  public static float Repeat(float t, float length) => Clamp(t - MathF.Floor(t / length) * length, 0f, length);
  public static float PingPong(float t, float length) { t = Repeat(t, length * 2f); return length - MathF.Abs(t - length); }
  public static float DeltaAngle(float current, float target) { float d = Repeat(target - current, 360f); if (d > 180f) d -= 360f; return d; }
  public static float LerpAngle(float a, float b, float t) => a + DeltaAngle(a, b) * Clamp01(t);
  /// <summary>
  /// A NaN difference makes MathF.Sign throw here, where Unity's Mathf.Sign gives -1; equal values
  /// with a negative maxDelta stay put here but move in Unity.
  /// </summary>
  public static float MoveTowards(float current, float target, float maxDelta) =>
    MathF.Abs(target - current) <= maxDelta ? target : current + MathF.Sign(target - current) * maxDelta;
}
}
