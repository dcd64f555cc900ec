/*
 * sf spawns obj at this position and destroys that copy after 3 seconds.
 */
using UnityEngine;

public class sfx : MonoBehaviour {
	public GameObject obj;
	void Start () {
	}
	
	void Update () {
	}

	public void sf(){
	
		GameObject explosion = Instantiate(obj, transform.position, Quaternion.identity);
		Destroy(explosion,3);
	}
}
