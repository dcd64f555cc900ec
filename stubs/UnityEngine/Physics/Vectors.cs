// Engine stand-in (Unity): Vector2, Vector3 and Vector4 value types with Unity's math (left-handed, y up, z forward).
using System;

namespace UnityEngine {

public partial struct Vector3 : IEquatable<Vector3> {
  public float x, y, z;
  public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
  public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }

  public static Vector3 zero => new Vector3(0, 0, 0);
  public static Vector3 one => new Vector3(1, 1, 1);
  public static Vector3 forward => new Vector3(0, 0, 1);
  public static Vector3 up => new Vector3(0, 1, 0);
  public static Vector3 right => new Vector3(1, 0, 0);

  public float this[int i] {
    get => i switch { 0 => x, 1 => y, 2 => z, _ => throw new IndexOutOfRangeException("Invalid Vector3 index") };
    set { switch (i) { case 0: x = value; break; case 1: y = value; break; case 2: z = value; break; default: throw new IndexOutOfRangeException("Invalid Vector3 index"); } }
  }

  public float sqrMagnitude => x * x + y * y + z * z;
  public float magnitude => MathF.Sqrt(sqrMagnitude);
  public Vector3 normalized => Normalize(this);

  public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
  public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
  public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
  public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
  public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
  public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(MathF.Min(a.x, b.x), MathF.Min(a.y, b.y), MathF.Min(a.z, b.z));
  public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(MathF.Max(a.x, b.x), MathF.Max(a.y, b.y), MathF.Max(a.z, b.z));
  public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
  public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
  public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta) {
    Vector3 d = target - current; float m = d.magnitude;
    if (m <= maxDelta || m == 0f) return target;
    return current + d / m * maxDelta;
  }

  public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
  public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
  public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
  public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
  public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
  public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
  public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
  public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
  public bool Equals(Vector3 o) => x == o.x && y == o.y && z == o.z;
  public override bool Equals(object o) => o is Vector3 v && Equals(v);
  public override int GetHashCode() => HashCode.Combine(x, y, z);
  public override string ToString() => $"({F(x)}, {F(y)}, {F(z)})";
  internal static string F(float f) => f.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
}

public partial struct Vector2 : IEquatable<Vector2> {
  public float x, y;
  public Vector2(float x, float y) { this.x = x; this.y = y; }

  public static Vector2 zero => new Vector2(0, 0);
  public static Vector2 one => new Vector2(1, 1);
  public static Vector2 up => new Vector2(0, 1);

  public float sqrMagnitude => x * x + y * y;
  public float magnitude => MathF.Sqrt(sqrMagnitude);
  public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

  public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }

  public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
  public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
  public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
  public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
  public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
  public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
  public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
  public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
  public bool Equals(Vector2 o) => x == o.x && y == o.y;
  public override bool Equals(object o) => o is Vector2 v && Equals(v);
  public override int GetHashCode() => HashCode.Combine(x, y);
  public override string ToString() => $"({Vector3.F(x)}, {Vector3.F(y)})";
}

public partial struct Vector4 : IEquatable<Vector4> {
  public float x, y, z, w;
  public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
  public Vector4(float x, float y, float z) : this(x, y, z, 0f) {}
  public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
  public bool Equals(Vector4 o) => x == o.x && y == o.y && z == o.z && w == o.w;
  public override bool Equals(object o) => o is Vector4 v && Equals(v);
  public override int GetHashCode() => HashCode.Combine(x, y, z, w);
  public override string ToString() => $"({Vector3.F(x)}, {Vector3.F(y)}, {Vector3.F(z)}, {Vector3.F(w)})";
}
}
