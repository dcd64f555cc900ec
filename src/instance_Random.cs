/*
 * After a short delay, instantiates the chosen character or car prefab from GameManager.me under
 * this transform and can activate one random obj entry. Seven seconds later, if onstarting and
 * ByIlvl are set, bylvl scatters loot on Respawn-tagged objects. OnEnable can spawn one random
 * obj, and OnDisable destroys everything in list_obj, which intance fills with Finish-tagged
 * copies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class instance_Random : MonoBehaviour {
    public bool onstarting=true;
	public GameObject[] obj;
	public int count;
	public bool ByIlvl;
	public bool onenab;
	public bool instance_one;
	public List<GameObject> spawn;
	public bool incar;
	public bool inperso;
	public bool inweapon;
	public bool random_perso;
	public bool random_car;
	public bool random_inwepaon;
	public bool check_distance;
	public bool instance_seulement_un;
	public bool Active_Obj;
	public List<GameObject> list_obj;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(0.01f);
		GameObject now_obj = null;
		if(inperso){
			// The flags are checked in order, so a later one wins: incar overrides random_car,
			// which overrides both perso choices.
			now_obj = GameManager.me.perso[GameManager.me.inperso % GameManager.me.perso.Count].iam;
		}
		if(random_perso){
			now_obj = GameManager.me.perso[Random.Range(0,GameManager.me.perso.Count)].iam;
		}
		if(random_car){
			now_obj = GameManager.me.car[Random.Range(0,GameManager.me.car.Count)].iam;
		}
		if(incar){
			now_obj =GameManager.me.car[GameManager.me.incar % GameManager.me.car.Count].iam;
		}
		if(now_obj != null){
			GameObject oo = Instantiate(now_obj,transform.position,transform.rotation);
			oo.transform.parent = transform;
		}
		if(Active_Obj){
			obj[Random.Range(0,obj.Length)].SetActive(true);
		}
		yield return new WaitForSeconds(7);
        if (!onstarting) yield break;
			if(ByIlvl){
				bylvl();
			}
	}
	public bool checkzone(){
		bool active = false;
		Collider[] overlaps = Physics.OverlapSphere (transform.position, 10);
		for (int i = 0; i < overlaps.Length; i++) {
			if(overlaps[i].gameObject.tag == "Finish")active = true;
		}
		return active;
	}
	public void OnEnable(){
		if(!onenab)return;
		if(instance_seulement_un){
			intance_only();
		}
	}
	public void OnDisable(){
		for (int i = 0; i < list_obj.Count; i++) {
			Destroy(list_obj[i]);

		}
		list_obj.Clear();
	}
	void intance_only(){
            GameObject oo = Instantiate(obj[Random.Range(0, obj.Length)], transform.position, transform.rotation);
	
	}
	void intance(){
		if(!checkzone()){
			for (int i = 0; i < count; i++) {
                    GameObject oo = Instantiate(obj[Random.Range(0, obj.Length)], transform.position, transform.rotation);
                    oo.gameObject.tag = "Finish";
				list_obj.Add(oo);
			}
		}
		// intance reschedules itself every 1.5 to 7.5 seconds, spawning count copies only when no
		// Finish collider lies within 10 units.
		Invoke("intance",Random.Range(1.5f,7.5f));
	}
	void bylvl(){
		int ilvl = GameManager.me.ilvl;
		List<GameObject> Sp = GameObject.FindGameObjectsWithTag("Respawn").ToList();
		int drops = Random.Range(3,7);
		for (int i = 0; i < drops; i++) {
			// The int Random.Range excludes its upper bound, so drops is 3 to 6 and r is always a
			// valid index.
			int r = Random.Range(0,Sp.Count);
			// E.g. ilvl 5 gives -5 to 14, clamped to 0 to 14, or lower if invo.me.all has fewer
			// entries.
			int loot_index = Random.Range(ilvl - 10, ilvl + 10);
			loot_index = Mathf.Clamp(loot_index, 0, invo.me.all.Count - 1);
                GameObject oo = Instantiate(obj[Random.Range(0, obj.Length)],Sp[r].transform.position, Quaternion.identity);
			oo.GetComponent<SpriteRenderer>().sprite = invo.me.all[loot_index].GetComponent<Loot>().icon;
			oo.GetComponent<PlayerLoot>().iam = invo.me.all[loot_index].GetComponent<Loot>().id;
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
