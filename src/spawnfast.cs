/*
 * Spawns enemies in waves, then declares a win. After 3 s it collects the Respawn-tagged objects
 * and runs 10 waves. Each wave creates 1 to 3 random objects, one per second, then pauses 3 s. Six
 * seconds after the last wave it sets youwin and calls finish. The whole run takes 3+10×(1+3)+6 =
 * 49 s at least and 3+10×(3+3)+6 = 99 s at most.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class spawnfast : MonoBehaviour {
	public List<GameObject> spawn;
	public List<GameObject> obj;
	
	public int count;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(3);
		spawn = GameObject.FindGameObjectsWithTag("Respawn").ToList();
		for(int i=0;i<10;i++)
		{
			// Random.Range with ints excludes 4, so each wave spawns 1, 2 or 3.
			int rr = Random.Range(1,4);
			for(int u=0;u<rr;u++){
				create ();
				yield return new WaitForSeconds(1);
				
			}	
			yield return new WaitForSeconds(3);
		}
		yield return new WaitForSeconds(3);
		yield return new WaitForSeconds(3);
		easy.me.youwin = true;
		easy.me.finish ();
	}
	
	public void check()	{
		if (count == 0) {
		}	
	}
	
	public void create()
	{
		GameObject r = spawn[Random.Range(0,spawn.Count)];
		GameObject spawned = Instantiate(obj[Random.Range(0,obj.Count)], r.transform.position, r.transform.rotation);
		// The clone is activated explicitly, so it runs even when the source object in obj is
		// inactive.
		spawned.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
