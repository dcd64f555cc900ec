/*
 * Drives one enemy from its first frame until it is destroyed. The Start coroutine sizes it,
 * builds random ping-pong curves, and then clears isdead so Update starts moving it left. Hits
 * from triggers, herehit or atk lower life. At zero, dead plays the animation, may drop loot, and
 * calls des after a delay; des scores the kill and removes the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class bot : MonoBehaviour {

	public int life;
	public GameObject obj_destroy;
	public GameObject obj_spawn;
	public float chance_drop;
	public Transform follow;
	private PoolingSystem poolingSystem;
	public bool active;
	private Renderer render;
	public bool hit;
	public Color color;
	float final_y;
	public bool isdead=false;
	public AnimationCurve aniX;
	public AnimationCurve aniY;
	public Vector2 randx,randy;
	public bool boss;
	public int iam;
	public float count;
	public float speed;
	// Use this for initialization
	IEnumerator Start () {
		if(boss==false) {
			// The integer Range excludes its top value, so a serialized life of 4 gives 1 to 3.
			// Bigger rolls then draw bigger, for example life 3 gives scale 2.
			life = Random.Range(1,life);
			float s = life*0.5f+0.5f;
			transform.localScale  =new Vector3(s,s,s);
			// Update skips while isdead is true, so a non-boss enemy waits iam tenths of a second
			// before it moves.
			isdead=true;
			//How late to see...
			yield return new WaitForSeconds(iam*0.1f);
		}
		else {
			transform.localScale  =new Vector3(5f,5f,5f);
			speed = 30+0;

		}
		isdead=false;
		aniX = new AnimationCurve();
		aniY = new AnimationCurve();
		aniX.postWrapMode=WrapMode.PingPong;
		aniX.preWrapMode=WrapMode.PingPong;
		aniY.postWrapMode=WrapMode.PingPong;
		aniY.preWrapMode=WrapMode.PingPong;
		// The ten keys sit at times 0 to 90. PingPong wrapping lets count*speed grow without the
		// curves ever running out.
		for(int i=0;i<10;i++) {
			aniX.AddKey(i*10,Random.Range(randx.x,randx.y));
			aniY.AddKey(i*10,Random.Range(randy.x,randy.y));
		}

		render = gameObject.GetComponentInChildren<Renderer>();
		isdead=false;
		poolingSystem = PoolingSystem.Instance;
		final_y= Random.Range(-5,5);

		yield return new WaitForSeconds(0.5f);
		InvokeRepeating("n",1.5f,3f);
	}
	void n() {
		final_y= Random.Range(-5,5);
	}
	
	void Update () {
		if(isdead==true)
			return;
		count+= Time.deltaTime;
		float x = aniX.Evaluate(count*speed);
		float y = aniY.Evaluate(count*speed);
		// Only the y from aniY steers the path; x is pulled toward a point a step to the left,
		// scaled by speed and frame time, drifting the enemy left until it passes -150.
		Vector3 v  =new Vector3(this.transform.position.x-10*Time.deltaTime*speed,y,0);
		transform.position = Vector3.Lerp(transform.position,v,Time.deltaTime);
		if(this.transform.position.x< -150) 
			des();
	}
	public void dead() {
		Invoke("des",0.75f);
		isdead=true;
		gameObject.GetComponent<Animator>().SetBool("dead",true);
		// Integer Range gives 0 to 99, so a chance_drop of 25 drops the item on rolls 0 to 24,
		// which is a 25 percent chance.
		if(obj_spawn!=null && chance_drop > Random.Range(0,100)) {
			Instantiate(obj_spawn,transform.position,Quaternion.identity);
		}
		if(obj_destroy!=null) {
			var t = Instantiate(obj_destroy,transform.position,Quaternion.identity);
			Destroy(t,5);
		}
	}
	public void des() {
		// des is reached both after a death and when the enemy leaves the screen past -150; both
		// paths add 10 points.
		easy.me.score+=10;
		Destroy(this.gameObject);
		if(boss==true)
			easy.me.finish();
	}
	IEnumerator after() {
		yield return new WaitForSeconds(0.1f);
		this.hit=false;
	}
	public void herehit() {
		if(isdead==true)
			return;
		life=life-1;
		if(life<=0) {
			dead();
		}
	}
	public void atk() {
		if(isdead==true)
			return;
		// The damage grows with the weapon index. For example, inweapon 2 removes 30 life.
		life = life-((GameManager.me.inweapon+1)*10);
		if(life<=0) {
			dead();
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		if(isdead==true)
			return;
		// Only colliders with a different tag count as hits. The hit flag stays raised for the 0.1
		// seconds that the after coroutine waits.
		if(other.gameObject.tag !=this.gameObject.tag) {
			this.hit =true;
			StartCoroutine("after");
			life = life-1;
			if(life<=0) {
				dead();
			}
		}
	}
}
