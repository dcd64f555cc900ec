// Engine stand-in (Unity): AnimationCurve with Keyframe and WrapMode (Hermite evaluation), and Gradient.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

public partial struct Keyframe {
  public float time, value, inTangent, outTangent;
  public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
  public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
}

[Serializable]
public partial class AnimationCurve {
  List<Keyframe> list = new List<Keyframe>();
  List<bool> auto = new List<bool>();   // per key: tangents computed by AddKey(time, value)
  public WrapMode preWrapMode = WrapMode.ClampForever;
  public WrapMode postWrapMode = WrapMode.ClampForever;

  public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

  public Keyframe[] keys {
    get => list.ToArray();
    set { list = new List<Keyframe>(value ?? Array.Empty<Keyframe>()); list.Sort((a, b) => a.time.CompareTo(b.time)); auto = new List<bool>(new bool[list.Count]); }
  }

  // Adds a key with smooth tangents; returns its index, or -1 if a key has that time. A smooth tangent is the slope
  // between the key's neighbours (or to its one neighbour); neighbours that were added this way get theirs updated too.
  public int AddKey(float time, float value) {
    int i = Insert(new Keyframe(time, value), true);
    if (i >= 0) for (int k = Math.Max(0, i - 1); k <= Math.Min(list.Count - 1, i + 1); k++) if (auto[k]) Smooth(k);
    return i;
  }

  int Insert(Keyframe key, bool smooth) {
    int i = 0;
    while (i < list.Count && list[i].time < key.time) i++;
    if (i < list.Count && list[i].time == key.time) return -1;
    list.Insert(i, key); auto.Insert(i, smooth);
    return i;
  }
  void Smooth(int i) {
    int a = Math.Max(0, i - 1), b = Math.Min(list.Count - 1, i + 1);
    float slope = b > a ? (list[b].value - list[a].value) / (list[b].time - list[a].time) : 0f;
    list[i] = new Keyframe(list[i].time, list[i].value, slope, slope);
  }

  public float Evaluate(float t) {
    if (list.Count == 0) return 0f;
    if (list.Count == 1) return list[0].value;
    float t0 = list[0].time, t1 = list[list.Count - 1].time, len = t1 - t0;
    if (t < t0) t = Wrap(t, t0, len, preWrapMode);
    else if (t > t1) t = Wrap(t, t0, len, postWrapMode);
    if (t <= t0) return list[0].value;
    if (t >= t1) return list[list.Count - 1].value;
    int k = 1;
    while (list[k].time < t) k++;
    Keyframe a = list[k - 1], b = list[k];
    float dt = b.time - a.time;
    if (dt <= 0f) return b.value;
    // Infinite tangents mean a step (constant) segment, as in Unity.
    if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
    float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
    float h00 = 2 * s3 - 3 * s2 + 1, h10 = s3 - 2 * s2 + s, h01 = -2 * s3 + 3 * s2, h11 = s3 - s2;
    return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
  }

  static float Wrap(float t, float start, float len, WrapMode mode) {
    if (len <= 0f) return start;
    return mode switch {
      WrapMode.Loop => start + Mathf.Repeat(t - start, len),
      WrapMode.PingPong => start + Mathf.PingPong(t - start, len),
      _ => t,   // Clamp, Once, ClampForever, Default: held at the end key
    };
  }
}

public partial struct GradientColorKey {
  public Color color; public float time;
  public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
}
public partial struct GradientAlphaKey {
  public float alpha, time;
  public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
}

// Colour keys and alpha keys blended linearly; a new Gradient is opaque white.
[Serializable]
public partial class Gradient {
  GradientColorKey[] colors = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
  GradientAlphaKey[] alphas = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

  public Color Evaluate(float t) {
    Color c = Color.white;
    if (colors.Length > 0) {
      int i = 0;
      while (i < colors.Length && colors[i].time < t) i++;
      if (i == 0) c = colors[0].color;
      else if (i == colors.Length) c = colors[^1].color;
      else { var a = colors[i - 1]; var b = colors[i]; c = Color.Lerp(a.color, b.color, b.time > a.time ? (t - a.time) / (b.time - a.time) : 1f); }
    }
    float alpha = 1f;
    if (alphas.Length > 0) {
      int i = 0;
      while (i < alphas.Length && alphas[i].time < t) i++;
      if (i == 0) alpha = alphas[0].alpha;
      else if (i == alphas.Length) alpha = alphas[^1].alpha;
      else { var a = alphas[i - 1]; var b = alphas[i]; alpha = Mathf.Lerp(a.alpha, b.alpha, b.time > a.time ? (t - a.time) / (b.time - a.time) : 1f); }
    }
    c.a = alpha;
    return c;
  }
}
}
