// Engine stand-in (Unity): NavMeshAgent walking straight to its destination, NavMesh.SamplePosition, NavMeshHit.
using System;

namespace UnityEngine {

// Walks in a straight line to its destination at its speed in its own Update (no mesh, no obstacles) and faces
// the way it walks. Stop() halts it for good (SetDestination does not resume a stopped agent; Resume is not called).
// A disabled agent loses its path; SetDestination on it logs an error and returns false, as in Unity.
public partial class NavMeshAgent : Behaviour {
  public float speed = 3.5f;
  Vector3 target;
  bool hasTarget, stopped;

  public Vector3 destination => hasTarget ? target : transform.position;

  public bool SetDestination(Vector3 point) {
    if (!isActiveAndEnabled) {
      Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
      return false;
    }
    target = point; hasTarget = true;
    return true;
  }
  public void Stop() { stopped = true; }

  void OnDisable() { hasTarget = false; }

  void Update() {
    if (!hasTarget || stopped) return;
    Vector3 pos = transform.position, to = target - pos;
    if (to == Vector3.zero) { hasTarget = false; return; }
    Vector3 flat = new Vector3(to.x, 0f, to.z);
    if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
    transform.position = Vector3.MoveTowards(pos, target, speed * Time.deltaTime);
    if (transform.position == target) hasTarget = false;
  }
}

public partial struct NavMeshHit {
  public Vector3 position { get; internal set; }
  public float distance { get; internal set; }
  public bool hit { get; internal set; }
}

public static partial class NavMesh {
  // No mesh: every point is on it, so the point itself comes back.
  public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
    hit = new NavMeshHit { position = sourcePosition, distance = 0f, hit = true };
    return true;
  }
}
}
