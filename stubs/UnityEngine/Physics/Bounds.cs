// Engine stand-in (Unity): Bounds (axis-aligned box), Ray and LayerMask.
using System;

namespace UnityEngine {

public partial struct Bounds {
  public Vector3 center;
  public Vector3 extents;
  public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

  public Vector3 size => extents * 2f;
  public Vector3 min => center - extents;
  public Vector3 max => center + extents;

  public void Encapsulate(Vector3 p) { Vector3 mn = Vector3.Min(min, p), mx = Vector3.Max(max, p); extents = (mx - mn) * 0.5f; center = mn + extents; }
  public bool Intersects(Bounds o) {
    Vector3 a = min, b = max, c = o.min, d = o.max;
    return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
  }
  public Vector3 ClosestPoint(Vector3 p) {
    Vector3 a = min, b = max;
    return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z));
  }
  public override string ToString() => $"Center: {center}, Extents: {extents}";
}

public partial struct Ray {
  Vector3 dir;
  public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
  public Vector3 origin { get; set; }
  public Vector3 direction { get => dir; set => dir = value.normalized; }
  public override string ToString() => $"Origin: {origin}, Dir: {dir}";
}

public partial struct LayerMask {
  int mask;
  public int value { get => mask; set => mask = value; }
  public static implicit operator LayerMask(int i) => new LayerMask { mask = i };
}
}
