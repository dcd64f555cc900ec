using UnityEngine;
using HedgehogTeam.EasyTouch;

/// <summary>
/// Dino merge manager: holds what unit and oeuf read, and drags eggs and dinos (tagged "Player")
/// with the finger over the ground; on release it calls their drop(): an egg hatches, a dino
/// merges with its twin or, at level 4, fights bigboss. Arrays by kind (iam): bigone, biglife,
/// cost_buy, bigdef, dino_pos.
/// </summary>
public class evo : MonoBehaviour {

	public static evo me;

	// Dino prefabs by level: dino[0] is level 1 ... dino[3] level 4.
	public GameObject[] dino;
	// Zones with a BoxCollider: [1] where dinos wander, [2] where level-4 dinos wait.
	public GameObject[] block_pos;
	// Where the level-4 dino of each kind stands.
	public GameObject[] dino_pos;
	public int create_time;
	public int count_oeuf;

	// The level-4 dino of each kind that stays, and its life, attack and defence.
	public GameObject[] bigone;
	public int[] biglife;
	public int[] cost_buy;
	public int[] bigdef;
	public gBoss bigboss;

	// The ground colliders under the finger.
	public LayerMask layer_ground;
	public GameObject Select;
	public GameObject Last_Big_Select;
	// Marker of a unit's last target (unit.checkpos moves it).
	public GameObject test;

	public GameObject Canvas_unit;		// the label prefab, a WorldPositionUI
	public GameObject Canvas_info;		// the canvas the labels go in

	public GameObject explo;
	public GameObject magi;
	// Left by a hatching egg, loot_chance times in 100.
	public GameObject loot;
	public int loot_chance;
	public AudioSource son_atk;
	public AudioSource son_pop;

	void Awake () {
		me = this;
	}

	void OnEnable () {
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}

	void OnDisable () {
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	public GameObject create_dino (int iam, int lvl, Vector3 pos) {
		Debug.Log("create dino "+iam+" lvl "+lvl);
		GameObject gg= Instantiate(dino[lvl-1],pos,Quaternion.identity);
		unit u= gg.GetComponent<unit>();
		u.iam= iam;
		u.lvl= lvl;
		u.create_gui();
		return gg;
	}

	public void chance_loot (Vector3 pos) {
		if(Random.Range(0,100)<loot_chance){
			Instantiate(loot,pos,Quaternion.identity);
		}
	}

	public void play_sound () {
		son_pop.Play();
	}

	// A held dino does not wander (unit.Update) until it is dropped.
	void On_TouchStart (Gesture gesture) {
		Select= gesture.pickedObject;
		if(Select==null || !Select.CompareTag("Player")){
			Select= null;
			return;
		}
		unit u= Select.GetComponent<unit>();
		if(u!=null) u.canmove= false;
	}

	void On_TouchDown (Gesture gesture) {
		RaycastHit hit;
		if(Select!=null && Physics.Raycast(Camera.main.ScreenPointToRay(gesture.position),out hit,5000f,layer_ground.value)){
			Select.transform.position= new Vector3(hit.point.x,hit.point.y,Select.transform.position.z);
		}
	}

	void On_TouchUp (Gesture gesture) {
		if(Select==null) return;
		unit u= Select.GetComponent<unit>();
		if(u!=null){
			u.canmove= true;
			u.drop();
		}else{
			Select.GetComponent<oeuf>().drop();
		}
		Select= null;
	}
}
