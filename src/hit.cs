/*
 * Adds a random 150 to 299 points to shared scores when this object touches tagged objects: Finish
 * raises easy.me.score, MainCamera raises easy.me.score_distance, and Player adds nothing.
 */
using UnityEngine;
using System.Collections;

public class hit : MonoBehaviour {
	public float Life = 5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator after(){
		yield return  new WaitForSeconds(5);
	}
		/// <summary>
		/// Trigger and collision contacts are handled the same way, so scoring works with either
		/// kind of collider.
		/// </summary>
		void OnTriggerEnter(Collider Other) {
			if(Other.gameObject.tag =="Player"){
			}
			if(Other.gameObject.tag =="Finish"){
				easy.me.score+=Random.Range(150,300);
			}
			if(Other.gameObject.tag =="MainCamera"){
				easy.me.score_distance+=Random.Range(150,300);
			}
}
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag =="Player"){
		}
		if(collision.gameObject.tag =="Finish"){
			easy.me.score+=Random.Range(150,300);
		}
		if(collision.gameObject.tag =="MainCamera"){
			easy.me.score_distance+=Random.Range(150,300);
		}
	}
}
