/*
 * Spawns a prefab at pos and charges cost from GameManager.me.gemme. Spawns come from a
 * self-rescheduling random timer that starts four seconds after Start, or from hitme when canhit
 * is set. A one-second cd limits how often create can succeed.
 */
using UnityEngine;
using System.Collections;

public class batiement : MonoBehaviour {
	public Vector2 Craft_Time;
	public bool auto_craft;
	public	int iam;
	public 	int team;
	public	int type;
	public GameObject craft;
	public GameObject[] craft_random;
	public 	Transform pos;
	public 	float cooldown;
	public int cost;
	public float cd;
	public Use oncreate;
	public bool canhit;
	IEnumerator Start () {
		if (pos == null) {
			pos = this.transform;
		}

		yield return new WaitForSeconds(4);
		Invoke("Auto_craft",Random.Range(Craft_Time.x,Craft_Time.y));

	}

	public void Auto_craft()
	{


		// Auto-crafting spawns a new object only once the previous one has been destroyed.
		if (craft == null) {
			create ();
		}
		Invoke("Auto_craft",Random.Range(Craft_Time.x,Craft_Time.y));
	}
	void Update()
	{
		cd -= Time.deltaTime;
	}
	public void hitme()
	{
		if (canhit) {
			create ();
		}
	}
	public void create()
	{

		GameObject model = craft;
		if (craft_random.Length != 0) {
			// A non-empty craft_random overrides craft with a random pick.
			model = craft_random [Random.Range(0,craft_random.Length)];
		}
		if (cd <=0 &&  GameManager.me.gemme >= cost && model != null) {
			craft = Instantiate (model, pos.position, pos.rotation);
			GameManager.me.gemme -= cost;
			cd = 1;
			if (oncreate != null) {
				oncreate.after_hit ();
			}
		}

	
	}
	public void OnEgg()
	{
	}

}
