using UnityEngine;
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;

/// <summary>
/// Dino merge manager: eggs and dinos are dragged with the finger and dropped (their drop()),
/// eggs hatch into level-1 dinos, twins merge into the next level, level-4 dinos fight bigboss.
/// Arrays by kind (iam): bigone, biglife, cost_buy, bigdef, dino_pos.
/// </summary>
public class evo : MonoBehaviour {

	public static evo me;

	[Header("SPAWN")]
	// Dino prefabs by level: dino[0] is level 1 ... dino[3] level 4. create_dino sets iam and lvl.
	public GameObject[] dino;
	// Zones with a BoxCollider: [1] where dinos wander, [2] where level-4 dinos wait.
	public GameObject[] block_pos;
	// Where the level-4 dino of each kind stands.
	public GameObject[] dino_pos;
	// Sorting order given to the next unit, so the newest draws on top.
	public int create_time;
	public int count_oeuf;

	[Header("BIG DINO (by kind)")]
	// The level-4 dino of each kind that stays; later ones only raise biglife.
	public GameObject[] bigone;
	public int[] biglife;
	// Attack of a kind's level-4 dino.
	public int[] cost_buy;
	public int[] bigdef;
	public gBoss bigboss;

	[Header("DRAG")]
	// Eggs and dinos carry this tag while they can be picked up (unit and oeuf untag themselves).
	public string tag_drag = "Player";
	public LayerMask layer_ground;
	public float pick_radius = 1.5f;
	public GameObject Select;
	public GameObject Last_Big_Select;
	// Marker of a unit's last target (unit.checkpos moves it).
	public GameObject test;

	[Header("GUI")]
	public GameObject Canvas_unit;		// the label prefab, a WorldPositionUI
	public GameObject Canvas_info;		// the canvas the labels go in

	[Header("FX")]
	public GameObject explo;
	public GameObject magi;
	public GameObject loot;
	// Chance in percent that a hatching egg leaves loot.
	public int loot_chance = 25;
	public AudioSource son_atk;
	public AudioSource son_pop;

	bool select_could_move;

	void Awake () {
		me = this;
		// One entry per kind in each array.
		int n = dino_pos != null ? dino_pos.Length : 0;
		if(bigone == null || bigone.Length < n) bigone = new GameObject[n];
		if(biglife == null || biglife.Length < n) biglife = new int[n];
		if(cost_buy == null || cost_buy.Length < n) cost_buy = new int[n];
		if(bigdef == null || bigdef.Length < n) bigdef = new int[n];
		if(test == null) test = new GameObject("test");
	}

	void OnEnable () {
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}

	void OnDisable () {
		UnsubscribeEvent();
	}

	void OnDestroy () {
		UnsubscribeEvent();
	}

	void UnsubscribeEvent () {
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}


	//------------------------------
	// creation
	//------------------------------
	public GameObject create_dino (int iam, int lvl, Vector3 pos) {

		GameObject gg= Instantiate(dino[Mathf.Clamp(lvl-1,0,dino.Length-1)],pos,Quaternion.identity) as GameObject;
		gg.name= "dino"+iam+"_"+lvl;
		unit u= gg.GetComponent<unit>();
		u.iam= iam;
		u.lvl= lvl;
		Debug.Log("create dino "+iam+" lvl "+lvl);

		// Only the first level-4 dino of a kind stays (unit.Start), and it gets a label.
		if(lvl==4 && bigone[iam]==null && Canvas_unit!=null){
			u.create_gui();
		}
		return gg;
	}

	public void chance_loot (Vector3 pos) {
		if(loot==null) return;
		if(Random.Range(0,100)<loot_chance){
			Debug.Log("loot");
			Instantiate(loot,pos,Quaternion.identity);
		}
	}

	public void play_sound () {
		if(son_pop!=null) son_pop.Play();
	}


	//------------------------------
	// drag
	//------------------------------
	public virtual void On_TouchStart (Gesture gesture) {

		Select= pick(gesture);
		if(Select==null) return;
		Debug.Log("select "+Select.name);

		// A held dino stops wandering until it is dropped.
		unit u= Select.GetComponent<unit>();
		if(u!=null){
			select_could_move= u.canmove;
			u.canmove= false;
		}
	}

	public virtual void On_TouchDown (Gesture gesture) {
		if(Select==null) return;
		Vector3 p;
		if(ground(gesture.position,Select.transform.position.z,out p)){
			Select.transform.position= new Vector3(p.x,p.y,Select.transform.position.z);
		}
	}

	public virtual void On_TouchUp (Gesture gesture) {
		if(Select==null) return;
		GameObject s= Select;
		Select= null;

		unit u= s.GetComponent<unit>();
		if(u!=null){
			u.canmove= select_could_move;
			// It stays where it was dropped; a level-4 dino goes back to its place.
			if(u.lvl!=4) u.gopos= s.transform.position;
			u.drop();
			return;
		}
		oeuf o= s.GetComponent<oeuf>();
		if(o!=null) o.drop();
	}

	// The object under the finger, else the nearest egg or dino within pick_radius of the
	// touched ground point.
	GameObject pick (Gesture gesture) {
		GameObject go= gesture.pickedObject;
		if(go!=null && go.tag==tag_drag && (go.GetComponent<unit>()!=null || go.GetComponent<oeuf>()!=null)){
			return go;
		}

		Vector3 p;
		if(!ground(gesture.position,0,out p)) return null;
		GameObject best= null;
		float bestd= pick_radius;
		foreach(GameObject g in GameObject.FindGameObjectsWithTag(tag_drag)){
			if(g.GetComponent<unit>()==null && g.GetComponent<oeuf>()==null) continue;
			Vector3 gp= g.transform.position;
			float d= Vector2.Distance(new Vector2(gp.x,gp.y),new Vector2(p.x,p.y));
			if(d<=bestd){
				bestd= d;
				best= g;
			}
		}
		return best;
	}

	// The touched point: on the ground colliders (layer_ground), else on the plane at depth z.
	bool ground (Vector2 screen, float z, out Vector3 p) {
		p= Vector3.zero;
		if(Camera.main==null) return false;
		Ray ray= Camera.main.ScreenPointToRay(screen);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit,5000f,layer_ground.value)){
			p= hit.point;
			return true;
		}
		if(Mathf.Abs(ray.direction.z)<0.0001f) return false;
		float t= (z-ray.origin.z)/ray.direction.z;
		if(t<0) return false;
		p= ray.origin+ray.direction*t;
		return true;
	}
}
