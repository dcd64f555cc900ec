using UnityEngine;

[ExecuteInEditMode]
public class hitdown : MonoBehaviour {
	public bool ready;
	// Use this for initialization
	void Start () {
		// The ready flag makes the ground snap run only once, also in edit mode.
		if(!ready){
			ready = true;
		RaycastHit hit;
		if(Physics.Raycast(transform.position,-Vector3.up,out hit,5000)){
			transform.position = hit.point;
		}
	}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
