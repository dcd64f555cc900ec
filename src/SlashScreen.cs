using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
[ExecuteInEditMode]

public class SlashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The splash sprite comes from the GameManager prefab in Resources, so it also shows in
		// edit mode.
		GameObject prefab=  Resources.Load("GameManager")as GameObject;
		gameObject.GetComponent<Image>().sprite= prefab.GetComponent<GameManager>().image_splash;

	}

	// Update is called once per frame
	void Update () {
		
	}
}
