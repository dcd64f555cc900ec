/*
 * At start, spawns Ilevel times spr.Count copies of obj and fills each copy's Loot with stats,
 * rarity, prices, icon, id and name. Count numbers the items across the whole run, and every tenth
 * item raises the item level.
 */
using UnityEngine;
using System.Collections.Generic;

using Lexic;
public class Generation : MonoBehaviour
{
	public List<Sprite> spr;
	public List<string> namelist;
	public NameGenerator[]namegen;
	public GameObject obj;
	public int Count;
	public string base_name;
	public int evry10;
	public int g;
	public int mutltiplication;
	public invo.rare[] lvl;
	public int base_agi,base_def,base_str;
	public int bonus_agi,bonus_def,bonus_str;
	public bool boost_agi,boost_str,boost_def;
	public bool usename;
	public int Ilevel;
	// Use this for initialization
	void Start ()
	{
		// Outer index i selects rarity lvl[i] and, with usename, generator namegen[i], so both
		// arrays need at least Ilevel entries.
		for(int i=0;i<Ilevel;i++)
		{
			for (int j = 0; j < spr.Count; j++) {
				GameObject go = Instantiate (obj);
				Loot l = go.GetComponent<Loot> ();
				if (boost_agi) {
					// With Count 10, the float range 5 to 10 truncates to 5..10, giving a bonus of
					// 15 to 20.
					bonus_agi = Count + (int)Random.Range (Count * 0.5f, Count);
				}
				if (boost_def) {
					bonus_def = Count + (int)Random.Range (Count * 0.5f, Count);
				}
				if (boost_str) {
					bonus_str = Count + (int)Random.Range (Count * 0.5f, Count);
				}
				l.atk = base_agi + bonus_agi;
				l.def = base_def + bonus_def;
				l.mtk = base_str + bonus_str;
				l.iam = Count;
				l.id = Count;
				// Integer Range(0,100) returns 0..99, so each stat separately has nine chances in
				// a hundred of gaining 30% plus i.
				bool _b = Random.Range(0,100)>90;
				if(_b)
				{
					l.atk+=(int)(l.atk*0.3f)+(int)(i+0.3f);
				}
				_b = Random.Range(0,100)>90;
				if(_b)
				{
					l.def+=(int)(l.def*0.3f)+(int)(i+0.3f);
				}
				_b = Random.Range(0,100)>90;
				if(_b)
				{
					l.mtk+=(int)(l.mtk*0.3f)+(int)(i+0.3f);
				}
				l.ilvl = evry10;
				l.rare = lvl [i];
				// The integer upper bound is excluded, so the price multiplier is 42 to 56.
				int rnd =Random.Range(42,57);
				l.cost = (base_agi+bonus_agi+(int)(Count+0.3f))*rnd+(int)(i+0.6f);
				// (j+1)/2 is integer division, and times 0.3 it truncates to 0 for j up to 6.
				l.sell = (int)((base_agi+bonus_agi+(int)((j+1)/2*0.3f))*rnd*0.9f);
				l.icon = spr [j];
				if (usename) {
					string n = namegen [i].GetNextRandomName ();
					l.name=l.rname = n;
					go.name = Count.ToString()+base_name+string.Empty+n;
					
				}else
				{
					go.name = "skill"+Count.ToString();
				}
				Count++;
				g++;
				// g counts items since the last step, so items 0 to 9 keep the starting ilvl and
				// items 10 to 19 get one more.
				if(g>=10)
				{
					g=0;
					evry10++;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}
	
}
