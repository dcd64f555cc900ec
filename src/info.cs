/*
 * Holds a character's combat state and applies hits to it. Start finds the child Animator and
 * Basic_anim, then either registers a non-bot as easy.me.scriptplayer and runs setup, or runs
 * setup_boss for a boss bot. takedmg broadcasts a hit to the root, may spawn a damage label,
 * subtracts the attacker's scaled pow_atk and calls check_if_life. The invu flag is cleared by
 * after_hit 0.1 seconds later, so at most one hit lands in that window.
 */
using UnityEngine;

public class info : MonoBehaviour {
	public int iam;
	public int team;
	public bool bot;
	public bool boss;
	public int Energie;
	public bool invu;
	public bool dead;
	public float life = 5;
	public int max_life = 5;
	public bool see_txt;
	[HideInInspector]
	public Animator meca;
	[HideInInspector]
	public Basic_anim basic;
	public float atk = 1;
	public float pow_atk = 5;
	public setup_class Setup;

	[System.Serializable]
	public class setup_class{
		public Use.Stat life;
		public Use.Stat pow_atk;

	}
	public void Set_bot(){
		bot = true;
	}
	public void Set_iam(int i){
		iam = i;
	}
	void Start () {
		if(meca == null){
			if(gameObject.GetComponentInChildren<Animator>() != null){
				meca = gameObject.GetComponentInChildren<Animator>();
			}
		}
		if(gameObject.GetComponentInChildren<Basic_anim>() != null){
			basic = gameObject.GetComponentInChildren<Basic_anim>();
		}
		if(!bot){
			easy.me.scriptplayer = this;
			setup();	
		}else{
			if(boss)setup_boss();
		}
			
		
	}
	public void setup(){
		// A player raises the shared GameManager.me.life to at least the Player_life value before
		// copying it, so a kept life is reused but never starts below that floor.
		if(bot){
			life = GameManager.me.Calcul(cc.Bot_life);
			pow_atk = GameManager.me.Calcul(cc.Bot_atk);
		}else{
			pow_atk = easy.me.Calcul_dmg();
			if(GameManager.me.life < GameManager.me.Calcul(cc.Player_life)){
				GameManager.me.life =GameManager.me.Calcul(cc.Player_life);
			}
			life = GameManager.me.life;
		}
	}
	public void setup_boss(){
		life = GameManager.me.Calcul(cc.Boss_Life);
		pow_atk = GameManager.me.Calcul(cc.Boss_atk);
		// This replaces the Boss_atk result above, so a boss's pow_atk ends as one tenth of the
		// Player_life value.
		pow_atk = GameManager.me.Calcul(cc.Player_life) / 10f;
		boss = true;
		Debug.Log("Boss life " + life);
		Debug.Log("Boss life " + atk);
	}
	public void hit(){
		takedmg(easy.me.scriptplayer);
	}
	public void takedmg(info action){
		// A character can't damage itself; hit passes the player, so calling hit on the player's
		// own info does nothing.
		if(action == this){
			return;
		}
        Debug.Log("Info takedmg" + gameObject.name);
        gameObject.transform.root.BroadcastMessage("use_by_name","hit",SendMessageOptions.DontRequireReceiver);
		if(see_txt){

			GameObject txt =Instantiate(Resources.Load("txt_dmg"),transform.position,Quaternion.identity) as GameObject;
			// For a bot target, inweapon 2 gives a factor of 3, and any factor other than 1 marks
			// the label as boosted.
			if(bot)GameManager.me.factor_degat_multiple = GameManager.me.inweapon + 1;
            float a = easy.me.Calcul_dmg();
            txt.GetComponent<txtdmg>().st = GameManager.me.txt_int(a);
			if(GameManager.me.factor_degat_multiple != 1){
				txt.GetComponent<txtdmg>().boost = true;
			}
		}
		// invu is set first, so repeated calls are ignored until after_hit runs; dead bodies take
		// no damage.
		if(invu == false && dead == false){
            invu = true;

			// E.g. pow_atk 5 with factor 3 removes 15 life, while the player's GameManager.me.life
			// drops by the unscaled 5.
			life-= action.pow_atk * GameManager.me.factor_degat_multiple;
			Energie = Mathf.Clamp(Energie+10,0,100);
			easy.me.score+=Random.Range(150,250);
			if(!bot){
				GameManager.me.life -=action.pow_atk;
			}
			if(meca != null){
				if(meca.isInitialized){
					int state = meca.GetCurrentAnimatorStateInfo(0).fullPathHash;
					if(state != Animator.StringToHash("Base Layer.hit")){
						meca.SetBool("hit",true);
					}else{
					}
				}
			}
			check_if_life();
			Invoke("after_hit",0.1f);
		}
	}
	public void check_if_life(){
		if(life <= 0){
			if(!dead){
                dead = true;
                gameObject.transform.root.BroadcastMessage("Set_dead", true, SendMessageOptions.DontRequireReceiver);

                if (meca != null)
                {
                    if (meca.isInitialized)
                    {
                        meca.SetBool("dead", true);
                    }
                }
                if (basic != null)
                {
                    if (basic.nav != null)
                    {
                        Destroy(basic.nav);
                    }
                    if (basic.car != null)
                    {
                        Destroy(basic.car);
                    }
                    if (gameObject.GetComponent<CapsuleCollider>() != null)
                    {
                        Destroy(gameObject.GetComponent<CapsuleCollider>());
                    }
                    if (basic.fake_target != null)
                    {
                        Destroy(basic.fake_target.gameObject);
                    }
                }
                if (!bot)
                {
                    if (Time.timeSinceLevelLoad > 60)
                    {
                    }
                }
                else if (bot)
                {
                    if (GameManager.me.perso.Count != 0)
                        GameManager.me.perso[GameManager.me.inperso % GameManager.me.perso.Count].level += 1;
                    if (boss)
                    {
                        easy.me.score += Random.Range(2500, 5000);
                        GameManager.me.ilvl++;
                        GameManager.me.fakeloot++;

                    }
                    else
                    {

                        easy.me.bot_dead();
                    }


                    // A dead bot's whole root object is removed three seconds later.
                    Destroy(gameObject.transform.root.gameObject, 3);
                }
            }

		}
	}
	public void after_hit(){
		invu = false;
	}
	// Update is called once per frame
	void Update () {
	}
}
