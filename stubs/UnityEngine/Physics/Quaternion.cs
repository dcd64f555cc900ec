// Engine stand-in (Unity): Quaternion rotations (Unity's conventions: left-handed, degrees, Euler applied Z, then X, then Y).
using System;

namespace UnityEngine {

public partial struct Quaternion : IEquatable<Quaternion> {
  public float x, y, z, w;
  public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

  public static Quaternion identity => new Quaternion(0, 0, 0, 1);

  public static Quaternion AngleAxis(float angle, Vector3 axis) {
    Vector3 n = axis.normalized;
    if (n.sqrMagnitude == 0f) return identity;
    float h = angle * Mathf.Deg2Rad * 0.5f, s = MathF.Sin(h);
    return new Quaternion(n.x * s, n.y * s, n.z * s, MathF.Cos(h));
  }

  // Unity applies the Euler angles around z, then x, then y (world axes): q = Y * X * Z.
  public static Quaternion Euler(float ex, float ey, float ez) =>
    AngleAxis(ey, Vector3.up) * AngleAxis(ex, Vector3.right) * AngleAxis(ez, Vector3.forward);
  public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

  public Vector3 eulerAngles {
    get {
      Quaternion q = Normalize(this);
      float r02 = 2 * (q.x * q.z + q.w * q.y), r12 = 2 * (q.y * q.z - q.w * q.x), r22 = 1 - 2 * (q.x * q.x + q.y * q.y);
      float r10 = 2 * (q.x * q.y + q.w * q.z), r11 = 1 - 2 * (q.x * q.x + q.z * q.z);
      float r00 = 1 - 2 * (q.y * q.y + q.z * q.z), r20 = 2 * (q.x * q.z - q.w * q.y);
      float ex = MathF.Asin(Mathf.Clamp(-r12, -1f, 1f)), ey, ez;
      if (MathF.Abs(r12) < 0.99999f) { ey = MathF.Atan2(r02, r22); ez = MathF.Atan2(r10, r11); }
      else { ey = MathF.Atan2(-r20, r00); ez = 0f; }
      return new Vector3(Wrap360(ex * Mathf.Rad2Deg), Wrap360(ey * Mathf.Rad2Deg), Wrap360(ez * Mathf.Rad2Deg));
    }
    set { this = Euler(value); }
  }
  static float Wrap360(float a) { a %= 360f; if (a < 0f) a += 360f; if (a >= 359.9999f) a = 0f; return a; }

  public static Quaternion Inverse(Quaternion q) {
    float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
    if (n == 0f) return identity;
    return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
  }
  public static Quaternion Normalize(Quaternion q) {
    float m = MathF.Sqrt(Dot(q, q));
    return m < 1e-7f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
  }
  public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

  public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
  public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
    Vector3 f = forward.normalized;
    // Unity also returns identity for a zero viewing vector but reports the message through its
    // own log; this stub writes it to standard output instead.
    if (f.sqrMagnitude == 0f) { Console.WriteLine("Look rotation viewing vector is zero"); return identity; }
    Vector3 r = Vector3.Cross(upwards, f);
    if (r.sqrMagnitude < 1e-12f) r = Vector3.Cross(MathF.Abs(f.y) < 0.9f ? Vector3.up : Vector3.right, f);
    r = r.normalized;
    Vector3 u = Vector3.Cross(f, r);
    return FromBasis(r, u, f);
  }
  // Rotation whose matrix has the columns r, u, f.
  static Quaternion FromBasis(Vector3 r, Vector3 u, Vector3 f) {
    float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
    float tr = m00 + m11 + m22; Quaternion q;
    if (tr > 0f) { float s = MathF.Sqrt(tr + 1f) * 2f; q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s); }
    else if (m00 > m11 && m00 > m22) { float s = MathF.Sqrt(1f + m00 - m11 - m22) * 2f; q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
    else if (m11 > m22) { float s = MathF.Sqrt(1f + m11 - m00 - m22) * 2f; q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s); }
    else { float s = MathF.Sqrt(1f + m22 - m00 - m11) * 2f; q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s); }
    return Normalize(q);
  }


  // Normalized linear interpolation along the shorter arc (as Unity's Quaternion.Lerp).
  public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
  public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t) {
    if (Dot(a, b) < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
    return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
  }

  public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
    a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
    a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
    a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
    a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

  public static Vector3 operator *(Quaternion q, Vector3 v) {
    // v' = v + 2w(u x v) + 2 u x (u x v), with u = (x, y, z)
    Vector3 u = new Vector3(q.x, q.y, q.z);
    Vector3 t = 2f * Vector3.Cross(u, v);
    return v + q.w * t + Vector3.Cross(u, t);
  }

  public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
  public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
  public bool Equals(Quaternion o) => x == o.x && y == o.y && z == o.z && w == o.w;
  public override bool Equals(object o) => o is Quaternion q && Equals(q);
  public override int GetHashCode() => HashCode.Combine(x, y, z, w);
  public override string ToString() => $"({Vector3.F(x)}, {Vector3.F(y)}, {Vector3.F(z)}, {Vector3.F(w)})";
}
}
