/*
 * Fires missiles from shoot_pos, either on every frame that shoot is set or 0.3 seconds after
 * use_by_name receives "shoot". Shots are never faster than fireRate. Each shot spawns and
 * configures a missile clone, an optional one-second instan object and a random sound. It also
 * shows the muzzle effect, which next_frame hides again.
 */
using UnityEngine;
using System.Collections;

public class gWeapon : MonoBehaviour {

	public float nextFire;
	public float fireRate;

	public Transform hand;

	public GameObject shoot_pos;
	public GameObject missile;
	public GameObject effect;
	public GameObject instan;
	public GameObject target;

	public bool shoot;
	public bool homming;

	public int atk = 1;
	public float speed = 10;

	public AudioClip[] sound; 

	public string taged;

	public GameObject obj_effect;

	public void use_by_name (string ready) {
		if(ready == "shoot") {
			// When the delay ends, the shot still has to pass the nextFire check.
			Invoke("oneshoot",0.3f);
		}
	}

	public info Mono;
	void Start(){
		if(effect != null) {
			obj_effect = Instantiate(effect, shoot_pos.transform.position, shoot_pos.transform.rotation);
			obj_effect.transform.parent = shoot_pos.transform;
			StartCoroutine("next_frame");
		} else {

		}

		// Searches for info anywhere under the root, not just on this object. When found, it is
		// handed to each missile.
		Mono = gameObject.transform.root.GetComponentInChildren<info>();

		// taged becomes the opposite of this object's tag; any other tag leaves it unchanged.
		if(gameObject.tag == "hum") {
			taged = "orc";
		} else if (gameObject.tag == "orc") {
			taged = "hum";
		}
	}
	
	     public void oneshoot ()
     {
         if(Time.time > nextFire)
         {
			// With fireRate 0.5, a shot at time 10 blocks further shots until after 10.5.
			nextFire = Time.time + fireRate;
			GameObject missile_clone;
			missile_clone = Instantiate(missile,shoot_pos.transform.position, shoot_pos.transform.rotation);
            // The missile carries the root's tag, not this object's.
            missile_clone.tag = transform.root.tag;
			missile_clone.SetActive(true);
			
			   if(instan != null) {
			   	GameObject instan_clone = Instantiate(instan,shoot_pos.transform.position, shoot_pos.transform.rotation);
			   	Destroy(instan_clone,1);
			   }	

			if(missile_clone.GetComponent<gMissile>() != null) {
				missile_clone.GetComponent<gMissile>().speed = speed;
				missile_clone.GetComponent<gMissile>().atk =  atk;
				missile_clone.GetComponent<gMissile>().obj = gameObject;
				missile_clone.GetComponent<gMissile>().homming = homming;

				if(Mono != null) {
					missile_clone.GetComponent<gMissile>().mono = Mono;
				}
			}
			if(sound.Length != 0) {
				int randomshoot = Random.Range(0, sound.Length);
				gameObject.GetComponent<AudioSource>().clip = sound[randomshoot];
				gameObject.GetComponent<AudioSource>().pitch = Random.Range(.9f, 1.1f);
				gameObject.GetComponent<AudioSource>().Play();
			}

			if(obj_effect != null) {
				obj_effect.SetActive(true);
				StartCoroutine("next_frame");
			}
			// Each missile clone is scheduled for removal 5 seconds after firing.
			Destroy(missile_clone,5);
         }
     }

	/// <summary>
	/// Hides the muzzle effect 0.15 seconds after Start, and 0.15 seconds after each shot that
	/// shows it again.
	/// </summary>
	private IEnumerator next_frame() {
		yield return new WaitForSeconds(0.15f);
		obj_effect.SetActive(false);
	}

	void Update(){
			
		if(Time.time > nextFire && shoot == true) {
			oneshoot();
		}

	}
}
