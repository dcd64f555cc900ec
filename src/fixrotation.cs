using UnityEngine;

public class fixrotation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}

	public void OnEnable ()
	{
		// Resets UI position on each enable.
		GetComponent<RectTransform> ().position = Vector3.zero;
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
