// Engine stand-in (Unity): Camera as a simple perspective projection from its transform (nothing is drawn).
using System;
using System.Linq;

namespace UnityEngine {

public partial class Camera : Behaviour {
  public float fieldOfView = 60f;       // vertical, degrees
  public float nearClipPlane = 0.3f;

  // The first enabled camera, on an active object, tagged "MainCamera".
  public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

  float Aspect => (float)Screen.width / Screen.height;
  float TanHalf => MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

  // Screen pixels (origin bottom-left) to a ray from the near plane through that point.
  public Ray ScreenPointToRay(Vector3 position) {
    float nx = 2f * position.x / Screen.width - 1f, ny = 2f * position.y / Screen.height - 1f;
    Vector3 local = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1f);
    Vector3 dir = transform.rotation * local;
    return new Ray(transform.position + dir * nearClipPlane, dir);
  }

  // World point to screen pixels; z is the distance in front of the camera (along its forward axis).
  public Vector3 WorldToScreenPoint(Vector3 position) {
    Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
    if (MathF.Abs(local.z) < 1e-6f) local.z = 1e-6f;
    float nx = local.x / (local.z * TanHalf * Aspect), ny = local.y / (local.z * TanHalf);
    return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
  }
}
}
