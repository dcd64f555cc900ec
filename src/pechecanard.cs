/*
 * Spawns random prefabs from obj at random points from pos. In timed mode, run hides easy.me.car
 * and runs ready every second after 1 s, with extra spawns at 5 s and 10 s. At 60 s it ends the
 * game, stops the repeating spawns and shows the car again. In runtime mode, Update spawns a new
 * prefab whenever the last one, ob, has been destroyed.
 */
using UnityEngine;
using System.Collections;

public class pechecanard : MonoBehaviour {
	public bool auto_start;
	public GameObject[] obj;
	public GameObject[] pos;
	public GameObject ob;
	public bool runtime;
	public bool auto_destroy;
	// Use this for initialization
	void Start () {
		if (auto_start) {
			StartCoroutine("run");
		}
	}

	IEnumerator run() {
		if(easy.me.car!=null)
			easy.me.car.SetActive(false);
		InvokeRepeating ("ready", 1, 1);
		yield return new WaitForSeconds(5);
		Invoke ("ready", 0);
		yield return new WaitForSeconds(5);
		Invoke ("ready", 0);
		yield return new WaitForSeconds(50);
		easy.me.finish ();
		CancelInvoke ("ready");
		if(easy.me.car!=null)
			easy.me.car.SetActive(true);
	}

	public void ready(){
		var r =   obj[Random.Range(0,obj.Length)];
		var p = pos[Random.Range(0,pos.Length)];
		ob = Instantiate(r,p.transform.position,p.transform.rotation);
		if (auto_destroy) {
			// With runtime set, this 3 s lifetime is what triggers the next spawn, since a
			// destroyed object compares equal to null.
			Destroy(ob,3);
		}
	}

	// Update is called once per frame
	void Update () {
		if (runtime && ob == null) {
			ready();	
		}
	}
}
