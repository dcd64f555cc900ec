/*
 * Drives the match ball. Update tracks the ball's angle to b1 and b2 and scales its velocity by
 * boost. Entering either one's hierarchy scores a point, and Reset then refreshes the texts and
 * recenters the ball. The ball attaches to the Basic_anim it touches. A hit from a Player or
 * GameController object redirects it and sets boost to start_boost, which Update eases back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class Ballon : MonoBehaviour {

	public GameObject follow;

	public Vector3 off;
	public Vector3 velo;

	public Rigidbody rig;

	public Text T1;
	public Text T2;

	public int Last_hit;

	public GameObject Image_But;

	public AudioSource Son_Hit;
	public AudioSource Son_Goal;

	public float boost;
	public float start_boost;

	public float angle1;
	public float angle2;

	public ParticleSystem partile;


	public Collider b1;
	public Collider b2;

	public int scor1;
	public int scor2;

	void Awake () {
		rig = gameObject.GetComponent<Rigidbody>();	    
	}
	
		void Start () {
		 
	}

		public void Shoot() {
			follow = null;
		}
		public void Pass() {
		}


	void Update () {

		Vector3 local_goal = transform.InverseTransformPoint(b1.transform.position);
		// Degrees around the ball's local up axis: 0 is straight ahead, and positive is to the
		// right.
		angle1 = Mathf.Atan2(local_goal.x, local_goal.z) * Mathf.Rad2Deg;

		local_goal = transform.InverseTransformPoint(b2.transform.position);
		angle2 = Mathf.Atan2(local_goal.x, local_goal.z) * Mathf.Rad2Deg;

		// Velocity is scaled every frame. With start_boost 1.5 at 60 frames per second, boost
		// moves 1 per frame, so it is back at 1 on the next frame.
		rig.velocity *= boost; 
		boost = Mathf.MoveTowards(boost,1,Time.deltaTime * 60);
	}


	public void Reset() {
		Son_Goal.Play();
		Image_But.SetActive(true);
		// Hides Image_But again half a second later through after.
		Invoke("after",0.5f);
		T1.text = scor1.ToString();
		T2.text = scor2.ToString();

		restart ();
	}

	public void after() {
		Image_But.SetActive(false);
	}

	public void restart() {
		transform.position = new Vector3(0,15,0);
		rig.velocity = Vector3.zero;
		rig.angularVelocity = Vector3.zero;
	}

	public void OnTriggerEnter(Collider Other){
		Debug.Log("BALL OnTriggerEnter");
			// A trigger inside b1's hierarchy counts for scor2, and one inside b2's counts for
			// scor1.
			if(Other.transform.root == b1.transform) {
				scor2 ++;
				Reset();
				easy.me.score += Random.Range(1000,2500);
			}
			if(Other.transform.root == b2.transform) {
				scor1 ++;
				Reset();
				easy.me.score += Random.Range(1000,2500);
			}

			if(Other.tag == "but") {
				if(follow == null) {
				sport.me.but(Other.name);
				}
				// With a holder, the call only happens while the holder's z is strictly between -2
				// and 2.
				if(follow != null) {
					if(follow.transform.position.z <2) {
						if(follow.transform.position.z > -2) {
				sport.me.but(Other.name);
						}
					}
				}
			}
			if(Other.tag == "out") {
				sport.me.StartCoroutine("resest");
			}

			// Any Basic_anim becomes the holder when there is none. A holder is replaced only by
			// one of another team, and sport.me.pp is set only when the new holder's team is 0.
			if(Other.transform.transform.gameObject.GetComponent<Basic_anim>() != null) {
				if(follow == null) {
				follow = Other.gameObject;
				sport.me.controler = Other.transform.transform.gameObject.GetComponent<Basic_anim>();
				} else {
					if(follow.gameObject.GetComponent<Basic_anim>().team != Other.transform.transform.gameObject.GetComponent<Basic_anim>().team) {
						follow = Other.gameObject;
						sport.me.controler = Other.transform.transform.gameObject.GetComponent<Basic_anim>();

						if(follow.gameObject.GetComponent<Basic_anim>().team == 0) {
							sport.me.pp = follow.gameObject.GetComponent<Basic_anim>();
						}
					}
				}
			}
	}

	public void OnCollisionEnter(Collision Other){
				Son_Hit.pitch = Random.Range(.9f,1.1f);
				Son_Hit.volume = Random.Range(.6f,.8f);
				Son_Hit.Play();
		
		if(Other.transform.root.tag == "Player" ||  Other.transform.root.tag == "GameController") {
			Debug.Log("BALL OnCollisionEnter "+Other.gameObject.name);

			Debug.Log("BALL OnCollisionEnter "+ angle1);
			Debug.Log("BALL OnCollisionEnter "+ angle2);

				Vector3 r = rig.velocity;
				// Vertical speed is cut before the ball is redirected; for example, y of 5 becomes
				// 2.
				r.y /= 2.5f;
				rig.velocity = r;

				boost = start_boost;

				partile.Emit(20);
		}

		if(Other.transform.root.tag == "Player") {
			transform.LookAt(b2.transform);
			// Faces b2, then moves the velocity halfway toward that heading while keeping its
			// speed.
			rig.velocity =	Vector3.Lerp(rig.velocity, transform.forward * rig.velocity.magnitude, 0.5f);
			Last_hit = 1;
		}

		if(Other.transform.root.tag == "GameController") {
			transform.LookAt(b1.transform);
			rig.velocity =	Vector3.Lerp(rig.velocity, transform.forward * rig.velocity.magnitude, 0.5f);
			Last_hit = 2;
		}

	}
}
