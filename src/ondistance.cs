/*
 * Destroys its object and calls easy.me.repopother once it is more than 25 units from
 * easy.me.player.
 */
using UnityEngine;

public class ondistance : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		var dis = Vector3.Distance (transform.position, easy.me.player.transform.position);
		if (dis > 25) {
			Debug.Log("We Lost Lionne");
			Destroy(gameObject);
			easy.me.repopother();
		}
	}
}
