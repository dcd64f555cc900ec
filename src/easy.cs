/*
 * Runs one level of a Unity scene as a single shared instance reached through easy.me. Start waits
 * briefly, gathers tagged spawn points, then optionally spawns the car, the player and the boss,
 * and feeds bots in one at a time. EasyTouch callbacks turn touches and swipes into flags and
 * positions that other scripts poll. Those flags include the drag direction, the touched object,
 * the ground hit point and the screen side. Combat, damage-per-second tracking, score and the
 * car/on-foot switch all work on the shared fields below. Nearly every path ends in finish, which
 * latches isfinish and blocks further spawning and input.
 */
using UnityEngine;
using System.Collections;
using HedgehogTeam.EasyTouch;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;


public class easy : MonoBehaviour
{



    //------------------------------
    //---LIST
    //------------------------------
    [SerializeField]
    public enum Sonnore
    {
        /// <summary>
        /// nothing makes play_sound return at once; each other value picks the AudioSource array of
        /// the same name.
        /// </summary>
        nothing,
        sonatk,
        sonhit,
        sonclick,
        sonbonus
    }

    [SerializeField]
    public enum Tagg
    {
        /// <summary>
        /// getpos passes the value's name as a tag. Apart from nothing, the values spell Unity's
        /// built-in tag names.
        /// </summary>
        nothing,
        Untagged,
        Respawn,
        Finish,
        EditorOnly,
        MainCamera,
        Player
    }


    [System.Serializable]
    public class control
    {
        /// <summary>
        /// Holds the latest reading of one controller slot, written by inpout; the slot is its
        /// index in inpot.
        /// </summary>
        public bool bta;
        public bool btb;
        public bool btx;
        public bool bty;
        public bool lsa;
        public bool rsa;
        public bool start;
        public bool back;
        public bool big_R;
        public bool big_L;

        public float trigger_R;
        public float trigger_L;
        public float h;
        public float v;
        public float h2;
        public float v2;
        public float h3;
        public float v3;
        /// <summary>
        /// Apart from the fields inpout writes (the axes, the buttons and bt_down) and play, which
        /// it reads, nothing shown reads or writes these; they are set in the Inspector.
        /// </summary>
        public int type;
        public string bt_down;
        public GameObject cam;
        public GameObject menu;
        public Slider slid_life;
        public Slider slid_power;
        public Text txtpower;
        public Text txtscore;
        public int power;
        public Image icon;
        public Color color;
        public Gradient grad;
        public int score;
        public bool play;
    }
    /// <summary>
    /// inpout indexes this list by controller number, so it needs an entry for every number passed
    /// in.
    /// </summary>
    public List<control> inpot;


    /// <summary>
    /// Set by Start after the player, car and boss have been spawned and before bots start
    /// arriving.
    /// </summary>
    public bool ready;
    public bool check;

    public delegate void ClickAction();
    /// <summary>
    /// OnClick raises this event directly, so at least one handler should be subscribed before that
    /// button path is used.
    /// </summary>
    public static event ClickAction OnClicked;

    /// <summary>
    /// Set in Awake, so if several instances exist, the last one to wake is the one all callers
    /// reach.
    /// </summary>
    public static easy me { get; private set; }
    //====================================
    // CREATE
    //====================================
    public bool create_car;
    public bool create_player;
    public bool create_boss;



    //------------------------------
    //---OPTION---
    //------------------------------
    [Header("OPTION")]
    public int invoke_finish;
    public int score;
    public int score_distance;
    public bool isMount;
    public bool IkPass;
    /// <summary>
    /// Once true, finish does nothing more and create_bot, bot_dead, the drag handlers and the
    /// ground raycast all stop.
    /// </summary>
    public bool isfinish;
    public bool youwin;
    public int combo;
    public GameObject PickObj;
    public GameObject objend;



    //====================================
    //PLAYER
    //====================================
    [Header("PLayer")]
    public GameObject player;
    public GameObject iam;
    public GameObject car;
    public info scriptplayer;
    public Vector3 pp_start_pos;
    public Quaternion pp_start_rot;
    //====================================
    //CAMERA
    //====================================
    [Header("Camera")]
    public GameObject camera_look_here;
    private Vector3 cam_start_pos;
    private Quaternion cam_start_rot;
    public GameObject cam;
    public int look_here;
    public float Cam_fov;
    public float Cam_Speed;
    //====================================
    //BOT
    //====================================
    [Header("Bot")]
    public GameObject boss;
    public info scriptboss;
    /// <summary>
    /// A value of -1 tells Start to derive the count from the current level.
    /// </summary>
    public int bot_nombre;
    public GameObject[] bot;
    public int bonus_type;
    public bool boost;
    public GameObject pos_out;
    public bool is_on;


    //------------------------------
    //---Gesture---
    //------------------------------
    [Header("----------DRAG SYSTEM---------")]
    public Transform hit_pos;
    public LayerMask layer_ground;
    public LayerMask layer_other;
    public bool Drag_always;
    /// <summary>
    /// True between On_TouchStart and On_TouchUp; Update reads it to choose droite_gauche.
    /// </summary>
    public bool hitscreen;
    public bool drag_left;
    public bool drag_right;
    public bool drag_up;
    public bool drag_down;
    /// <summary>
    /// The four direction flags stay true for only about 0.1 s, until after_drag clears them.
    /// </summary>
    public bool drag_end;
    public Vector2 gesture_position;
    public Vector2 gesture_position_delta;
    public Vector2 Drag_vector;
    public float drag_float;
    public GameObject Drag_Obj;
    public Collider2D Drag_Zone;

    //------------------------------
    //---SOUND---
    //------------------------------
    [Header("Sound")]
    public AudioSource son_take_bonus;
    public AudioSource son_push_bonus;
    public AudioSource son_bonus;
    public AudioSource son_best;

    public AudioSource[] sonatk;
    public AudioSource[] sonhit;
    public AudioSource[] sonbonus;
    public AudioSource[] sonclick;


    /// <summary>
    /// Acts as a one-shot latch: the first of after_shoot or player_shoot to run clears it and the
    /// other then returns.
    /// </summary>
    public bool shoot_ready;
    //------------------------------
    //---combat
    //------------------------------
    public GameObject bot_cow;
    public GameObject bouton_shoot;
    public GameObject gopos;
    public Use Last_Use;

    //==============================
    //GUI
    //==============================



    //------------INFO GUI
    public Text txt_info;
    [Header("Fast GUI")]
    public Slider vie1;
    public Slider vie2;
    public Slider Energie1;
    public Slider Energie2;
    public Text combo1;
    public Text combo2;


    public GroupUi UIlife;
    /// <summary>
    /// hit_player lowers this and calls finish once it reaches zero or less.
    /// </summary>
    public int life;
    //------------------------------
    //REPOP
    //------------------------------
    [Header("Repop")]
    public GameObject repop1;
    public string repoptag1;
    public GameObject repop2;
    public string repoptag2;
    //====================================
    //position
    //====================================
    [Header("position")]
    public GameObject[] pozRespawn;
    public GameObject[] pozFinish;
    public GameObject[] pozPlayer;
    public GameObject[] obj_bonus;
    public GameObject[] bonus;
    public GameObject[] targetspawn;

    //------------------------------
    // ACTION
    //------------------------------
    public GameObject cam_car;
    public GameObject cam_player;
    public GameObject Control_car;
    public GameObject Control_enter;
    public GameObject Control_player;
    public GameObject Grenade;
    public GameObject explosion;

    public GameObject menu_player;
    public GameObject menu_end;

    public ParticleSystem Particule_One;

    public float gestureangle;
    /// <summary>
    /// Updated every frame: 1 for a touch on the right half of the screen, -1 on the left half, 0
    /// with no touch.
    /// </summary>
    public float droite_gauche;
    public string[] super_info;
    public GameObject[] super_obj;
    /// <summary>
    /// Latch that limits hit_ground to one effect per 1.75 s window.
    /// </summary>
    public bool groundready;
    public Image img;
    public Collider Hitme;
    private bool canchange;
    public float dps;
    public int total_dmg;
    private float nextFire;
    private float fireRate;
    [HideInInspector]
    public float last_dmg;


    [Header("INFO")]
    public string info = "Ready";
    /// <summary>
    /// Grows by one entry per Calcul_dmg call; calcul_dps sums only the entries from the last
    /// second.
    /// </summary>
    public List<dps_class> dps_list = new List<dps_class>();

    public class dps_class
    {
        /// <summary>
        /// Time.time when the hit was recorded.
        /// </summary>
        public float timed;
        public float dmg;
    }

    //------------------------------
    //SEND HIT TOUCH
    //------------------------------

    public bool send_hit = true;

    /// <summary>
    /// back_in_pose sets this back to true.
    /// </summary>
    public bool can_move = true;

    //------------------------------
    //------turn in AWAKE / S TART
    //------------------------------
    void Awake()
    {
        me = this;
        // Caps rendering at 40 frames per second for the whole application, not only for this
        // scene.
        Application.targetFrameRate = 40;
    }


    public void OnClick()
    {
        OnClicked();
    }


    //------------------------------
    //fix WEAPON
    //------------------------------
    public void fix_weapon(Transform t)
    {
    }



    //------------------------------
    // SOUND
    //------------------------------
    public void play_sound(Sonnore so, Vector3 pp)
    {
        // Plays nothing for Sonnore.nothing; each other value selects its own array below.
        if (so == Sonnore.nothing)
            return;

        AudioSource[] sources = null;
        AudioSource source;

        if (so == Sonnore.sonatk)
            sources = sonatk;
        if (so == Sonnore.sonhit)
            sources = sonhit;
        if (so == Sonnore.sonclick)
            sources = sonclick;
        if (so == Sonnore.sonbonus)
            sources = sonbonus;

        // An empty array plays nothing. Otherwise one source is picked at random and given a
        // random pitch of 0.9 to 1.1 and a volume of 0.6 to 0.8, so repeated sounds vary.
        if (sources.Length > 0)
        {
            source = sources[Random.Range(0, sources.Length)];
            source.pitch = Random.Range(0.9f, 1.1f);
            source.volume = Random.Range(0.6f, 0.8f);
            source.PlayOneShot(source.clip);
        }
    }

    //------------------------------
    // Move les particules
    //------------------------------
    public void Draw_Particule(Transform pos)
    {
        // One particle system is shared: it moves to the target and emits four particles there.
        Particule_One.transform.position = pos.position;
        Particule_One.Emit(4);
    }

    //------------------------------
    //START
    //------------------------------
    IEnumerator Start()
    {


        // Creates a marker when none is assigned, because On_TouchDown writes ground hits into
        // hit_pos; DontDestroyOnLoad keeps it across scene loads.
        if (hit_pos == null)
        {
            hit_pos = new GameObject().transform;
            hit_pos.name = "HIT_POS";
            DontDestroyOnLoad(hit_pos);
        }

        // Stores the main camera's pose for Resest_Camera; with no main camera that pose stays at
        // its defaults.
        if (Camera.main != null)
        {
            cam_start_pos = Camera.main.transform.position;
            cam_start_rot = Camera.main.transform.rotation;
            cam = Camera.main.transform.root.gameObject;
        }

        // A nonzero value ends the level automatically after that many seconds.
        if (invoke_finish != 0)
            Invoke("finish", invoke_finish);

        // The short wait before the tag searches gives scene objects time to exist.
        yield return new WaitForSeconds(0.15f);
        pozRespawn = GameObject.FindGameObjectsWithTag("Respawn");
        pozPlayer = GameObject.FindGameObjectsWithTag("Player");
        pozFinish = GameObject.FindGameObjectsWithTag("Finish");

        if (create_car)
            Create_car();
        if (create_player)
            Create_Perso(1);
        if (create_boss)
            Create_Boss();

        // Example: inlevel 3 gives 4 bots; inlevel 20 is clamped to 10, and any negative level
        // gives 1.
        if (bot_nombre == -1)
            bot_nombre = Mathf.Clamp(GameManager.me.inlevel + 1, 1, 10);



        yield return new WaitForSeconds(0.15f);
        ready = true;

        // Bots arrive 0.15 s apart. With three bots they appear at about 0.45, 0.6 and 0.75 s, and
        // info is cleared about 1 s later.
        for (int i = 0; i < bot_nombre; i++)
        {
            yield return new WaitForSeconds(0.15f);
            Invoke("create_bot", 0);
        }

        yield return new WaitForSeconds(1);
        info = "";
    }


    public void RealStart()
    {
    }




    //------------------------------
    //TITRE POUR EXPLICATION
    //------------------------------
    public void txt_here(Vector3 pos)
    {
    }


    //------------------------------
    // FINISH LEVEL
    //------------------------------
    public virtual void finish()
    {
        // The guard means Canvas_end is created only once, however many paths call finish.
        if (isfinish)
            return;


        isfinish = true;
        Instantiate(Resources.Load("Canvas_end"));
    }



    //------------------------------
    //CREATE PLAYER - INIT
    //------------------------------
    public void Create_car()
    {
        // Needs at least one Respawn-tagged object. The new car becomes iam, but the car field
        // that ChangeCam uses is left as it was.
        GameObject spawn_point = pozRespawn[0];
        GameObject temp = Instantiate(GameManager.me.car[GameManager.me.incar].iam,
        spawn_point.transform.position, spawn_point.transform.rotation);
        temp.SetActive(true);
        iam = temp;

        temp.name = "Car";


    }

    public void Create_Perso(int iam_int)
    {
        GameObject spawn_point = pozRespawn[0];
        GameObject temp = Instantiate(GameManager.me.perso[GameManager.me.inperso].iam,
        spawn_point.transform.position, spawn_point.transform.rotation);
        temp.SetActive(true);
        // When the prefab has a Basic_anim child, the number is passed to it and the object
        // holding info becomes both iam and player. Otherwise the root object fills both roles.
        if (temp.GetComponentInChildren<Basic_anim>() != null)
        {
            temp.GetComponentInChildren<Basic_anim>().iam = iam_int;
            scriptplayer = temp.GetComponentInChildren<info>();
            iam = scriptplayer.gameObject;
            player = scriptplayer.gameObject;
        }
        else
        {
            iam = temp.gameObject;
            player = temp.gameObject;
        }

        temp.name = "Perso";


    }


    public void Create_Boss()
    {
        // Searches the tags again and uses the second Respawn point, so the scene needs at least
        // two Respawn-tagged objects.
        pozRespawn = GameObject.FindGameObjectsWithTag("Respawn");
        GameObject spawn_point = pozRespawn[1];

        GameObject what_boss = GameManager.me.perso[GameManager.me.inlevel % GameManager.me.perso.Count].iam;
        // The boss prefab comes from bot by level modulo its length; for example, level 7 with
        // three bots picks index 1.
        what_boss = bot[GameManager.me.inlevel % bot.Length]; ;
        GameObject temp = Instantiate(what_boss, spawn_point.transform.position, spawn_point.transform.rotation);

        temp.SetActive(true);
        temp.name = "Boss";
        boss = temp;
        // scriptboss is set only when the boss has a Basic_anim child.
        if (temp.GetComponentInChildren<Basic_anim>() != null)
        {
            scriptboss = temp.GetComponentInChildren<info>();
        }
    }



    public void create_bot()
    {
        // Overwrites the shared pozRespawn with the Finish-tagged objects, so bots spawn there and
        // later readers of pozRespawn see this set.
        pozRespawn = GameObject.FindGameObjectsWithTag("Finish");

        if (isfinish) return;
        if (bot.Length == 0) return;

        GameObject the_bot = bot[Random.Range(0, bot.Length)];
        GameObject temp = Instantiate(the_bot, pozRespawn[Random.Range(0, pozRespawn.Length)].transform.position, pozRespawn[Random.Range(0, pozRespawn.Length)].transform.rotation);
        temp.SetActive(true);
        // Every component under the new bot that has Set_bot receives true; objects without it are
        // skipped silently.
        temp.BroadcastMessage("Set_bot", true, SendMessageOptions.DontRequireReceiver);

        // Only an info component on the root object is marked as a bot with iam 0; an info
        // component on a child is not reached here.
        if (temp.GetComponent<info>() != null)
        {
            temp.GetComponent<info>().bot = true;
            temp.GetComponent<info>().iam = 0;
        }
    }


    //------------------------------
    //SOUND
    //------------------------------
    public void sound_click()
    {
        son_push_bonus.Play();
    }



    //------------------------------
    //REPOP
    //------------------------------
    public void repop()
    {
        GameObject[] respawn = GameObject.FindGameObjectsWithTag("Respawn");
        // Picks a random Respawn point; repopother does the same for Finish points. Both spawn
        // with no rotation.
        Vector3 vecrep = respawn[Random.Range(0, respawn.Length)].transform.position;

        GameObject spawned = Instantiate(repop1, vecrep, Quaternion.identity);
    }


    public void repopother()
    {
        GameObject[] respawn = GameObject.FindGameObjectsWithTag("Finish");
        Vector3 vecrep = respawn[Random.Range(0, respawn.Length)].transform.position;

        GameObject spawned = Instantiate(repop2, vecrep, Quaternion.identity);
    }


    void OnEnable()
    {
        // Subscribes six handlers to the static EasyTouch events; UnsubscribeEvent removes the
        // same six.
        EasyTouch.On_TouchDown += On_TouchDown;
        EasyTouch.On_TouchUp += On_TouchUp;



        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_TouchStart += On_TouchStart;



    }



    void OnDisable()
    {
        // Runs on both disable and destroy; removing a handler that is no longer subscribed does
        // nothing, so the second call is harmless.
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }


    void UnsubscribeEvent()
    {

        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchUp -= On_TouchUp;


        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_DragEnd -= On_DragEnd;
    }

    //------------------------------
    //TAP SCREEN
    //------------------------------
    public virtual void On_TouchStart(Gesture gesture)
    {
        hitscreen = true;
        if (gesture.pickedObject != null)
        {
            // Sends a random value from 1 to 4 to a hitme method on the touched object, if it has
            // one. PickObj keeps that object until On_TouchUp.
            if (send_hit)
                gesture.pickedObject.SendMessage("hitme", Random.Range(1, 5), SendMessageOptions.DontRequireReceiver);
            PickObj = gesture.pickedObject;
        }



    }




    public virtual void On_TouchDown(Gesture gesture)
    {

        // Copies the gesture data on every touch-down event, so the fields always hold the latest
        // touch.
        Drag_vector = gesture.swipeVector;
        gesture_position = gesture.position;
        gesture_position_delta = gesture.deltaPosition;

        if (!isfinish)
        {
            RaycastHit hit;
            Ray TouchRay = Camera.main.ScreenPointToRay(gesture.position);

            // Raycasts up to 5000 units against layer_ground only, and moves hit_pos only while
            // mouse button 0 reports held.
            if (Physics.Raycast(TouchRay, out hit, 5000f, layer_ground.value))
            {
                if (Input.GetMouseButton(0))
                {
                    hit_pos.transform.position = hit.point;
                }

            }
        }

    }

    public void Super_info(int index)
    {
        // The modulo wraps the index; for example, index 5 with three strings shows entry 2.
        info = super_info[index % super_info.Length];
    }


    public void Super_obj(int index)
    {
        foreach (GameObject obj in super_obj)
            obj.SetActive(false);

        // Shows one object picked at random, whatever index is passed. superafter hides all of
        // them 1.5 s later, and an earlier pending call can hide a newly shown object sooner.
        int pick = Random.Range(0, super_obj.Length);
        super_obj[pick].SetActive(true);
        Invoke("superafter", 1.5f);
    }

    public void superafter()
    {
        foreach (GameObject obj in super_obj)
            obj.SetActive(false);
    }



    public virtual void On_TouchUp(Gesture gesture)
    {
        hitscreen = false;
        PickObj = null;
    }

    public virtual void On_DragStart(Gesture gesture)
    {
    }


    public virtual void On_Drag(Gesture gesture)
    {
        // Drag directions are read during the drag only when Drag_always is set; otherwise only
        // On_DragEnd sets them.
        if (!Drag_always)
            return;
        if (isfinish)
            return;




        // Diagonal swipes set only the left or right flag by their horizontal side; up and down
        // are set only by straight swipes.
        if (gesture.swipe.ToString() == "Left")
        {
            drag_left = true;
        }
        else if (gesture.swipe.ToString() == "Right")
        {
            drag_right = true;
        }
        else if (gesture.swipe.ToString() == "Up")
        {
            drag_up = true;
        }
        else if (gesture.swipe.ToString() == "Down")
        {
            drag_down = true;
        }
        else if (gesture.swipe.ToString() == "DownRight")
        {
            drag_right = true;
        }
        else if (gesture.swipe.ToString() == "DownLeft")
        {
            drag_left = true;
        }
        else if (gesture.swipe.ToString() == "UpLeft")
        {
            drag_left = true;
        }
        else if (gesture.swipe.ToString() == "UpRight")
        {
            drag_right = true;
        }

        // Each drag event schedules another reset, so the flags fall back to false about 0.1 s
        // after the last event.
        Invoke("after_drag", 0.1f);

    }



    public virtual void On_DragEnd(Gesture gesture)
    {
        if (isfinish)
            return;
        // The angle is stored even for swipes that the length check below then ignores.
        drag_float = gesture.GetSwipeOrDragAngle();


        // Swipes shorter than 150 are ignored for direction; for example, a 120-long swipe leaves
        // every flag unchanged.
        if (gesture.swipeLength < 150)
            return;

        Drag_vector = Vector2.zero;

        Debug.Log("" + gesture.swipe.ToString());
        if (gesture.swipe.ToString() == "Left")
        {
            drag_left = true;
        }
        else if (gesture.swipe.ToString() == "Right")
        {
            drag_right = true;
        }
        else if (gesture.swipe.ToString() == "Up")
        {
            drag_up = true;
        }
        else if (gesture.swipe.ToString() == "Down")
        {
            drag_down = true;
        }
        else if (gesture.swipe.ToString() == "DownRight")
        {
            drag_right = true;
        }
        else if (gesture.swipe.ToString() == "DownLeft")
        {
            drag_left = true;
        }
        else if (gesture.swipe.ToString() == "UpLeft")
        {
            drag_left = true;
        }
        else if (gesture.swipe.ToString() == "UpRight")
        {
            drag_right = true;
        }

        Invoke("after_drag", 0.1f);

    }

    public virtual void after_drag()
    {
        drag_left = false;
        drag_right = false;
        drag_up = false;
        drag_down = false;
    }



    public void invo_quit()
    {
        // Pauses the countdown, then ends the level 15 s later.
        CountdownTimer.me.PauseTimer(true);
        Invoke("finish", 15);
    }






    public void hit_ground()
    {
        // Uses the singleton's sound and explosion prefab but spawns the effect at this object's
        // own position; the effect is destroyed after 5 s.
        if (groundready)
            return;
        me.son_push_bonus.Play();
        groundready = true;
        GameObject effect2 = Instantiate(me.explosion, transform.position, Quaternion.identity);
        Destroy(effect2, 5.0f);
        Invoke("after_ground", 1.75f);
    }

    public void after_ground()
    {
        groundready = false;
    }



    public void hit_player()
    {

        me.son_take_bonus.Play();
        // Removes 5 to 24 life, since the integer form of Random.Range excludes its upper bound.
        // The fill image is reset even when finish has just run.
        life -= Random.Range(5, 25);

        if (life <= 0)
            finish();

        img.fillAmount = 1f;
    }

    public void addscore()
    {
        if (Hitme != null)
        {
            // Spawns the Grenade prefab at Hitme with a random rotation; with no Hitme set,
            // nothing happens.
            GameObject temp = Instantiate(Grenade, Hitme.gameObject.transform.position, Random.rotation);
        }
    }

    public void hitcar(int sp)
    {

        Debug.Log("Car Hit");

    }

    public void crash()
    {
        finish();
    }


    //------------------------------
    //FIN
    //------------------------------
    IEnumerator ready_to_fight()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void back_in_pose()
    {

        // Clears gopos, allows movement again and puts iam back at the stored start pose.
        gopos = null;
        can_move = true;
        iam.transform.position = pp_start_pos;
        iam.transform.rotation = pp_start_rot;


    }






    //------------------------------
    //SHOOT -------->>>>>>>>
    //------------------------------
    public void after_shoot()
    {
        // The latch lets the bot's shot resolve only once per arming of shoot_ready.
        if (shoot_ready == false)
            return;

        shoot_ready = false;

        Debug.Log("bot_Shoot");

        // The player loses one life and money is set to 0. At zero or less the level finishes;
        // otherwise combat_fini tears down the duel.
        scriptplayer.life--;
        GameManager.me.money = 0;


        if (scriptplayer.life <= 0)
        {
            player.GetComponent<Animator>().Play("dead");
            bot_cow.GetComponent<Animator>().Play("hit");
            finish();
        }
        else
        {
            player.GetComponent<Animator>().Play("hit");
            bot_cow.GetComponent<Animator>().Play("hit");
            StartCoroutine("combat_fini");
        }


        player.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        bot_cow.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);

    }

    IEnumerator combat_fini()
    {

        // Hides the shoot button at once, then after 1.5 s destroys the opponent and gives control
        // back to the main camera and the player script.
        bouton_shoot.GetComponent<ETCButton>().visible = false;

        yield return new WaitForSeconds(1.5f);
        Destroy(bot_cow);
        cam.SetActive(true);
        cam_player.SetActive(false);
        scriptplayer.enabled = true;

    }
    //------------------------------
    //shoot action
    //------------------------------

    public void player_shoot()
    {
        if (shoot_ready == false)
            return;


        shoot_ready = false;
        Debug.Log("Player_Shoot");
        // A win adds 1500 to 2999 points, asks invo.me to drop loot and restores life and Energie
        // to 5.
        score += Random.Range(1500, 3000);
        invo.me.drop_loot();


        scriptplayer.life = 5;
        scriptplayer.Energie = 5;

        player.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        bot_cow.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);

        player.GetComponent<Animator>().Play("Cowboy");
        player.GetComponent<Animator>().Play("hit");
        bot_cow.GetComponent<Animator>().Play("dead");

        player.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);
        bot_cow.BroadcastMessage("sf", SendMessageOptions.DontRequireReceiver);

        StartCoroutine("combat_fini");

    }


    //------------------------------
    //Reset Camera
    //------------------------------
    public void Resest_Camera()
    {
        // Restores the pose stored in Start and clears the look-at target.
        Camera.main.transform.position = cam_start_pos;
        Camera.main.transform.rotation = cam_start_rot;
        camera_look_here = null;
    }


    //------------------------------
    // gamemanager REGAME / OUTGAME
    //------------------------------
    public void regame()
    {
        Debug.Log("READY");
        cam.SetActive(true);
        menu_player.SetActive(true);
        // Starts calling Food every 30 s after a 30 s delay; outgame cancels it, so the two calls
        // should stay paired.
        scriptplayer.basic.InvokeRepeating("Food", 30, 30);
    }


    public void outgame()
    {
        Debug.Log("INfo");
        cam.SetActive(false);
        menu_player.SetActive(false);
        invo.me.TryOpen();
        scriptplayer.basic.CancelInvoke("Food");
    }


    void Update()
    {
        calcul_dps();

        if (hitscreen)
        {
            // Integer halving of the screen width: on a 1080-pixel-wide screen, x of 540 or more
            // counts as the right side.
            if (Screen.width / 2 <= gesture_position.x)
                droite_gauche = 1;
            else
                droite_gauche = -1;
        }
        else
        {
            droite_gauche = 0;
        }





        if (ready)
        {
        }

    }

    void LateUpdate()
    {
    }

    public void bot_dead()
    {
        if (isfinish)
            return;

        // Each kill adds 88 to 120 points and schedules a replacement bot in 3 s, keeping the bot
        // count steady until the level ends.
        score += UnityEngine.Random.Range(88, 121);
        Invoke("create_bot", 3.0f);

    }



    public void ChangeCam()
    {
        if (canchange == false)
        {
            canchange = true;
            // Leaving the car puts the player at pos_out and makes the player iam; entering hides
            // the player and makes car iam.
            if (is_on == true)
            {
                is_on = false;
                Control_car.SetActive(false);
                cam_car.gameObject.SetActive(false);
                cam_player.gameObject.SetActive(true);
                Control_player.SetActive(true);
                player.transform.position = pos_out.transform.position;
                player.transform.rotation = pos_out.transform.rotation;
                player.SetActive(true);
                Debug.Log("Player Move");
                iam = player;


            }
            else if (is_on == false)
            {
                Debug.Log("Enter Car");
                is_on = true;
                cam_car.gameObject.SetActive(true);
                Control_car.SetActive(true);
                cam_player.gameObject.SetActive(false);
                Control_player.SetActive(false);
                player.SetActive(false);
                iam = car;
            }
            // The latch only guards the toggle itself; the next call toggles back.
            canchange = false;
        }
    }





    public void take_bonus()
    {

    }




    public void inpout(int iam)
    {
        // Axis and button names are the base name plus the controller number, such as "L_XAxis_0".
        // The Input Manager must define each of them or these calls fail.
        inpot[iam].h = Input.GetAxisRaw("L_XAxis_" + iam);
        inpot[iam].v = Input.GetAxisRaw("L_YAxis_" + iam);
        inpot[iam].h2 = Input.GetAxisRaw("R_XAxis_" + iam);
        inpot[iam].v2 = Input.GetAxisRaw("R_YAxis_" + iam);
        inpot[iam].h3 = Input.GetAxisRaw("DPad_XAxis_" + iam);
        inpot[iam].v3 = Input.GetAxisRaw("DPad_YAxis_" + iam);
        inpot[iam].trigger_R = Input.GetAxisRaw("TriggersR_" + iam);
        inpot[iam].trigger_L = Input.GetAxisRaw("TriggersL_" + iam);

        inpot[iam].bta = Input.GetButton("A_" + iam);
        inpot[iam].btb = Input.GetButton("B_" + iam);
        inpot[iam].btx = Input.GetButton("X_" + iam);
        inpot[iam].bty = Input.GetButton("Y_" + iam);

        // These two names have no underscore before the number, as in "big_L0".
        inpot[iam].big_L = Input.GetButton("big_L" + iam);
        inpot[iam].big_R = Input.GetButton("big_R" + iam);

        inpot[iam].lsa = Input.GetButton("LB_" + iam);
        inpot[iam].rsa = Input.GetButton("RB_" + iam);
        inpot[iam].start = Input.GetButton("Start_" + iam);
        inpot[iam].back = Input.GetButton("Back_" + iam);

        // Always set to the A button name for this slot, whichever button is actually down.
        inpot[iam].bt_down = "A_" + iam;
        // Create_Perso runs on every call in which Start is held and play is false; this method
        // never changes play.
        if (Input.GetButton("Start_" + iam) && (inpot[iam].play == false))
        {
            Create_Perso(iam);
        }
    }



    //----------tool
    ////------------
    public GameObject proche(List<GameObject> arrayPlayers, Vector3 pos)
    {
        GameObject nearestPlayer = null;
        // The starting limit of 1000 means objects farther than 1000 units are never returned; an
        // empty list returns null.
        float nearestDistance = 1000;
        foreach (GameObject instance in arrayPlayers)
        {
            float distance = Vector3.Distance(instance.transform.position, pos);
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearestPlayer = instance;
            }
        }

        return nearestPlayer;



    }
    ////------------
    public GameObject loin(List<GameObject> arrayPlayers, Vector3 pos)
    {
        GameObject farthestPlayer = null;
        // Any distance beats the starting value, so a non-empty list always returns an object and
        // an empty list returns null.
        float farthestDistance = -1000;
        foreach (GameObject instance in arrayPlayers)
        {
            float distance = Vector3.Distance(instance.transform.position, pos);
            if (distance > farthestDistance)
            {
                farthestDistance = distance;
                farthestPlayer = instance;
            }
        }

        return farthestPlayer;



    }
    ////////////
    ////ground
    ////////////
    public Vector3 hit_the_ground(GameObject obj)
    {
        Vector3 pos = obj.transform.position;
        RaycastHit hit;
        // Masks out only the object's own layer. For example, layer 8 gives 256, and its
        // complement hits every other layer.
        int lm = 1 << obj.layer;
        lm = ~lm;
        // Casts up to 100 units along the object's local down axis; with no hit, the object's own
        // position is returned.
        if (Physics.Raycast(obj.transform.position, -obj.transform.up, out hit, 100, lm))
        {
            pos = hit.point;
        }
        else
        {
        }
        return pos;
    }
    /////------------
    public Vector3 random_pos_in_box(Bounds bb)
    {
        // Each axis is drawn on its own between the box's min and max corners.
        float x = UnityEngine.Random.Range(bb.min.x, bb.max.x);
        float y = UnityEngine.Random.Range(bb.min.y, bb.max.y);
        float z = UnityEngine.Random.Range(bb.min.z, bb.max.z);
        return new Vector3(x, y, z);
    }
    ////////////

    public float Calcul_dmg()
    {
        float result = GameManager.me.Calcul(cc.Player_dmg);
        // Damage is floored to a whole number and stored both as last_dmg and as a timed entry for
        // calcul_dps.
        result = Mathf.Floor(result);
        last_dmg = result;

        dps_class dc = new dps_class();
        dc.timed = Time.time;
        dc.dmg = result;
        dps_list.Add(dc);

        Debug.Log("dmg " + result);
        return result;
    }


    public void calcul_dps()
    {
        float total = 0;

        if (dps_list.Count == 0)
            return;

        foreach (dps_class dc in dps_list)
        {
            // Sums only the last second of hits. For example, at time 10.0, hits of 30 at 9.2 and
            // 50 at 8.5 give a dps of 30.
            if (dc.timed >= Time.time - 1)
                total += dc.dmg;
        }

        dps = Mathf.Floor(total);
        // Each time Time.time passes nextFire, total_dmg resets and nextFire moves fireRate
        // seconds ahead.
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            total_dmg = 0;
        }

    }


    public GameObject[] getpos(Tagg tagg)
    {
        // Uses the enum value's name as the tag to search for.
        return GameObject.FindGameObjectsWithTag(tagg.ToString());
    }
}
