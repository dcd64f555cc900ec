// Engine stand-in (Unity): AnimationCurve with Keyframe and WrapMode (Hermite evaluation), and Gradient (always white).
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
  public WrapMode preWrapMode = WrapMode.ClampForever;
  public WrapMode postWrapMode = WrapMode.ClampForever;

  // Adds a key with smooth tangents; returns its index, or -1 if a key has that time. A smooth tangent is the slope
  // between the key's neighbours (or to its one neighbour); the neighbours get theirs updated too.
  public int AddKey(float time, float value) {
    int i = Insert(new Keyframe(time, value));
    if (i >= 0) for (int k = Math.Max(0, i - 1); k <= Math.Min(list.Count - 1, i + 1); k++) Smooth(k);
    return i;
  }

  int Insert(Keyframe key) {
    int i = 0;
    while (i < list.Count && list[i].time < key.time) i++;
    if (i < list.Count && list[i].time == key.time) return -1;
    list.Insert(i, key);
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

// The game never sets a Gradient's keys, so it stays as Unity makes it: opaque white at every time.
[Serializable]
public partial class Gradient {
  public Color Evaluate(float t) => Color.white;
}
}
