/*
 * Empties a radial image from full over FinishTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class clock : MonoBehaviour {
	public Image img;
	public float t;

	private float ElapsedTime;
	public float FinishTime = 0.25f;
	void Start () {
		img = gameObject.GetComponent<Image> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		ElapsedTime += Time.deltaTime;

		// With FinishTime 0.25, after 0.125s this gives 0.5, and it stays at 0 from then on.
		t = Mathf.MoveTowards (1,0, ElapsedTime / FinishTime);
		img.fillAmount = t;
	}
}
