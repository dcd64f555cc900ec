using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Unit on the damier grid. It owns one Block, moves to it, and auto-attacks enemy units reachable
/// through pos.block_hit.
/// </summary>
public class rpg : MonoBehaviour {
	public damier dam;
	public Block pos;		// Block or Case where I Am
	public int team;		// Team to know Hit Friends or not
	public bool iplay;
	public int skill;

	public GameObject[] obj_shoot;
	public List<rpg> target_all;
	public int iam;	//Link PERSO STATS - Index

	//Stat

	public int life= 50;
	public int atk = 5;
	public int def = 2;
	public int mtk = 3;
	public int spd = 4;

  //Temporaire
	public int total_dmg_take;
	public int total_dmg_make;
	public int level;
	public int xp;

	//Bonus
	public int bonus_atk;
	public int bonus_def;
	public int bonus_spd;
	public int bonus_mtk;

	//After Fight
	public bool dead;
	public Animator meca;
	public List<Block> bb;	//Block.cs Case.cs
	public Vector3 calcul_velocity;
	public Vector3 last_pos;
	public float Magnitude;
	public rpg target;
	
	public float nextFire = 1;				// The cooldown between Auto-shots for an ennemy if he still not playing
	public float fireRate = 1.5f;			// Float to increment cooldown
	/// <summary>
	/// iam must be set before Start, since the stats read GameManager.me.perso[iam]. Life gains
	/// speed*5: with speed 4, 50 becomes 70.
	/// </summary>
	void Start () {
		meca =  gameObject.GetComponentInChildren<Animator>();
		var particule = Instantiate (dam.obj_action, transform.position ,Quaternion.identity);
		particule.transform.parent = 	transform;																	//Paritcule Botter 
		// Here is pos, so the release and claim in move leave this block owned by this unit.
		move (pos);

		life +=  GameManager.me.perso[iam].speed*5;
		atk +=  GameManager.me.perso[iam].atk;
		def +=  GameManager.me.perso[iam].def;
		mtk +=  GameManager.me.perso[iam].nitro;
		level +=  GameManager.me.perso[iam].level;
	}

	public void set_iam(int i)
	{
		iam = i;
	}

	/// <summary>
	/// Subscribing on enable and removing on disable keeps the static event from calling disabled
	/// or destroyed units.
	/// </summary>
	void OnEnable(){
		damier.OnResest += reset;
		damier.OnResest += satk;
		damier.OnResest += sheal;
		damier.OnResest += sdef;
		damier.OnResest += sboost;
	}
	
	void OnDisable(){
		damier.OnResest -= reset;
		damier.OnResest -= satk;
		damier.OnResest -= sheal;
		damier.OnResest -= sdef;
		damier.OnResest -= sboost;
	}
	void reset(){
	}
	
	public void satk(){
	}
	
	public void sheal(){ }
	
	public void sboost(){ }
	
	public void sdef(){	}
	

   //Check list Enemy Target and Move To It
	public void move(Block here){
		if (here == null) {
			Debug.Log("Move Null");
			return;
		}

		// The old block is released before the new one is claimed. Team -1 marks a block as empty.
		pos.unit = null;
		pos.team = -1;
		pos = here;
		pos.team = team;
		pos.unit = this;
		iplay = true;
		target_all.Clear ();
		// Only occupied blocks of another team count as enemies.
		bb = pos.block_hit.Where(b => b.team != -1 && b.team != team).ToList();	//Refresh don't look on top of you
		for (int i = 0; i < bb.Count; i++) {
			if (bb [i].unit != null) {
				target_all.Add (bb [i].unit);
			}
		}
	}

	/// <summary>
	/// Picks one random enemy that has finished moving and hits it once, with no projectile.
	/// </summary>
	public void oneshoot(){
	
		target_all.Clear ();
		bb = pos.block_hit.Where(b => b.team != -1 && b.team != team).ToList();

		for (int i = 0; i < bb.Count; i++) {
			// Check AI ENEMY or AI PLAYER
			if (bb [i].unit != null && ! bb[i].unit.iplay)	//Just Play After
			{
			target_all.Add (bb [i].unit);
			}
		}
		if (target_all.Count != 0) {
			target = target_all [Random.Range (0, target_all.Count)];
			if(target != null)
			{
			Vector3 copieTarget = target.gameObject.transform.position;
			copieTarget.y = transform.position.y;
			transform.LookAt (copieTarget);
			target.meca.SetBool ("hit",true);
			meca.SetBool ("atk",true);
			
			GameObject texte = Instantiate (dam.text_dmg, target.transform.position, Quaternion.identity);
			TextMesh text = texte.GetComponentInChildren<TextMesh> ();
			text.color = dam.team [team].color;
			// Damage is |atk - def| plus 1 or 2. With atk 5 and def 2 that gives 4 or 5. With atk
			// 3 and def 7 it still gives 5 or 6.
			int dmg = Mathf.Abs (atk - target.def) + Random.Range (1, 3);
			text.text	= dmg.ToString();
			target.take_dmg (dmg);
			total_dmg_make += dmg;
			Destroy (texte,1.5f);
			}
		}
		// The next auto-shot comes 3 to 8.5 s later, even when no target was found.
		nextFire = Time.time + fireRate + Random.Range (1.5f, 7f);

	}
	public void shoot(List<rpg> target_all){
		

		// target_all must not be empty, or indexing throws.
		target = target_all [Random.Range (0, target_all.Count)];
		if (target != null) {
			Vector3 copietarget = target.gameObject.transform.position;
			// The projectile aims half a unit above this unit's height. The facing below uses the
			// unit's own height.
			copietarget.y = transform.position.y +.5f;

			//BulleTir
			GameObject obj = Instantiate (obj_shoot[skill], transform.position + new Vector3(0,0.5f,0), Quaternion.identity);
			obj.GetComponent<mijump>().move_to = copietarget;

			copietarget.y 					= transform.position.y;
			transform.LookAt (copietarget);
			meca.SetBool ("shoot",true);
			target.meca.SetBool ("hit",true);

			//Ecrire le dommage
			GameObject texte = Instantiate (dam.text_dmg, target.transform.position, Quaternion.identity);
			TextMesh text = texte.GetComponentInChildren<TextMesh> ();
			text.color = dam.team [team].color;
			int dmg = Mathf.Abs (atk - target.def) + Random.Range (1, 3);
			text.text	= dmg.ToString();
			target.take_dmg (dmg);
			total_dmg_make += dmg;
			Destroy (texte,1.5f);
		
		}
	}
	public void take_dmg(int take_dmg){
		life -= take_dmg;
		total_dmg_take += take_dmg;
		// Score grows by the damage this unit takes.
		easy.me.score += take_dmg;
		// Block and team membership are cleared before Check_end so the end check sees the death.
		// The 1.5 s delay leaves time for the dead animation.
		if (life <= 0) {
			dead = true;
			meca.SetBool ("dead",true);
			dam.team [team].inplay.Remove (this);	//Remove Unit From List
			pos.unit = null;
			pos.team = -1;
			dam.Check_end();
			Destroy (gameObject,1.5f);
		}
	}

	void Update () {

		if (dead)
			return;

		if (iplay) {

			Vector3 k= new Vector3(0,0.5f,0);
			Vector3 tete = pos.transform.position+k ;
			// The height is forced to -0.5, so only the block's x and z matter.
			tete.y=-0.5f;

			transform.position = Vector3.MoveTowards (transform.position, tete, Time.deltaTime * 15f);
			// nextFire keeps moving forward while travelling, so the first auto-shot (oneshoot)
			// comes fireRate after arrival; the arrival shot below (shoot, when enemies are next
			// to the tile) comes at once.
			nextFire = Time.time + fireRate;

			// MoveTowards returns the target exactly once within one step, so this equality is
			// reached.
			if (transform.position == tete) {
				iplay = false;
				// Arrived: shoots one of the enemies found next to this block by move (mijump shot).
				target_all.RemoveAll (t => t.dead);
				if (target_all.Count != 0)
					shoot (target_all);
			} 
			
			Vector3 copieTarget = transform.position + calcul_velocity; 					//Besoin de la ROTATION
			copieTarget.y = transform.position.y;
			transform.LookAt (copieTarget);
		} else if (Time.time > nextFire && !iplay) {
					oneshoot();
		}

		// Velocity comes from this frame's displacement and drives the animator's Magnitude.
		calcul_velocity = (transform.position - last_pos) / Time.deltaTime;
		Magnitude = calcul_velocity.magnitude;
		last_pos = transform.position;
		meca.SetFloat ("Magnitude",Magnitude);
	}
}
