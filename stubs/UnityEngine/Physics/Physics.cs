// Engine stand-in (Unity): Physics and Physics2D queries over collider bounds, RaycastHit(2D), and the fixed-step
// physics routine (bodies move; trigger and collision messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public partial struct RaycastHit {
  public Vector3 point { get; internal set; }
  public Vector3 normal { get; internal set; }
  public float distance { get; internal set; }
  public Collider collider { get; internal set; }
  public Transform transform => collider != null ? collider.transform : null;
}

public partial struct RaycastHit2D {
  public float distance { get; internal set; }
  public Collider2D collider { get; internal set; }
}

// Queries test the axis-aligned world bounds of enabled colliders on active objects; a collider counts when
// (1 << its gameObject.layer) is in the layer mask. Triggers are hit too (Unity's default).
public static partial class Physics {
  internal const int DefaultRaycastLayers = ~(1 << 2);   // everything but "Ignore Raycast"
  internal const int AllLayers = -1;
  public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

  internal static IEnumerable<Collider> Colliders(int mask) =>
    Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0);

  public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
  public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
  public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
  // The nearest collider whose bounds the ray enters within maxDistance (a ray starting inside a collider does not hit it).
  public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
    hitInfo = default;
    Vector3 d = direction.normalized;
    if (d == Vector3.zero) return false;
    bool found = false;
    foreach (var c in Colliders(layerMask)) {
      if (!Slab(origin, d, c.bounds, out float tin, out _, out Vector3 n)) continue;
      if (tin < 0f || tin > maxDistance) continue;
      if (found && tin >= hitInfo.distance) continue;
      hitInfo = new RaycastHit { collider = c, distance = tin, point = origin + d * tin, normal = n };
      found = true;
    }
    return found;
  }

  // Every collider the sphere touches while it sweeps maxDistance along direction, in no particular order.
  public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance) => SphereCastAll(origin, radius, direction, maxDistance, DefaultRaycastLayers);
  public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) {
    Vector3 d = direction.normalized;
    var hits = new List<RaycastHit>();
    foreach (var c in Colliders(layerMask)) {
      Bounds b = c.bounds, grown = b; grown.extents += Vector3.one * radius;
      if (!Slab(origin, d, grown, out float tin, out float tout, out Vector3 n)) continue;
      if (tout < 0f || tin > maxDistance) continue;
      if (tin <= 0f) hits.Add(new RaycastHit { collider = c, distance = 0f, point = Vector3.zero, normal = -d });   // overlapping at the start
      else hits.Add(new RaycastHit { collider = c, distance = tin, point = b.ClosestPoint(origin + d * tin), normal = n });
    }
    return hits.ToArray();
  }

  // Colliders whose bounds come within radius of position.
  public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, AllLayers);
  public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
    Colliders(layerMask).Where(c => (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();

  // Slab test: where the line origin + d*t enters (tin) and leaves (tout) the box; n is the normal of the entry face.
  internal static bool Slab(Vector3 o, Vector3 d, Bounds b, out float tin, out float tout, out Vector3 n) {
    Vector3 mn = b.min, mx = b.max;
    tin = float.NegativeInfinity; tout = float.PositiveInfinity; n = Vector3.zero;
    for (int i = 0; i < 3; i++) {
      if (MathF.Abs(d[i]) < 1e-12f) {
        if (o[i] < mn[i] || o[i] > mx[i]) return false;
        continue;
      }
      float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
      if (t1 > t2) (t1, t2) = (t2, t1);
      if (t1 > tin) { tin = t1; n = Vector3.zero; n[i] = d[i] > 0f ? -1f : 1f; }
      if (t2 < tout) tout = t2;
      if (tin > tout) return false;
    }
    return true;
  }
}

public static partial class Physics2D {
  public static Vector2 gravity = new Vector2(0f, -9.81f);

  // Every 2D collider that the circle touches while it sweeps distance along direction (x and y only).
  public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = Mathf.Infinity, int layerMask = Physics.DefaultRaycastLayers) {
    Vector2 d = direction.normalized;
    var hits = new List<RaycastHit2D>();
    foreach (var c in Object.FindObjectsOfType<Collider2D>()) {
      if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
      Bounds b = c.bounds;
      // flatten to the z = 0 plane, grown by the radius
      Bounds grown = new Bounds(new Vector3(b.center.x, b.center.y, 0f), new Vector3(b.size.x + 2f * radius, b.size.y + 2f * radius, 1f));
      if (!Physics.Slab(new Vector3(origin.x, origin.y, 0f), new Vector3(d.x, d.y, 0f), grown, out float tin, out float tout, out _)) continue;
      if (tout < 0f || tin > distance) continue;
      float t = MathF.Max(tin, 0f);
      hits.Add(new RaycastHit2D { collider = c, distance = t });
    }
    hits.Sort((a, b) => a.distance.CompareTo(b.distance));
    return hits.ToArray();
  }
}

// The fixed step: bodies move, then overlapping collider pairs get their messages.
// A 3D pair counts when one side has a Rigidbody (on it or a parent) or is a CharacterController, and the two are not
// on the same GameObject or the same Rigidbody. Either side a trigger -> OnTriggerEnter/Stay/Exit(Collider);
// otherwise OnCollisionEnter/Stay/Exit(Collision) and a non-kinematic Rigidbody is pushed out of the other collider
// along the axis of least overlap (its velocity along that axis stops). A 2D pair counts when one side has a
// Rigidbody2D, and gets OnTriggerEnter2D/Stay2D/Exit2D(Collider2D) (no 2D collision messages, no 2D push-out).
// Each message goes to both colliders' GameObjects (and to the Rigidbody's GameObject when that is another one).
// A pair that ends because a collider was disabled, deactivated or destroyed gets no Exit.
internal static class PhysicsWorld {
  sealed class Contact { public Component a, b; public bool trigger; }
  static Dictionary<(int, int), Contact> contacts = new();

  [System.Runtime.CompilerServices.ModuleInitializer]
  internal static void Hook() {
    Host.FixedStep += Step;
    Host.Resetting += () => contacts = new();
  }

  static bool Alive(Component c) => c != null && c.gameObject != null && c.gameObject.activeInHierarchy &&
    (c is Collider col ? col.enabled : c is Behaviour bh && bh.enabled);

  internal static void Step() {
    float dt = Time.fixedDeltaTime;
    foreach (var rb in Object.FindObjectsOfType<Rigidbody>()) {
      if (rb.isKinematic) continue;
      if (rb.useGravity) rb.velocity += Physics.gravity * dt;
      rb.transform.position += rb.velocity * dt;
      float w = rb.angularVelocity.magnitude;
      if (w > 0f) rb.transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity) * rb.transform.rotation;
    }
    foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>()) {
      if (rb.isKinematic) continue;
      rb.velocity += Physics2D.gravity * (rb.gravityScale * dt);
      rb.transform.position += (Vector3)(rb.velocity * dt);
    }

    var now = new Dictionary<(int, int), Contact>();
    var cols = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
    var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
    var boxes = cols.Select(c => c.bounds).ToArray();
    for (int i = 0; i < cols.Length; i++)
      for (int j = i + 1; j < cols.Length; j++) {
        Collider a = cols[i], b = cols[j];
        Rigidbody ra = bodies[i], rb = bodies[j];
        if (ra == null && rb == null && a is not CharacterController && b is not CharacterController) continue;
        if (a.gameObject == b.gameObject || (ra != null && ra == rb)) continue;
        if (!boxes[i].Intersects(boxes[j])) continue;
        bool trig = a.isTrigger || b.isTrigger;
        var key = Key(a, b);
        now[key] = contacts.TryGetValue(key, out var old) && old.trigger == trig ? old : new Contact { a = a, b = b, trigger = trig };
        if (!trig && PushOut(a, ra, b, rb)) { boxes[i] = a.bounds; boxes[j] = b.bounds; }
      }
    var cols2 = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
    for (int i = 0; i < cols2.Length; i++)
      for (int j = i + 1; j < cols2.Length; j++) {
        Collider2D a = cols2[i], b = cols2[j];
        Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
        if (ra == null && rb == null) continue;
        if (a.gameObject == b.gameObject || (ra != null && ra == rb)) continue;
        Bounds ba = a.bounds, bb = b.bounds;
        if (ba.min.x > bb.max.x || ba.max.x < bb.min.x || ba.min.y > bb.max.y || ba.max.y < bb.min.y) continue;
        var key = Key(a, b);
        now[key] = contacts.TryGetValue(key, out var old) ? old : new Contact { a = a, b = b, trigger = true };
      }

    var previous = contacts;
    contacts = now;
    foreach (var (key, c) in previous)
      if (!now.ContainsKey(key) && Alive(c.a) && Alive(c.b)) Send(c, "Exit");
    foreach (var (key, c) in now) {
      if (!Alive(c.a) || !Alive(c.b)) continue;
      Send(c, previous.TryGetValue(key, out var old) && old == c ? "Stay" : "Enter");
    }
  }

  static (int, int) Key(Component a, Component b) {
    int x = a.GetInstanceID(), y = b.GetInstanceID();
    return x < y ? (x, y) : (y, x);
  }

  static void Send(Contact c, string phase) {
    if (c.a is Collider2D a2 && c.b is Collider2D b2) {
      Deliver(a2, a2.attachedRigidbody, "OnTrigger" + phase + "2D", b2);
      Deliver(b2, b2.attachedRigidbody, "OnTrigger" + phase + "2D", a2);
      return;
    }
    Collider a = (Collider)c.a, b = (Collider)c.b;
    if (c.trigger) {
      Deliver(a, a.attachedRigidbody, "OnTrigger" + phase, b);
      Deliver(b, b.attachedRigidbody, "OnTrigger" + phase, a);
    } else {
      Deliver(a, a.attachedRigidbody, "OnCollision" + phase, MakeCollision(a, b));
      Deliver(b, b.attachedRigidbody, "OnCollision" + phase, MakeCollision(b, a));
    }
  }

  static void Deliver(Component self, Component body, string message, object arg) {
    if (self == null || self.gameObject == null) return;
    self.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    if (body != null && body.gameObject != null && body.gameObject != self.gameObject)
      body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
  }

  // What 'self' receives about touching 'other'.
  static Collision MakeCollision(Collider self, Collider other) {
    Bounds s = self.bounds, o = other.bounds;
    Vector3 mn = Vector3.Max(s.min, o.min), mx = Vector3.Min(s.max, o.max);
    Vector3 point = (mn + mx) * 0.5f;
    Vector3 normal = LeastOverlapNormal(o, s);   // from other towards self
    return new Collision {
      collider = other,
      contacts = new[] { new ContactPoint { point = point, normal = normal } },
    };
  }

  // Unit axis along which 'moving' leaves 'fixedBox' by the shortest way, pointing from fixedBox to moving.
  static Vector3 LeastOverlapNormal(Bounds fixedBox, Bounds moving) => LeastOverlap(fixedBox, moving, out _);
  static Vector3 LeastOverlap(Bounds fixedBox, Bounds moving, out float depth) {
    depth = float.PositiveInfinity; Vector3 n = Vector3.up;
    for (int i = 0; i < 3; i++) {
      float up = fixedBox.max[i] - moving.min[i];     // push moving towards +axis
      float down = moving.max[i] - fixedBox.min[i];   // push moving towards -axis
      if (up < depth) { depth = up; n = Vector3.zero; n[i] = 1f; }
      if (down < depth) { depth = down; n = Vector3.zero; n[i] = -1f; }
    }
    return n;
  }

  // Returns whether a body moved.
  static bool PushOut(Collider a, Rigidbody ra, Collider b, Rigidbody rb) {
    bool da = ra != null && !ra.isKinematic, db = rb != null && !rb.isKinematic;
    if (!da && !db) return false;
    Vector3 n = LeastOverlap(b.bounds, a.bounds, out float depth);   // moves a away from b
    if (depth <= 0f) return false;
    float shareA = da && db ? 0.5f : da ? 1f : 0f, shareB = 1f - shareA;
    if (da) { ra.transform.position += n * (depth * shareA); ra.velocity = StopAlong(ra.velocity, n, true); }
    if (db) { rb.transform.position -= n * (depth * shareB); rb.velocity = StopAlong(rb.velocity, n, false); }
    return true;
  }

  // Removes the part of v that goes into the other collider (against n for the first body, along n for the second).
  static Vector3 StopAlong(Vector3 v, Vector3 n, bool first) {
    float along = Vector3.Dot(v, n);
    return (first ? along < 0f : along > 0f) ? v - n * along : v;
  }
}
}
