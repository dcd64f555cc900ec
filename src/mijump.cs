using UnityEngine;

/// <summary>
/// rpg.shoot's shot: flies straight to move_to, set just after it is created, and goes once there.
/// </summary>
public class mijump : MonoBehaviour
{
	public Vector3 move_to;

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, move_to, Time.deltaTime * 15f);
		if (transform.position == move_to)
		{
			Destroy(gameObject);
		}
	}
}
