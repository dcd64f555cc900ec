/*
 * Throws the object forward, then after a fuse sends damage to everything in a wide sphere sweep
 * and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class grenade : MonoBehaviour
{
	public Vector3 velo;
	Vector3 last_pos;
	public bool start;
	IEnumerator Start ()
	{
		// Launch velocity is 15 along forward plus 5 upward; e.g. forward (0,0,1) gives (0,5,15).
		velo = transform.forward * 15;
		velo.y += 5;
		// For 0.3 seconds the collider stays a trigger and the grenade keeps its parent; after
		// that it is released as a solid body.
		yield return new WaitForSeconds (0.3f);
		GetComponent<Collider> ().isTrigger = false;
		transform.parent = null;
		GetComponent<Rigidbody> ().velocity = velo;
		start = true;
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (1f);
		// Three seconds after release, a SphereCastAll of radius 20 sweeps 20 units along up, and
		// each hit object gets takedmgB 50 if it has that method.
		GameObject effect = Instantiate (easy.me.explosion, transform.position, Quaternion.identity);
				RaycastHit[] hitall = Physics.SphereCastAll (transform.position, 20, transform.up, 20);
				Debug.Log ("hitgrenade" + hitall.Length);
				for (int i = 0; i < hitall.Length; i++) {
						hitall [i].collider.gameObject.transform.gameObject.SendMessage ("takedmgB", 50, SendMessageOptions.DontRequireReceiver);
				}
		Destroy (gameObject);
	}
	void Update ()
	{
	}
}
