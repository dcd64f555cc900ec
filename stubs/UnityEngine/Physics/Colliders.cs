// Engine stand-in (Unity): colliders with world-space axis-aligned bounds (3D and 2D), CharacterController, Rigidbody(2D).
using System;

namespace UnityEngine {

// The base collider; its world bounds are the axis-aligned box around its shape after the transform.
public partial class Collider : Component {
  public bool enabled = true;
  public bool isTrigger;
  public Bounds bounds => WorldBounds();
  public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
  public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);

  internal virtual Bounds WorldBounds() => BoxBounds(transform, Vector3.zero, Vector3.one);

  internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size) {
    Vector3 h = size * 0.5f;
    Bounds b = new Bounds(t.TransformPoint(center - h), Vector3.zero);
    for (int i = 1; i < 8; i++)
      b.Encapsulate(t.TransformPoint(center + new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z)));
    return b;
  }
  internal static float MaxScale(Transform t) { Vector3 s = t.lossyScale; return MathF.Max(MathF.Abs(s.x), MathF.Max(MathF.Abs(s.y), MathF.Abs(s.z))); }
  // Bounds of a capsule (two end points in local space, radius) after the transform.
  internal static Bounds CapsuleBounds(Transform t, Vector3 center, int axis, float radius, float height) {
    Vector3 ax = axis == 0 ? Vector3.right : axis == 2 ? Vector3.forward : Vector3.up;
    float half = MathF.Max(height * 0.5f - radius, 0f);
    Vector3 p1 = t.TransformPoint(center + ax * half), p2 = t.TransformPoint(center - ax * half);
    float r = radius * MaxScale(t);
    Bounds b = new Bounds(p1, Vector3.one * (2f * r));
    b.Encapsulate(p2 + Vector3.one * r); b.Encapsulate(p2 - Vector3.one * r);
    return b;
  }
}

public partial class BoxCollider : Collider {
  public Vector3 center;
  public Vector3 size = Vector3.one;
  internal override Bounds WorldBounds() => BoxBounds(transform, center, size);
}

public partial class SphereCollider : Collider {
  public Vector3 center;
  public float radius = 0.5f;
  internal override Bounds WorldBounds() => new Bounds(transform.TransformPoint(center), Vector3.one * (2f * radius * MaxScale(transform)));
}

public partial class CapsuleCollider : Collider {
  public Vector3 center;
  public float radius = 0.5f;
  public float height = 2f;
  public int direction = 1;   // 0 = X, 1 = Y, 2 = Z
  internal override Bounds WorldBounds() => CapsuleBounds(transform, center, direction, radius, height);
}

public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

// A Y-axis capsule moved only by Move. Plain rule for Move: the position changes by the motion; a move that does not go
// up stops on the first ground it reaches from above (the top face of a non-trigger collider under the controller's
// bounds, not one of its own, or else the plane y = 0) and then returns Below (and OnControllerColliderHit is sent
// when the ground is a collider). Walls do not block it. Triggers and collisions with it are found by the physics step.
public partial class CharacterController : Collider {
  public Vector3 center;
  public float radius = 0.5f;
  public float height = 2f;
  internal override Bounds WorldBounds() => CapsuleBounds(transform, center, 1, radius, height);

  const float Skin = 0.01f;

  public CollisionFlags Move(Vector3 motion) {
    Bounds before = bounds;
    transform.position += motion;
    if (motion.y > 0f) return CollisionFlags.None;
    Bounds after = bounds;
    float bottom0 = before.min.y, ground = float.NegativeInfinity;
    Collider groundCol = null;
    if (0f <= bottom0 + Skin) ground = 0f;
    foreach (var c in Object.FindObjectsOfType<Collider>()) {
      if (!c.enabled || c.isTrigger || IsOwn(c)) continue;
      Bounds cb = c.bounds;
      if (after.min.x > cb.max.x || after.max.x < cb.min.x || after.min.z > cb.max.z || after.max.z < cb.min.z) continue;
      float top = cb.max.y;
      if (top <= bottom0 + Skin && top > ground) { ground = top; groundCol = c; }
    }
    if (after.min.y > ground + Skin) return CollisionFlags.None;
    transform.position += new Vector3(0f, ground - after.min.y, 0f);
    if (groundCol != null) {
      var hit = new ControllerColliderHit { collider = groundCol, point = new Vector3(transform.position.x, ground, transform.position.z), normal = Vector3.up };
      gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
    }
    return CollisionFlags.Below;
  }

  bool IsOwn(Collider c) {
    for (Transform t = c.transform; t != null; t = t.parent) if (t == transform) return true;
    return false;
  }
}

public partial class ControllerColliderHit {
  public Collider collider { get; internal set; }
  public Vector3 point { get; internal set; }
  public Vector3 normal { get; internal set; }
}

// The base 2D collider; bounds have the transform's z and no depth. Overlaps only look at x and y.
public partial class Collider2D : Behaviour {
  public bool isTrigger;
  public Vector2 offset;
  public Bounds bounds => WorldBounds();
  public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
  internal virtual Bounds WorldBounds() => PointsBounds(new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) });
  internal Bounds PointsBounds(Vector2[] pts) {
    Bounds b = new Bounds(transform.TransformPoint(pts[0] + offset), Vector3.zero);
    for (int i = 1; i < pts.Length; i++) b.Encapsulate(transform.TransformPoint(pts[i] + offset));
    b.center = new Vector3(b.center.x, b.center.y, transform.position.z);
    b.extents = new Vector3(b.extents.x, b.extents.y, 0f);
    return b;
  }
}

public partial class BoxCollider2D : Collider2D {
  public Vector2 size = Vector2.one;
  internal override Bounds WorldBounds() {
    Vector2 h = size * 0.5f;
    return PointsBounds(new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) });
  }
}

public partial class CircleCollider2D : Collider2D {
  public float radius = 0.5f;
  internal override Bounds WorldBounds() {
    Vector3 s = transform.lossyScale; float r = radius * MathF.Max(MathF.Abs(s.x), MathF.Abs(s.y));
    Vector3 c = transform.TransformPoint(offset);
    return new Bounds(c, new Vector3(2f * r, 2f * r, 0f));
  }
}

// A polygon in local x/y; a new one is the unit square (the host sets the scene's points).
public partial class PolygonCollider2D : Collider2D {
  public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
  internal override Bounds WorldBounds() => PointsBounds(points != null && points.Length > 0 ? points : new[] { Vector2.zero });
  internal void OnCloned() { if (points != null) points = (Vector2[])points.Clone(); }
}

// Moved by the physics step: velocity (plus gravity unless kinematic or useGravity is off) each fixed step;
// angularVelocity (radians per second) turns it.
public partial class Rigidbody : Component {
  public Vector3 velocity;
  public Vector3 angularVelocity;
  public bool useGravity = true;
  public bool isKinematic;
}

// 2D body: velocity and gravity (Physics2D.gravity * gravityScale) unless kinematic. A 2D collider pair needs one.
public partial class Rigidbody2D : Component {
  public Vector2 velocity;
  public float gravityScale = 1f;
  public bool isKinematic;
}

public partial class Collision {
  public Collider collider { get; internal set; }
  public GameObject gameObject => collider.attachedRigidbody != null ? collider.attachedRigidbody.gameObject : collider.gameObject;   // the body's object, as Unity's
  public Transform transform => gameObject.transform;
  public ContactPoint[] contacts { get; internal set; }
}

public partial struct ContactPoint {
  public Vector3 point { get; internal set; }
  public Vector3 normal { get; internal set; }
}
}
