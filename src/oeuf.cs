/*
 * Counts itself into evo.me.count_oeuf while alive. Start applies fix_rot and then a random
 * uniform scale from 1 to 2, which replaces fix_scale. drop reverses the count, spawns a level-1
 * unit of kind iam with a loot roll, and plays "hatch".
 */
using UnityEngine;

public class oeuf : MonoBehaviour {
	public Animation anime;
	public int iam;
	public bool create;

	public Vector3 fix_rot;
	public Vector3 fix_scale;

	void Start () {

		evo.me.count_oeuf++;

		anime= gameObject.GetComponentInChildren<Animation>();

		transform.eulerAngles= fix_rot;
		transform.localScale= fix_scale;

		float x= Random.Range(1f,2f);
		transform.localScale= new Vector3(x,x,x);

	}


	void Update () {

	}


	public void drop(){

		Debug.Log("drop oeuf");

		evo.me.count_oeuf--;

		evo.me.create_dino(iam,1,transform.position);

		evo.me.chance_loot(transform.position);

		evo.me.play_sound();

		// Untagging keeps tag searches from finding it during the one-second animation before
		// destruction.
		gameObject.tag="Untagged";
		anime.Play("hatch");

		Destroy(gameObject,1);
	}


}
