/*
 * Drives one spawned unit: it grows in from zero scale, wanders inside a spawn box, shows its
 * stats on a floating UI, and merges or fights the boss when dropped. Level-4 units are unique per
 * iam. The first one becomes evo.me.bigone[iam] and heads to dino_pos[iam], while later ones only
 * add to biglife and are removed. Wandering comes from checkpos rescheduling itself. Update then
 * moves toward gopos unless this unit is evo.me.Select.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class unit : MonoBehaviour {

	[SerializeField]
	public enum type{oeuf,dino,bouf,boss}

	public int iam;
	public int lvl;
	public int vie;
	public int def;
	public int atk;
	public int spd;
	public int cost;
	public unit.type typ;
	public string fake_name;

	public Sprite spr;

	public Collider zone= null;
	public GameObject myui= null;

	public Slider slide;
	public Text txt_star;
	public Text txt_life;
	public Text txt_def;


	public GroupUi grouplife;


	public float size;
	public DOTweenAnimation dot;

	public int speed= 6;


	public bool canmove= false; 
	public Vector3 gopos= new Vector3(0,0,0);

	public Vector3 velocity;
	public Vector3 lastpos;

	/// <summary>
	/// Setup runs at once. After 1.5 s movement is enabled, and the first wander target follows 1.5
	/// s later.
	/// </summary>
	IEnumerator Start () {

		//	choisie la zone du spawn
		zone= evo.me.block_pos[1].GetComponent<BoxCollider>();
		//	cas boss
		if(lvl==4){
			zone= evo.me.block_pos[2].GetComponent<BoxCollider>();
		}



		//	change renderer queue
		size= gameObject.transform.localScale.y;
		// The shared counter gives each new unit a higher sorting order, so later spawns draw on
		// top.
		gameObject.GetComponent<SpriteRenderer>().sortingOrder= evo.me.create_time;
		evo.me.create_time++;

		
		// size keeps the original y scale, and the unit grows uniformly from zero to it over 1 s.
		gameObject.transform.localScale= Vector3.zero;
		DOTween.Init();
		Sequence my= DOTween.Sequence();
		my.Append(transform.DOScale(new Vector3(size,size,size),1f));
		my.Play();



		//	move speed
		if(lvl==1){
			StartCoroutine("gospeed");	
		}


		//	boss dino
		if(lvl==4){
			//	only first
			if(evo.me.bigone[iam]==null){
				StartCoroutine("gospeed");
				evo.me.bigone[iam]= gameObject;
				evo.me.biglife[iam]++;

				atk= evo.me.cost_buy[iam];
				// For the first level-4 unit the counter rises twice, e.g. biglife 0 becomes 1
				// then 2, so vie is 2.
				vie= evo.me.biglife[iam]+=1;
				def= evo.me.bigdef[iam];

			}else{
				// A duplicate only adds one to the stored total and disappears after 1 s.
				evo.me.biglife[iam]++;
				Destroy(gameObject,1);
			}

			// Level-4 targets stay fixed here because checkpos never overwrites gopos for them.
			gopos= evo.me.dino_pos[iam].transform.position;
		}




		//	animate time
		yield return new WaitForSeconds(1.5f);
		canmove= true;
		Invoke("checkpos",1.5f);

	}

	/// <summary>
	/// Holds the unit still for 1.5 s, then sets the move speed to 6 units per second.
	/// </summary>
	IEnumerator gospeed () {
		speed= 0;
		yield return new WaitForSeconds(1.5f);
		speed= 6;
	}


	public void create_gui () {
		myui= Instantiate(evo.me.Canvas_unit,transform.position,Quaternion.identity);
		myui.transform.SetParent(evo.me.Canvas_info.transform);
		// Negative x scale mirrors the floating UI horizontally.
		myui.transform.localScale= new Vector3(-1,1,1);

		//	set
		myui.GetComponent<WorldPositionUI>().worldObject= gameObject;
		slide= myui.GetComponentInChildren<Slider>();
		txt_star= myui.GetComponent<WorldPositionUI>().txt_star;
		txt_life= myui.GetComponent<WorldPositionUI>().txt_life;
		txt_def= myui.GetComponent<WorldPositionUI>().txt_def;

		//	find life graph
		grouplife= myui.GetComponentInChildren<GroupUi>();

		myui.SetActive(true);

	}


	void random_direction () {

	}





	void checkpos () {

		//	replop
		Vector3 pos;
		pos= transform.position;
		// The target lies within 2.5 of the current x/y position and is clamped onto the spawn
		// box, so a point past an edge lands on that edge.
		Vector2 ra= Random.insideUnitCircle*2.5f;
		pos+= new Vector3(ra.x,ra.y,0);
		pos= zone.ClosestPointOnBounds(pos);

		if(lvl!=4){
			gopos= pos;
		}
		// Shows the most recently computed target on the shared test object.
		evo.me.test.transform.position= gopos;
		// Reschedules itself every 1.5 to 3.5 s for the unit's whole lifetime.
		Invoke("checkpos",Random.Range(1.5f,3.5f));
	}




	// Update is called once per frame
	void Update () {

		//	change screen value
		if (gameObject==evo.me.Select) {
			// Last_Big_Select keeps the latest selected level-4 unit even after the selection
			// moves on.
			if(lvl==4){
				evo.me.Last_Big_Select= evo.me.Select;
			}
		}



		// The labels exist only once create_gui has run.
		if(myui!=null){
			txt_star.text= atk.ToString();
			txt_life.text= vie.ToString();
			txt_def.text= def.ToString();
		}

		
		//	velocity
		velocity= (transform.position-lastpos)/Time.deltaTime;


		//	move PNJ aleatoirement
		if(canmove && gameObject!=evo.me.Select){

			// A selected unit is held, and a new one waits for canmove. Speed is in units per second.
			transform.position= Vector3.MoveTowards(transform.position,gopos,Time.deltaTime*speed);

		}



		//	remember last pos
		lastpos= transform.position;

	}







	//	oeuf droped
	public void drop () {

		// A dropped level-4 unit never merges and attacks only within 2 of the boss.
		if(lvl==4){
			
			float distan= Vector3.Distance(evo.me.bigboss.gameObject.transform.position,transform.position);

			if(distan<2.0f){
				StartCoroutine("goatk");
			}

			return;
		}

		//	check inside
		Vector3 p0= transform.position;
		// The first other unit with the same iam and lvl within 10 triggers a merge. This one is
		// replaced by lvl+1, and the other is destroyed.
		List<unit> listu = FindObjectsOfType<unit>().ToList();

		for(int i=0;i<listu.Count;i++){

			float dist= Vector3.Distance(listu[i].transform.position,p0);

			if(dist<10.0f){
				
			
				if(listu[i].iam==iam && listu[i].lvl==lvl && listu[i]!=this){

					evo.me.play_sound();

					LevelMe();	

					Destroy(listu[i].gameObject);

					break;

				}

			}

		}



	}

	/// <summary>
	/// After 0.5 s, each side loses 1 plus the attacker's atk minus its own def, floored at 0. For
	/// example, atk 5 against boss def 3 costs the boss 3.
	/// </summary>
	IEnumerator goatk () {

		if(evo.me.bigboss==null){
			StopCoroutine("goatk");
		}
		gBoss boss= evo.me.bigboss;

		Debug.Log("Atk");
		yield return new WaitForSeconds(0.5f);

		boss.vie--;
		vie--;

		Debug.Log(boss.def+"ATKBOOS"+atk);

		//	boss life
		boss.vie-= Mathf.Clamp((atk-boss.def),0,999999);
		//	attacker dino
		vie-= Mathf.Clamp((boss.atk-def),0,999999);

		evo.me.son_atk.Play();

		//	explo
		GameObject explo= Instantiate(evo.me.explo,boss.gameObject.transform.position,Quaternion.identity);
		GameObject magi= Instantiate(evo.me.magi,gameObject.transform.position,Quaternion.identity);
		Destroy(explo,0.75f);
		Destroy(magi,0.75f);
		//	boss dead 
		if(boss.vie<=0){
			boss.dead();
		}


		//	my dino dead
		if(vie<=0){
			// A unit at zero life is untagged and shrinks to nothing in 0.5 s, then is destroyed
			// after the wait below.
			gameObject.tag= "Untagged";

			DOTween.Init();
			Sequence my= DOTween.Sequence();
			my.Append(transform.DOScale(new Vector3(0f,0f,0f),0.5f));
			my.Play();


		}


		// The floating UI is removed after every attack, whether or not the unit survives.
		yield return new WaitForSeconds(0);
		if(myui!=null){
			Destroy(myui);
		}



		yield return new WaitForSeconds(0.5f);


		if(vie<=0){
			Destroy(gameObject);			
		}


	}









	public void LevelMe () {

		Debug.Log("LevelMe");

		// The new unit spawns here before this one is destroyed at the end of the frame.
		GameObject gg= evo.me.create_dino(iam,lvl+1,transform.position);

		Destroy(gameObject);


		unit bb= gg.GetComponent<unit>();


	}










	/// <summary>
	/// Removes other whenever it shares iam, whatever its level.
	/// </summary>
	public void combine(unit other){

		if(other==null || other==this){
			return;
		}
		if(other.iam==iam){
			Destroy(other.gameObject);
		}
	}



	public void OnTriggerEnter2D(Collider2D other) {
		Debug.Log(this.gameObject.name+"iam"+other.gameObject.name);
	}



}
