// Engine stand-in (Unity): UnityEngine.Random, one shared generator (int Range excludes max, float Range includes it).
using System;

namespace UnityEngine {

public static partial class Random {
  static System.Random rng = new System.Random();

  // Reseeds the shared generator (tests use it for repeatable runs).
  public static void InitState(int seed) { rng = new System.Random(seed); }

  // A float in [0, 1], both ends included.
  public static float value => (float)(rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1));

  public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
  public static float Range(float min, float max) => min + (max - min) * value;

  public static Vector3 onUnitSphere {
    get {
      while (true) {
        Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
        float m = v.sqrMagnitude;
        if (m > 1e-6f && m <= 1f) return v / MathF.Sqrt(m);
      }
    }
  }
  public static Vector2 insideUnitCircle {
    get { float ang = Range(0f, 2f * MathF.PI), r = MathF.Sqrt(value); return new Vector2(MathF.Cos(ang) * r, MathF.Sin(ang) * r); }
  }
  // A uniformly distributed rotation (normalized 4D gaussian).
  public static Quaternion rotation {
    get {
      float G() { double u1 = 1.0 - rng.NextDouble(), u2 = rng.NextDouble(); return (float)(Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2)); }
      return Quaternion.Normalize(new Quaternion(G(), G(), G(), G()));
    }
  }
}
}
