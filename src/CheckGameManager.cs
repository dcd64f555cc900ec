/*
 * Creates the GameManager prefab from Resources when no instance exists yet.
 */
using UnityEngine;

public class CheckGameManager : MonoBehaviour {
	void Awake () {
		if (GameManager.me == null) {
			GameObject go = (GameObject)Instantiate (Resources.Load ("GameManager"));
			go.name = "GameManager";
		}
	}
}
