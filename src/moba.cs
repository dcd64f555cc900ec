using UnityEngine;

/// <summary>
/// Arena mode. When it is in the scene, Basic_anim.check_if_life tells it of every character
/// that dies; it logs each death.
/// </summary>
public class moba : MonoBehaviour
{
	public static moba me;

	void Awake()
	{
		me = this;
	}

	public void dead(Basic_anim who)
	{
		Debug.Log("moba dead " + who.gameObject.name + " team " + who.team);
	}
}
