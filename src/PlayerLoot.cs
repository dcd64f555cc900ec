/*
 * Moves a loot item toward a randomly chosen respawn point while it is not held. While it is
 * easy.me.PickObj, it follows hit_pos, clamped to the ZONE collider's bounds. Once released, it
 * reports drop_this_loot with its iam, calls use.after_hit and destroys itself.
 */
using UnityEngine;

public class PlayerLoot : MonoBehaviour {
	public float speed;
	public int iam;
	public Collider2D coll;
	public Vector3 randpos;
	public bool select;
	public Use use;
	void Start () {
		Invoke("rand",1f);
		coll = GameObject.Find("ZONE").GetComponent<PolygonCollider2D>();
		this.gameObject.tag = "Player";
		this.name =  iam.ToString();
	}

	public void rand(){
		randpos = easy.me.pozRespawn[Random.Range(0,easy.me.pozRespawn.Length)].transform.position;
		// Integer Random.Range excludes 2, so rand reschedules itself every second.
		Invoke("rand",Random.Range(1,2));
		coll = GameObject.Find("ZONE").GetComponent<PolygonCollider2D>();
	}

	void Update () {
		if (this.gameObject == easy.me.PickObj) {
			select = true;
			// coll is set at Start, and again by rand.
			this.gameObject.transform.position = coll.bounds.ClosestPoint (easy.me.hit_pos.transform.position);
		}else {
			if (select) {
				drop ();
			}
			transform.position = Vector3.MoveTowards(transform.position, randpos, Time.deltaTime *speed);
		   	
		}
	}

	public void drop() {
		invo.me.drop_this_loot (iam);
		use.after_hit ();
		Destroy (this.gameObject);
	}
}
