/*
 * On Start, fills a referenced Level's wave list with the same random recipe as Level.go, marks
 * the last wave as a boss wave and starts that Level's once-per-second repeat.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level_Generateur : MonoBehaviour 
{
	public Level lvl;
	 
 	public List<GameObject> Spawn, obj , Obj_boss;
 	public int count;
	public Vector2 vlife, vcount;
  
	public void go()
	{
		lvl.lvl.Clear();
		float ftime = Random.Range(1, 3);
		int num_final_boss = 0;
		for (int i = 0; i < this.count; i++)
		{
			lvl.lvl.Add(new Level.niveau());
			lvl.lvl[i].spawn = Spawn[Random.Range(0, Spawn.Count)];
			lvl.lvl[i].obj = obj[Random.Range(0, obj.Count)];
			lvl.lvl[i].time = ftime;
			lvl.lvl[i].speed = Random.Range(4, 8);
			// Range(1, 1) returns 1, so regular waves get life 1 and the boss wave gets 2.
			lvl.lvl[i].life = Random.Range(1, 1);
			lvl.lvl[i].count = Random.Range(i, i * 2) + 1;
			ftime += Random.Range(1, 3);
			num_final_boss = i;
		}
		lvl.lvl[num_final_boss].boss = true;
		lvl.lvl[num_final_boss].obj = Obj_boss[Random.Range(0 , Obj_boss.Count)];
		lvl.lvl[num_final_boss].life *=2;
		// Invoked on the Level component, so that Level's own ready flag gates spawning.
		lvl.InvokeRepeating("repeat", 1f, 1f);
	}

	void Start () {
        go();
	}
 
 
	// Update is called once per frame
	void Update () 
	{
 	}

	 
}
