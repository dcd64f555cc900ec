using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Arena mode. When it is in the scene, Basic_anim.check_if_life tells it of every character
/// that dies; it counts the deaths of each team.
/// </summary>
public class moba : MonoBehaviour
{
	public static moba me;

	private Dictionary<int, int> morts = new Dictionary<int, int>();

	void Awake()
	{
		me = this;
	}

	public void dead(Basic_anim who)
	{
		morts.TryGetValue(who.team, out int n);
		morts[who.team] = n + 1;
		Debug.Log("moba dead " + who.gameObject.name + " team " + who.team + " deaths " + morts[who.team]);
	}
}
