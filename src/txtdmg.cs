/*
 * Floating label that shows st, doubled in size when boost is set, and turns each frame to look
 * toward the main camera until it is destroyed 1.5 s after Start.
 */
using UnityEngine;

public class txtdmg : MonoBehaviour {
	public TextMesh text;
	public string st;
	public bool boost;
	void Start () {
		text = gameObject.GetComponent<TextMesh>();
		if (boost) {
			text.fontSize *= 2;
		}
		text.text	= st.ToString();
		Destroy (gameObject, 1.5f);
	}
	
	void Update () {
		transform.LookAt(Camera.main.transform.position);
	}
}
