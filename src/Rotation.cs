using UnityEngine;

/// <summary>
/// Turns a point about a pivot on a plane. CameraController passes (x, z): a positive angle turns
/// counter-clockwise, so the camera at Six (z - 15) goes to Nine (x - 15) with -90.
/// </summary>
public static class Rotation
{
	public static Vector2 RotatePoint(Vector2 point, Vector2 pivot, float degrees)
	{
		float rad = degrees * Mathf.Deg2Rad;
		float cos = Mathf.Cos(rad);
		float sin = Mathf.Sin(rad);
		float x = point.x - pivot.x;
		float y = point.y - pivot.y;
		return new Vector2(pivot.x + x * cos - y * sin, pivot.y + x * sin + y * cos);
	}
}
