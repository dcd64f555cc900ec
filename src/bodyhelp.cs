/*
 * Drives a character whose body parts start as kinematic triggers and may wander between objects
 * tagged bonus through nav. On the first qualifying trigger contact it becomes a physics ragdoll
 * and easy.me.finish is called. Until then, LateUpdate picks a new random bonus target whenever
 * the character is within 4 units of the current one. Every frame, it also feeds the jump button
 * and a random number from 0 to 3 into the animator.
 */
using UnityEngine;
using System.Collections;

public class bodyhelp : MonoBehaviour {
	public	Vector3 off;
	public	GameObject root;
	public	Rigidbody root_rig;
	public	bool follow;
	public	Animator meca;
	public	NavMeshAgent nav;
	public	GameObject[] path;
	public	GameObject target;
	public Collider[] col;
	public Rigidbody[] rig;
	public Quaternion quat;
	public Collider co;
	public bool active;
	// Use this for initialization
	IEnumerator Start () {
		meca = GetComponent<Animator> ();
		col =  gameObject.GetComponentsInChildren<Collider> ();
		rig = gameObject.GetComponentsInChildren<Rigidbody> ();

		path = GameObject.FindGameObjectsWithTag ("bonus");

		if (nav!=null) {
				target = path [Random.Range (0, path.Length)];
				nav.SetDestination (target.transform.position);
		}
		// Body parts stay kinematic triggers until ragdoll runs, so animation rather than physics
		// moves them.
		foreach (Rigidbody r in rig) {
			r.useGravity = false;
			r.isKinematic = true;
		}
		foreach (Collider c in col) {
			c.isTrigger = true;
		}
		yield return new WaitForSeconds(0.5f);
		if (co!=null) {
			co.enabled = true;
		}

	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	if (!active) {
			if (nav != null && Vector3.Distance (target.transform.position, transform.position) < 4) {
					target = path [Random.Range (0, path.Length)];
				nav.SetDestination (target.transform.position);			
			}
		}
		bool jump = ETCInput.GetButton ("jump");
		meca.SetInteger ("rand", Random.Range (0, 4));
		meca.SetBool ("ready", jump);
	}

	public void ragdoll()
	{
		if (nav != null) {
			nav.Stop();
		}
		gameObject.GetComponentInChildren<Animator>().enabled= false;
		foreach(Rigidbody r in rig)
		{
			r.isKinematic = false;
			r.useGravity = true;
		}
		foreach (Collider c in col) {
			c.isTrigger = false;
		}
		easy.me.finish ();
	}
	void OnTriggerEnter(Collider Other)
	{
		// Without follow, contacts whose root is tagged Player are ignored; with follow, any
		// contact triggers the ragdoll.
		if (!follow ) {
			if (Other.gameObject.transform.root.tag != "Player") {
				if (!active ) {
					transform.parent = null;
					active = true;
					ragdoll ();
				}
			}

		}
		if (follow ) {
			if (!active ) {
				transform.parent = null;
				active = true;
				ragdoll ();
				easy.me.finish ();
			}
		}

				
	}
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log ("hit som");
	}
}
