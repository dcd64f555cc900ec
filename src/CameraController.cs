/*
 * Moves a camera around a player object, either in quarter turns or in a continuous demo spin.
 * Update reads the player's position each frame and, when the left or right arrow is pressed,
 * turns the camera around it in the XZ plane and advances actualRotatePosition. FixedUpdate then
 * either places the camera at an offset chosen by that position or, in demo mode, applies a
 * growing rotation. myActualPoint holds the point the next turn starts from, and rotating is set
 * during a move and cleared by NextRotationPosition.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraController : MonoBehaviour
{
	public bool manipulateRotation;
	public bool followPlayer;
	public bool demoRotation;
	public bool rotateCamera;
	public float offsetX;
	public float offsetY;
	public float offsetZ = 15f;
	/// <summary>
	/// DefaultRotation is the angle per arrow press; DefaultRotationDemo is added to rotationVal on
	/// each demo step.
	/// </summary>
	public float DefaultRotation = 90f, DefaultRotationDemo = 1f;
	private Vector3 mainCharacterPosition;
	/// <summary>
	/// Refreshed after arrow turns and follow placements, but not during demo steps.
	/// </summary>
	private Vector3 myActualPoint;
	public GameObject mainCharacter;
	private bool rotating;
	private float rotationVal;

	private void Start()
	{
		// Start overrides any Inspector value with AtSix, so FollowPlayer first puts the camera on
		// the player's -Z side.
		actualRotatePosition = CameraRotatePosition.AtSix;
		if (mainCharacter == null)
		{
			mainCharacter = GameObject.FindGameObjectWithTag("Player");
		}
		myActualPoint = transform.position;
	}

	private void Update()
	{
		// In demo mode the player position is not refreshed, so the demo pivots around the last
		// position recorded before it started.
		if (mainCharacter != null && !demoRotation)
		{
			mainCharacterPosition = mainCharacter.transform.position;
			RotateCamera();
		}
	}

	private void RotateCamera()
	{
		// Resolves to DefaultRotation here, because Update only calls this when demoRotation is
		// false.
		float angle = !demoRotation ? DefaultRotation : DefaultRotationDemo;
		if (rotateCamera && Input.GetKeyDown(KeyCode.LeftArrow))
		{
			rotating = true;
			// Left passes the negated angle and advances with clockMove true; right mirrors both.
			// The camera's current height is kept.
			Vector2 newPos = Rotation.RotatePoint(new Vector2(myActualPoint.x, myActualPoint.z), new Vector2(mainCharacterPosition.x, mainCharacterPosition.z), -angle);
			transform.position = new Vector3(newPos.x, transform.position.y, newPos.y);
			myActualPoint = transform.position;
			transform.LookAt(mainCharacterPosition);
			NextRotationPosition(true);
		}
		else if (rotateCamera && Input.GetKeyDown(KeyCode.RightArrow))
		{
			rotating = true;
			Vector2 newPos2 = Rotation.RotatePoint(new Vector2(myActualPoint.x, myActualPoint.z), new Vector2(mainCharacterPosition.x, mainCharacterPosition.z), angle);
			transform.position = new Vector3(newPos2.x, transform.position.y, newPos2.y);
			myActualPoint = transform.position;
			transform.LookAt(mainCharacterPosition);
			NextRotationPosition(false);
		}
		else
		{
			// With no key pressed, rotating is cleared so the demo branch in FixedUpdate may run.
			rotating = false;
		}
	}

	private void FixedUpdate()
	{
		if (followPlayer && !demoRotation)
		{
			FollowPlayer();
		}
		if (demoRotation && !rotating)
		{
			float angle = !demoRotation ? DefaultRotation : DefaultRotationDemo;
			// rotationVal keeps growing and is always applied from the same myActualPoint; with
			// DefaultRotationDemo 1, each step adds 1 plus the frame delta.
			rotationVal += angle + Time.deltaTime;
			rotating = true;
			Vector2 newPos = Rotation.RotatePoint(new Vector2(myActualPoint.x, myActualPoint.z), new Vector2(mainCharacterPosition.x, mainCharacterPosition.z), -rotationVal);
			transform.position = new Vector3(newPos.x, transform.position.y, newPos.y);
			Vector3 relativePos = mainCharacter.transform.position - transform.position;
			transform.rotation = Quaternion.LookRotation(relativePos) * Quaternion.Euler(0f, 1f, 0f);
			NextRotationPosition(true);
			// NextRotationPosition has just cleared rotating, so this loop exits at once.
			while (rotating) { }
		}
	}

	private void FollowPlayer()
	{
		if (mainCharacter != null)
		{
			mainCharacterPosition = mainCharacter.transform.position;
			if (manipulateRotation)
			{
				transform.LookAt(mainCharacterPosition);
			}
			// offsetZ is the distance from the player. With offsetZ 15 and the player at the
			// origin, AtSix puts the camera at z -15, AtTwelve at z 15, AtThree at x 15 and AtNine
			// at x -15.
			if (actualRotatePosition == CameraRotatePosition.AtSix)
			{
				transform.position = new Vector3(mainCharacterPosition.x + offsetX, mainCharacterPosition.y + offsetY, mainCharacterPosition.z - offsetZ);
			}
			else if (actualRotatePosition == CameraRotatePosition.AtTwelve)
			{
				transform.position = new Vector3(mainCharacterPosition.x + offsetX, mainCharacterPosition.y + offsetY, mainCharacterPosition.z + offsetZ);
			}
			else if (actualRotatePosition == CameraRotatePosition.AtThree)
			{
				transform.position = new Vector3(mainCharacterPosition.x + offsetZ, mainCharacterPosition.y + offsetY, mainCharacterPosition.z - offsetX);
			}
			else if (actualRotatePosition == CameraRotatePosition.AtNine)
			{
				transform.position = new Vector3(mainCharacterPosition.x - offsetZ, mainCharacterPosition.y + offsetY, mainCharacterPosition.z + offsetX);
			}
			// Stored so the next arrow turn starts from this followed spot.
			myActualPoint = transform.position;
		}
		else
		{
			Debug.LogWarning("No maincharacter point to rotate");
			return;
		}
	}

	private void NextRotationPosition(bool clockMove)
	{
		// clockMove true cycles Six, Nine, Twelve, Three; false runs the reverse order.
		switch (actualRotatePosition)
		{
			case CameraRotatePosition.AtSix:
				if (clockMove)
				{
					actualRotatePosition = CameraRotatePosition.AtNine;
				}
				else
				{
					actualRotatePosition = CameraRotatePosition.AtThree;
				}
				break;
			case CameraRotatePosition.AtThree:
				if (clockMove)
				{
					actualRotatePosition = CameraRotatePosition.AtSix;
				}
				else
				{
					actualRotatePosition = CameraRotatePosition.AtTwelve;
				}
				break;
			case CameraRotatePosition.AtNine:
				if (clockMove)
				{
					actualRotatePosition = CameraRotatePosition.AtTwelve;
				}
				else
				{
					actualRotatePosition = CameraRotatePosition.AtSix;
				}
				break;
			case CameraRotatePosition.AtTwelve:
				if (clockMove)
				{
					actualRotatePosition = CameraRotatePosition.AtThree;
				}
				else
				{
					actualRotatePosition = CameraRotatePosition.AtNine;
				}
				break;
		}
		rotating = false;
	}

	public enum CameraRotatePosition
	{
		AtThree,
		AtTwelve,
		AtNine,
		AtSix
	}

	/// <summary>
	/// Selects the offset branch in FollowPlayer.
	/// </summary>
	public CameraRotatePosition actualRotatePosition;
}
