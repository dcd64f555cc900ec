/*
 * Plays a list of enemy waves in order. Each wave has a spawn marker, an enemy prefab, a size and
 * a life value, and the list is filled either randomly by go or in the inspector. One second after
 * Start sets ready, repeat, scheduled once a second by go or by Level_Generateur, spawns the next
 * wave only when no bot is left in the scene. The last generated wave is a single boss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level : MonoBehaviour 
{
	[SerializeField]
	public List<niveau> lvl;
	PoolingSystem poolingSystem;
	public int inlevel;
	/// <summary>
	/// Index of the next wave; repeat does nothing further once it reaches lvl.Count.
	/// </summary>
	public int  count;
	public  Vector3 start_pos;
	public bool active;
	public Text txt;


	[Header("GENERATEUR")]
	public bool auto_generation;
 	public List<GameObject> Spawn, obj , Obj_boss;
	public int countgg;
	public Vector2 vlife, vcount;
	 
	public bool ready ;
	public void go()
	{
		lvl.Clear();
		float ftime = Random.Range(1, 3);
		int final_boss = 0;
		for (int i = 0; i < countgg; i++)
		{
			lvl.Add(new niveau());
			lvl[i].spawn = Spawn[Random.Range(0, Spawn.Count)];
			lvl[i].obj = obj[Random.Range(0, obj.Count)];
			lvl[i].time = ftime;
			lvl[i].speed = Random.Range(4, 8);
			lvl[i].life = Random.Range(1, GameManager.me.inlevel / 10);
			// Wave i gets count i + 1 to 2i (the int Range excludes its maximum), e.g. 1 for wave
			// 0 and 4 to 6 for wave 3; repeat then spawns count + 1 bots.
			lvl[i].count = Random.Range(i, i * 2) + 1;
			ftime += Random.Range(1, 3);
			final_boss = i;
		}
 		lvl[final_boss].boss = true;
		lvl[final_boss].obj = Obj_boss[Random.Range(0 , Obj_boss.Count)];
		lvl[final_boss].life *=2;  
		InvokeRepeating("repeat", 1f, 1f);
	}

 	IEnumerator Start ()
	{
		if (auto_generation )
		{
			go();   
		}
 		yield return new WaitForSeconds(1f);
		ready = true;
	}

	public void repeat()
	{
		 if (!ready)return;

		if (count != lvl.Count )
        {
      
  			float  wave_time = lvl[count].time;
			bot [] ennemi = FindObjectsOfType<bot>();
			// The next wave waits until every bot is gone, so waves never overlap.
			if( ennemi.Length == 0 )
			{
				GameObject go = Instantiate (lvl[count].spawn.gameObject , transform.position , Quaternion.identity); 
				if (lvl[count].boss)
				{
					GameObject spawned = Instantiate (lvl[count].obj , transform.position , Quaternion.identity); 
					spawned.GetComponent<bot>().follow = go.transform;
					spawned.GetComponent<bot>().life = lvl[count].life + GameManager.me.inlevel;
					spawned.GetComponent<bot>().boss = true;  
  				}
				else 
				for (int i = 0; i <= lvl[count].count; i++)
				{
					GameObject spawned = Instantiate (lvl[count].obj , transform.position , Quaternion.identity); 
					spawned.GetComponent<bot>().life =lvl[count].life ; 
					spawned.GetComponent<bot>().follow = go.transform; 
					spawned.GetComponent<bot>().iam = i;  
				}
				count++;
			}  
        }   
	}

 	void Update () 
	{
 	}

	[System.Serializable]
	public class niveau
	{
  		public  GameObject spawn, obj;
		public float time;
		public int life, count;
 		public float speed;
 		public bool boss;
 	}    
}
