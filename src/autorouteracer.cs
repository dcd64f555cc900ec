/*
 * Obstacle that drives its root forward at easy.me.Cam_Speed while move is set. On hitting a
 * Player, it slows, hands itself to physics if it was moving, and takes 5 to 9 life, because int
 * Random.Range excludes its upper bound. It ends the game when life drops below zero.
 */
using UnityEngine;

public class autorouteracer : MonoBehaviour {

	public bool move;
	public bool hit;
	public float speed;
	public Rigidbody rig;

	// Use this for initialization
	void Start () {
		speed = easy.me.Cam_Speed;
		rig = gameObject.GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (move) {
			transform.root.position += transform.root.forward * Time.deltaTime * speed;
		}
		if (hit) {
			// Each frame this closes a deltaTime share of the gap to zero: speed 10 at deltaTime
			// 0.02 becomes 9.8.
			speed = Mathf.Lerp(speed,0,Time.deltaTime);

		}
	}

	void OnCollisionEnter(Collision Other){
		if (Other.gameObject.tag == "Player") {
			hit = true;
			if(move)
			{
				rig.useGravity = true;
				rig.isKinematic = false;
			}

			GameManager.me.life -= Random.Range(5,10);
			if(GameManager.me.life<0)
				easy.me.finish();
		}
	}
}
