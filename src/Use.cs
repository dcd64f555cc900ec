/*
 * Runs a configurable chain of game effects on a single GameObject when it is triggered by a
 * click, a delay, a trigger contact, an animator state, a distance check or the end of the game.
 * Every route ends in after_hit. That method first checks that the player can afford the money and
 * gem cost. It then applies each effect whose inspector field is set, in a fixed order, reading
 * and writing the shared singletons easy.me, GameManager.me, invo.me and ChangeLook.me. rstat
 * turns a Stat choice into a number, and after_hit uses it both for the cost check and for the
 * charge itself.
 */
using UnityEngine; 
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

public class Use : MonoBehaviour, UnityEngine.EventSystems.IPointerUpHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IEventSystemHandler,  UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IEndDragHandler
{ // utiliser pour activer un comportement


    List<MonoBehaviour> mono_all ;

    [System.Serializable]
    public class Bonus
    {
        public int perso_atk;
        public int perso_def;
        public int perso_speed;
        public int perso_nitro;
        public int perso_level;
        public int perso_best;

    }


	
    private Basic_anim basic;


	[SerializeField]
	public enum Sevent
	{
		Nothing,
		hit,
		atk,
		def,
		super,
		action,
		ready,
		heal,
		dead
	};
	
	public Sevent sevent;

    [SerializeField]
    public enum Stat
    {
        Nothing,
        rand,
        hit,
        bonus,
        boss,
        dixpourcentlife

    };




    [SerializeField]
    public enum Work
    {
        All,
        OnClick,
        OnColliderEnter,//3D
        OnColliderStay,
        OncolliderExit,

        OnTriggerEnter,
        OnTriggerStay,
        OnTriggerExit,
        OnColliderEnter2D,
        OnColliderStay2D,
        OncolliderExit2D,
        OnTriggerEnter2D,
        OnTriggerStay2D,
        OnTriggerExit2D,
    };
    public Work Onwork;
    public UnityEvent action;
    Button bt;
    Collider col;
    Collider2D col2D;


    [Header("START")]
    public bool onhit_by_player;
    /// <summary>
    /// Gates OnTriggerEnter. It is set by hitme and reactive, and cleared by after_hit unless
    /// reactive_after is -1.
    /// </summary>
    public bool ready_to_active;

    public bool auto_start;
    public bool one_use;
    public bool Active_On_Destroy;
    public bool Active_On_End;
    public float reactive_after;
    public bool destroythis;
    public int Active_OnDistance;

    /// <summary>
    /// Another Use whose after_hit is invoked after that component's own delay, so one trigger can
    /// chain into the next.
    /// </summary>
    public Use use;

    /// <summary>
    /// Index into GameManager.me.perso used when applying bonus.
    /// </summary>
    public int iam;
    [Header("SCENE")]
    public float hide_me = 0;

    public string scene;
    public string info;
    public GameObject send_Obj;
    public string send;
	public string broad;
    public string send_string;
    public int send_int = -1;
    public Vector2 addscore;
    public bool combo;

    public bool finish;
    public float after;
    public float destroy = -1;
    [Header("Bonus")]
    public int loot = -1;

    public GameObject Insta;
    public float Insta_destroy_after = 5;
    public Vector3 instant_offset;
    public GameObject Insta_forever;


    [Header("Sound")]
    public easy.Sonnore son_fast;

    public bool son_clik;
    public bool son_win;
    public bool son_los;

    public float Musique;

    public AudioSource son;
    public AudioClip clip;
    public int particule;
    [Header("Move")]
    public bool Replace_random;
    public bool Replace_by_lvl;
    public int perso_level_up;
    public int lvl_up_ilvl;
    public int fake_loot;
    public bool can_move = true;
    public Transform Move_Here;

    public bool destroy_look;

    public bool money_boost;
    public bool You_Win;
    public bool you_can_look_me = true;
    public Bonus bonus;

    public int SkinMe = -1;
    [Header("Player")]
    public Animator meca;
    public string mecaplay;
    public string mecabool;

  
    public GameObject gopos;
    public bool gotit;
    public bool destroy_gopos;

    public bool can_send_hit = true;


    /// <summary>
    /// Each object's active state is flipped by after_hit, and flipped back by Reactive when
    /// Obj_Reactive_after is non-zero.
    /// </summary>
    public GameObject[] Obj_Set_Active;

    public float Obj_Reactive_after=0;

    public bool Save_Game;

    public Stat life;
    public int pow;
    public Stat money_cost;
    public float gemme_cost;
 
    public int weight;

    [Header("CAMERA")]
    public GameObject camera_look_here; // permet de changer la camera
    public bool Resest_Camera; // permet de changer la camera
    public bool Look_Camera;


    [Header("Collide2D")]
    public string send_collider;
    public bool Send_Missile;
    public MonoBehaviour mono;
    public string taghit = "Player";



    private GameObject[] place;
    public int fake_nombre;

    [Header("Global_Event")]
    public bool Gclick;
    public float last_stat;
    [Header("Skill")]
    public Sprite spr;
    public string Play_Action;
    public bool ready;
    public string Send_Message_2D_Enter;
    public int Send_Message_integral;

    void Start()
    {
        col = gameObject.GetComponent<Collider>();
        col2D = gameObject.GetComponent<Collider2D>();

        // A player-hit object needs a trigger collider so that OnTriggerEnter, rather than a
        // physical collision, reaches after_hit.
        if (onhit_by_player && gameObject.GetComponent<Collider>() != null)
        {
            gameObject.GetComponent<Collider>().isTrigger = true;
        }
        bt = gameObject.GetComponent<Button>();


        if (auto_start)
        {
            hitme();
        }
    }



    void OnDestroy()
    {
        // Active_On_Destroy fires only while the game manager still exists and the game is not
        // finished, so scene teardown after the end does not replay effects.
        if (easy.me != null)
        {
			if (!easy.me.isfinish) 
            {
				if (Active_On_Destroy) 
                {
					after_hit();
				}
			}
		}
    }
    public void use_by_name(string nam)
    {
        if (nam.ToLower() == gameObject.name.ToLower())
        {
            after_hit();
        }
    }

    public void Set_dead(bool b)
    {
        if (name == ("dead"))
        {
            after_hit();
            Debug.Log("Use on Dead");
        }
    }

    void Update()
    {
        if (Active_On_End && easy.me != null && easy.me.isfinish)
        {
            // Fires once at the end of the game.
            Active_On_End = false;
            after_hit();
        }


        // Fires after_hit once each time the animator's layer 0 enters the Play_Action state.
        // ready blocks repeats while the state stays current and resets as soon as another state
        // plays.
        if(Play_Action != string.Empty && meca !=null )
        {
            int anim = meca.GetCurrentAnimatorStateInfo(0).shortNameHash;
            
            if (anim == Animator.StringToHash(Play_Action))
            {
                if (!ready)
                {
                    after_hit();
                    ready = true;
                }

            }
            else
            {
                ready = false;
            }
        }


        if (easy.me != null && !easy.me.isfinish)
        {


            // While the game runs, this calls after_hit on every frame that the player's object is
            // farther than Active_OnDistance, not just once.
            if(Active_OnDistance !=0 && easy.me.iam !=null)
            {
                if (Vector3.Distance(transform.position, easy.me.iam.transform.position) > Active_OnDistance)
                {
                    after_hit();

                }

            }
        }


        if (particule == 1)
        {
            easy.me.Draw_Particule(transform);
        }

        // Recomputed every frame, so a button becomes clickable again as soon as the player can
        // afford it. With Stat.rand the cost is re-rolled each frame, so the state can flicker
        // near the threshold.
        if (rstat(money_cost) > GameManager.me.money || gemme_cost > GameManager.me.gemme)
        {
            if (bt)
            {
                bt.interactable = false;
            }
        }
        else
        {

            if (bt)
            {
                bt.interactable = true;
            }
        }



    }


    public void hitme()
    {
        // When onhit_by_player is set, nothing is scheduled here and activation waits for a tagged
        // object to enter the trigger.
        ready_to_active = true;
        if (!onhit_by_player)
        {
            Invoke("after_hit", after);
        }

    }

    public void takedmg()
    {
    }

    public void Set_iam(int i)
    {
        iam = i;
    }

    public void IgotMoney()
    {
        easy.me.info = "No Money";
    }

    public void reactive()
    {
            ready_to_active = true;
    }

    /// <summary>
    /// Applies every configured effect in order. The only early exits are the two affordability
    /// checks, which show "No Money" and skip all effects, including the charge.
    /// </summary>
    public void after_hit()
    {

        // The amount checked here is the one charged further down.
        float money_charge = rstat(money_cost);
        if (money_charge > GameManager.me.money)
        {

            IgotMoney();
            return;
        }


        if (gemme_cost > GameManager.me.gemme)
        {
            IgotMoney();
            return;
        }

        action.Invoke();

        if (easy.me != null)
        {
            easy.me.send_hit = can_send_hit;
            easy.me.can_move = can_move;
        }

        // -1 leaves the object armed permanently. 0 disarms it with no scheduled re-arm. Any other
        // value disarms it and re-arms it after that many seconds.
        if (reactive_after != -1)
        {
            ready_to_active = false;
        }

        if (reactive_after != 0)
        {

            Invoke("reactive", reactive_after);
        }

        if (info != string.Empty)
        {
            easy.me.info = info;
        }

        if (son_fast != easy.Sonnore.nothing)
        {
            easy.me.play_sound(son_fast, transform.position);
        }




        // A clip reuses an existing AudioSource or adds one, so repeated activations do not stack
        // sources.
        if (clip != null)
        {
            if (gameObject.GetComponent<AudioSource>() == null)
            {
                son = gameObject.AddComponent<AudioSource>();
            }
            else
            {
                son = gameObject.GetComponent<AudioSource>();
            }
            son.clip = clip;
        }


        if (son != null)
        {   //let pitch up and down

            // Random pitch 0.9..1.1 and volume 0.6..0.8 vary repeated plays, and the isPlaying
            // check keeps a sound from restarting mid-play.
            son.pitch = Random.Range(0.9f, 1.1f);
            son.volume = Random.Range(0.6f, 0.8f);

            if (!son.isPlaying)
            {
                son.Play();
            }


        }




        if (mono != null)
        {
            mono.enabled = true;
        }

        if (Save_Game)
        {
            GameManager.me.StartCoroutine("saveProgress");
        }
        if (Resest_Camera)
        {
            easy.me.Resest_Camera();
        }


        if (send != string.Empty)
        {
            send_Obj.SendMessage("" + send, SendMessageOptions.DontRequireReceiver);
        }
        if (broad != string.Empty)
        {

            // Broadcast goes to every object under send_Obj's root. A string argument wins over an
            // int, and send_int of -1 means no argument.
            if (send_string != string.Empty)
            {
                send_Obj.transform.root.BroadcastMessage("" + broad, send_string, SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                if (send_int != -1)
                {
                    send_Obj.transform.root.BroadcastMessage("" + broad, send_int, SendMessageOptions.DontRequireReceiver);

                }
                else
                {
                    send_Obj.transform.root.BroadcastMessage("" + broad, SendMessageOptions.DontRequireReceiver);

                }

            }
        }

        if (Gclick)
        {
            easy.me.OnClick();
        }


        if (Insta != null)
        {
            GameObject go;
            go = Instantiate(Insta, transform.position + instant_offset, transform.rotation);
            // Parenting makes the spawned effect follow this object. It is destroyed after
            // Insta_destroy_after seconds, unlike Insta_forever.
            go.transform.parent = transform;
            Destroy(go, Insta_destroy_after);
        }


        if (Insta_forever != null)
        {
            GameObject go;
            go = Instantiate(Insta_forever, transform.position + instant_offset, transform.rotation);
            go.transform.parent = transform;
        }


        if (Musique == 1)
        {

            GameManager.me.option_sound(true);
        }



        if (Musique == 2)
        {
            GameManager.me.option_sound(false);
        }





        // Score gain is a random value in addscore.x..addscore.y, truncated to int and multiplied
        // by the combo, where a combo of 0 counts as 1. For example, addscore (10,20) rolling 15.7
        // with combo 3 adds 15*3 = 45.
        if (addscore != Vector2.zero)
        {
            int co = easy.me.combo;
            int pt = (int)Random.Range(addscore.x, addscore.y);

            if (easy.me.combo == 0)
            {
                co = 1;
            }

            easy.me.score += pt * co;
        }



        GameManager.me.ilvl += lvl_up_ilvl;
        GameManager.me.fakeloot += fake_loot;


        if (money_boost)
        {
    
            // The boost equals the current ilvl, already raised above by lvl_up_ilvl, and goes to
            // both money stores.
            GameManager.me.money += GameManager.me.ilvl;
            invo.me.money += GameManager.me.ilvl;
        }
        if (sevent != Sevent.Nothing)
        {
            EventManager.TriggerEvent(sevent.ToString());
        }

        // Each stat is clamped to 0..100, so a bonus of +30 on an atk of 90 gives 100, and a
        // negative bonus cannot push a stat below 0.
        if (GameManager.me.perso.Count != 0)
        {
            GameManager.me.perso[iam].atk = Mathf.Clamp(GameManager.me.perso[iam].atk + bonus.perso_atk, 0, 100);
            GameManager.me.perso[iam].def = Mathf.Clamp(GameManager.me.perso[iam].def + bonus.perso_def, 0, 100);
            GameManager.me.perso[iam].speed = Mathf.Clamp(GameManager.me.perso[iam].speed + bonus.perso_speed, 0, 100);
            GameManager.me.perso[iam].nitro = Mathf.Clamp(GameManager.me.perso[iam].nitro + bonus.perso_nitro, 0, 100);
            GameManager.me.perso[iam].level = Mathf.Clamp(GameManager.me.perso[iam].level + bonus.perso_level, 0, 100);
            GameManager.me.perso[iam].best = Mathf.Clamp(GameManager.me.perso[iam].best + bonus.perso_best, 0, 100);

        }

        if (combo)
        {
            if (easy.me != null)
            {
                easy.me.combo++;
            }
        }

        if (camera_look_here != null)
        {
            easy.me.camera_look_here = camera_look_here;

        }

        if (destroy_look)
        {
            easy.me.camera_look_here = null;

            Camera.main.transform.position = camera_look_here.transform.position;
            Camera.main.transform.rotation = camera_look_here.transform.rotation;
        }


        if (destroy_gopos)
        {
            easy.me.gopos = null;
        }


        if (finish)
        {
            easy.me.finish();
        }

        if (son_clik)
        {
            easy.me.sound_click();
        }



        if (use != null)
        {
            // The chained component's own after delay applies, not this one's.
            use.Invoke("after_hit", use.after);
        }


        if (gopos != null)
        {
            easy.me.gopos = gopos;
        }

        if (loot != -1)
        {
            invo.me.drop_loot();
        }


        if (Move_Here != null)
        {

            // With send_Obj set, often by OnCollisionEnter, that object is moved. Otherwise this
            // object's parent is moved.
            if (send_Obj != null)
            {
                send_Obj.transform.position = Move_Here.transform.position;
                send_Obj.transform.rotation = Move_Here.transform.rotation;

            }
            else
            {
                transform.parent.position = Move_Here.transform.position;
                transform.parent.rotation = Move_Here.transform.rotation;
            }
        }


        if (Look_Camera)
        {
            transform.LookAt(Camera.main.gameObject.transform.position);

        }

        if (meca != null)
        {
            if (mecaplay != string.Empty)
            {
                meca.Play("Base Layer." + mecaplay);
            }
            if (mecabool != string.Empty)
            {
                meca.SetBool(mecabool, true);
            }
        }



        if (Obj_Set_Active.Length != 0)
        {
            foreach (GameObject go in Obj_Set_Active)
            {
                go.SetActive(!go.activeSelf);
            }
            // CancelInvoke drops any pending toggle-back so that repeated activations leave only
            // one scheduled Reactive.
            if(Obj_Reactive_after !=0)
            {
                CancelInvoke("Reactive");
                Invoke("Reactive", Obj_Reactive_after);

            }


        }

        if (hide_me > 0)
        {
            // Snapshots this object's and its children's MonoBehaviours now, and hide_me_after
            // re-enables that same list hide_me seconds later.
            mono_all = gameObject.GetComponentsInChildren<MonoBehaviour>().ToList();
            Invoke("hide_me_after", hide_me);
        }


        GameManager.me.pow += pow;
        GameManager.me.life += rstat(life);
        // money_charge is the value from the affordability check, so the random Stat.rand cost is
        // not rolled twice. The clamps keep money and gems from going below 0.
        GameManager.me.money = (int)Mathf.Clamp(GameManager.me.money - money_charge, 0, 999999999999999999999f);
        GameManager.me.gemme = (int)Mathf.Clamp(GameManager.me.gemme - gemme_cost, 0, Mathf.Infinity);



        // SkinMe of 0 or more selects a mask index, -2 recomputes weight, and the default -1 does
        // nothing.
        if (SkinMe >= 0)
        {
            ChangeLook.me.set_mask(SkinMe);
        }
        if (SkinMe == -2)
        {
			ChangeLook.me.cacul_poids ();
        }

        if (weight != 0)
        {
            ChangeLook.me.addpoids(weight);
        }
        if (Send_Missile)
        {
            // Casts a radius-20 circle from this position along Vector2.up with unlimited
            // distance, and sends "atk" to every collider it touches.
            RaycastHit2D[] hit = Physics2D.CircleCastAll(transform.position, 20f, Vector2.up);
            for (int i = 0; i < hit.Length; i++)
            {
                hit[i].collider.transform.gameObject.SendMessage("atk", SendMessageOptions.DontRequireReceiver);
            }

        }
        if (You_Win)
        {
            easy.me.youwin = true;
        }

        if (Replace_by_lvl)
        {
            // The respawn point index is (inlevel + fake_nombre) modulo the point count. For
            // example, level 7 with 3 points and fake_nombre 0 picks point 1, so levels cycle
            // through the points.
            place = GameObject.FindGameObjectsWithTag("Respawn");
            transform.root.position = place[(GameManager.me.inlevel + fake_nombre) % place.Length].transform.position;
            transform.root.rotation = place[(GameManager.me.inlevel + fake_nombre) % place.Length].transform.rotation;
        }

        if (Replace_random)
        {
            place = GameObject.FindGameObjectsWithTag("Respawn");
           int pla =  UnityEngine.Random.Range(0, place.Length);
            transform.root.position = place[pla].transform.position;
            transform.root.rotation = place[pla].transform.rotation;

        }




        if (scene != string.Empty)
        {
            // The current scene name is stored before loading so that it can be returned to later.
            GameManager.me.lastscene = Application.loadedLevelName;
            Application.LoadLevel(scene);
        }

        // Destruction comes last so that every effect above has already run. destroy removes the
        // whole GameObject after a delay, while destroythis removes only this component.
        if (destroy != -1)
        {
            Destroy(gameObject, destroy);
        }

        if (destroythis)
        {
            Destroy(this);

        }

    }
    public void OnTriggerStay(Collider other)
    {
        if (col == null)
        {
            return;
        }

        if (gotit)
        {
            return;
        }
    }

    public void hide_me_after()
    {

        foreach (MonoBehaviour mo in mono_all)
        {

            mo.enabled = true;
        }

    }

    /// <summary>
    /// Activation needs this object's own 3D collider, a collider tagged taghit, and
    /// ready_to_active. The last one makes reactive_after act as a cooldown.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (col == null)
        {
            return;
        }

        Debug.Log("USE OnTriggerEnter " + CompareTag(taghit));

        if (other.CompareTag(taghit))
        {
            if (ready_to_active)
            {
                after_hit();
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, it toggles each Obj_Set_Active object again and so undoes
    /// after_hit's toggle.
    /// </summary>
    public void Reactive()
    {
        foreach (GameObject go in Obj_Set_Active)
        {
            go.SetActive(!go.activeSelf);
        }
    }

    /// <summary>
    /// Instead of running this object's effects, a matching 2D trigger sends Send_Message_2D_Enter
    /// to the object that entered.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (col2D == null)
        {
            return;
        }

        if (gotit)
        {
            return;
        }


        if (other.tag == taghit)
        {
            if (Send_Message_2D_Enter != string.Empty)
            {
                other.gameObject.SendMessage("" + Send_Message_2D_Enter, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Remembers the last colliding object tagged taghit, which after_hit later uses as the message
    /// and Move_Here target.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == taghit)
        {
            send_Obj = collision.gameObject;
        }

    }
	
	public void OnPointerUp (PointerEventData eventData)
    {
        // Update disables the button when costs are unaffordable, so this check keeps clicks from
        // activating then.
        if (gameObject.GetComponent<UnityEngine.UI.Button>().IsInteractable())
        { 
		hitme ();

        }
	}


	public void OnEndDrag (PointerEventData eventData)
    {
	}
	
	public void OnDrag (PointerEventData eventData)
    {
	}
	
	public void OnBeginDrag (PointerEventData eventData)
    {
	}
	
	public void OnPointerDown (PointerEventData eventData)
    {
	}

	    public void Check()
    {
    }

       /// <summary>
       /// Returns the amount for a Stat choice and records it in last_stat. Integer Random.Range
       /// excludes its maximum, so rand gives 250..499.
       /// </summary>
       public float rstat(Stat st)
    {
        float r = 0;


        if (st == Stat.rand)
        {
            r = Random.Range(250, 500);
        }

        if (st == Stat.hit)
        {
            // lL counts the decimal digits of inlevel, so 25 gives 2. With def 500 this gives r =
            // -(500 - 26*3*10) = 280, which is positive, so 100..249 more is subtracted.
            int logLevel = GameManager.me.inlevel;
            int lL = 1;
            while (logLevel >= 10)
            {
                logLevel = logLevel / 10;
                lL++;
            }
            r = r - (GameManager.me.def - (((float)GameManager.me.inlevel + 1) * (lL + 1) * 10));
            if (r > 0)
            {
                r -= Random.Range(100, 250);
            }
        }

        if (st == Stat.bonus)
        {
            // lL is one more than the number of times life can be divided by 500 while staying at
            // least 500. For example, 1200 becomes 2.4, giving lL 2. With ilvl 3 the result is
            // 4*(25..49) + 2*(25..49).
            float logLife = GameManager.me.life;
            int lL = 1;
            while (logLife >= 500)
            {
                logLife = logLife / 500;
                lL++;
            }

            r = (GameManager.me.ilvl + 1) * Random.Range(25, 50) + (lL * (Random.Range(25, 50)));
        }

        if (st == Stat.dixpourcentlife)
        {
            // Ten percent of life, computed as divide by 100 and then multiply by 10.
            r = GameManager.me.life / 100 * 10;



        }
        last_stat = r;

        return r;
	}


}
