/*
 * Parking-spot trigger that declares a win once a car is fully inside and nearly stopped. The
 * front and back flags follow colliders named "frontcollider" and "rearcollider" entering and
 * leaving. A Player-tagged collider staying inside while both flags are true and its root body
 * moves slower than 1.5 calls easy.me.finish with youwin set.
 */
using UnityEngine;

public class Parking : MonoBehaviour {

	public Rigidbody rig;
	public GameObject obj;

	public bool front;
	public bool back;

	// Use this for initialization
	void Start () {
		rig = gameObject.GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerExit(Collider Other){
		if(Other.name == "frontcollider")
			front = false;
		if(Other.name == "rearcollider")
			back = false;
	}

	public void OnTriggerStay(Collider Other){
   
		// This runs on every physics step while a GameController-tagged collider stays inside, so
		// obj is reactivated and re-registered each time.
		if(Other.tag == "GameController"){
			obj.SetActive (true);

			easy.me.objend = obj;
		}

		if(Other.name == "frontcollider")
			front = true;
		if(Other.name == "rearcollider")
			back = true;
		
		if (Other.tag == "Player") {
			if (front && back) {
				if(Other.transform.root.GetComponent<Rigidbody>().velocity.magnitude < 1.5f)
				{
					easy.me.youwin = true;
					easy.me.finish();
				}
			}
		}
	}
}
