/*
 * Drives one character, either player-controlled or a bot, through Unity's Animator and
 * CharacterController. Start caches components, picks targets and starts repeating timers:
 * navigation updates, the bot timers, or the player's Energie and distance-score ticks. Each
 * LateUpdate gets bh/bv from input (player_now) or steering (bot_now), zeroes them while can_move
 * is false, probes ahead and below with raycasts, and feeds the Animator. It then blends forward
 * speed, boost, impact knockback and jump velocity into one move. FixedUpdate measures the real
 * displacement that drives the Animator's "magnitude" float. Damage from dmg_explo and
 * takedmg_direct ends in check_if_life, which tears the character down once and reports the death
 * to the game managers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Basic_anim : MonoBehaviour
{

    /// <summary>
    /// Index into easy.me.inpot that player_now reads for this character's input axes.
    /// </summary>
    public int iam;
    public int team;

    public string info;
    public string make;
    public bool setup;
    public GameObject skill;
    public info inf;
    [HeaderAttribute("TARGET")]
    public GameObject Target;
    public GameObject Target_move;
    public GameObject Target_fear;
    public GameObject Target_now;
    /// <summary>
    /// Created in Start when unassigned, and destroyed together with its GameObject by
    /// check_if_life.
    /// </summary>
    public Transform fake_target;
    /// <summary>
    /// Written by bot_now (3D distance) and lookme (horizontal distance); bot_meca compares it with
    /// twice zone_aggro before firing an attack trigger.
    /// </summary>
    public float target_distance;
    /// <summary>
    /// Extra forward speed, multiplied by |bh|+|bv| in LateUpdate and decayed toward 0 there by a
    /// lerp factor of 0.333 × deltaTime each frame.
    /// </summary>
    public float boost;

    public bool strafe;

    [HeaderAttribute("GLOBAL OPTION")]
    public Vector3 max_speed = new Vector4(5, 15, 5);
    public float max_mount_speed = 15;

    /// <summary>
    /// x scales the per-frame turn rate in lookme; z is added to that rate as a flat bonus and
    /// decays toward 0 in LateUpdate.
    /// </summary>
    public Vector3 move_rotation = new Vector4(3, 3, 5);
    /// <summary>
    /// While false, LateUpdate forces bh and bv to 0 and lookme does not rotate.
    /// </summary>
    public bool can_move = true;
    public bool can_atk = true;
    public bool invu;
    [HeaderAttribute("GLOBAL INFO")]
    public bool bot;
    public bool boss;
    public GameObject Mount;
    public bool dead;
    public GameObject pos_grenade;
    public Transform hand;

    public bool OnGroud;
    public GameObject cam;
    public GameObject hit_forward_obj;
    public float Distance;
    public Vector3 calcul_velocity;
    public float Magnitude;
    [HeaderAttribute("Statistique")]
    public STAT stat;
    public Collider boud;
    [HeaderAttribute("JUMP")]
    public float jump_power;
    public AnimationCurve Jump_curve;
    /// <summary>
    /// Latch that lets Every_Start apply an action only once; Every_End, Jump, Jump_end and
    /// Check_animtion clear it.
    /// </summary>
    public bool onetime;
    public float jump_fake;

    /// <summary>
    /// Candidate targets from check_target: objects with the auto_target tag that carry a
    /// Basic_anim, excluding this object.
    /// </summary>
    public List<GameObject> Player;
    public float makedmg;
    /// <summary>
    /// Offset added to the world position, without rotation, where Shoot spawns its projectile.
    /// </summary>
    public Vector3 shootpos;
    [HeaderAttribute("CONTROL")]
    public Controler control;

    /// <summary>
    /// Horizontal axis: player input or bot turn amount in [-1, 1]; sent to the Animator as
    /// "Horizontal" and also scales boost.
    /// </summary>
    public float bh;

    /// <summary>
    /// Vertical axis: player input, or 1/0 for a bot moving or holding; sent to the Animator as
    /// "Vertical".
    /// </summary>
    public float bv;
    [HeaderAttribute("ON HIT")]
    public bool see_txt;
    public GameObject obj_create_on_hit;
    [HeaderAttribute("ON DEAD")]
    public bool Bot_Repop;
    public bool end_if_player;
    [HeaderAttribute("Player Score")]
    public bool add_score_by_distance;

    [HeaderAttribute("BOT ORDER")]
    public Bot_Order bot_action;

    /// <summary>
    /// Set to the spawn position in Start; bot_now nudges it by 5 random units when within 2.5 of
    /// the target and resets it to the current position otherwise.
    /// </summary>
    Vector3 Startpos;
    [HeaderAttribute("Vector list")]
    public Vector3 last_pos;
    public Vector3 velocity;
    public Vector3 velocity_jump;
    public Vector3 new_velocity;
    public Vector3 directionVector;
    /// <summary>
    /// Knockback or action impulse added to each frame's move; LateUpdate drains it toward zero by
    /// 1 unit per second with MoveTowards.
    /// </summary>
    public Vector3 velocity_boost_on_impact;
    public float Dmg_on_dash;
    public float Velo_on_dash;
    [HeaderAttribute("MOUNT")]
    public Vector3 mount_offset_rotation;
    public Vector3 mount_offset;
    public bool isMount;

    public Collider Colliderhit;
    public Vector3 surfaceNormal;   // The normal of the surface the character is on

    /// <summary>
    /// Time.time of the last frame on which hit_ground found ground within range.
    /// </summary>
    public float last_hit;
    public float lerpSpeed;   // Speed of normal lerping
    public bool pause;

    [HeaderAttribute("Script")]
    public Animator meca;
    public CharacterController car;
    public NavMeshAgent nav;
    public Rigidbody rig;
    public SkinnedMeshRenderer skin;
    public AnimatorOverrideController mecaOverrideController;


    /// <summary>
    /// Position at the previous Gold tick, so each tick scores only the distance covered since
    /// then.
    /// </summary>
    public Vector3 last_gold;

    public AudioSource odio;
    /// <summary>
    /// The action whose FX, sound, shot, dash values and impulse Every_Start applies.
    /// </summary>
    public Anim toutletemps;
    public bool visible;
    /// <summary>
    /// Height from Jump_curve; while nonzero it replaces the downward gravity step in LateUpdate's
    /// move, and Jump_end resets it.
    /// </summary>
    public float jump_me;
    public float fix;
    public float hit_ground_distance;
    /// <summary>
    /// The ray in hit_ground starts 5 units above the transform, so this distance includes that
    /// offset: the default 50 means ground up to about 45 units below the feet counts as grounded.
    /// </summary>
    public float hit_ground_distance_set_bool = 50;                // Distance from ground that causes character to start falling.
    public void no()
    {

    }



    public delegate void GUIMethod();


    [SerializeField]
    public enum EMenuMode
    {
        no = 0,
        Atk = 1,
        Jump_Start = 2,
        Jump = 3,
        Jump_end = 4,


    }

    [SerializeField]
    public enum TargetType
    {

        nothing,
        Player,
        Zone,
        RandTag,

    }
    [SerializeField]
    public enum Direction_vector
    {
        nothing,
        forward,
        backward,
        left,
        right,
        up,
        down,
        hit,

    }
    [SerializeField]
    public enum Imake
    {
        no,
        jump,
        atk,
        shoot,
        hit,
        bighit,
        dash,
        Explosion,
        atk2,
        atk3,
        atk4,
        dead,
    }
    [Serializable]
    public class Bot_Order
    {
        public float zone_aggro;
        public easy.Tagg auto_target;

        public easy.Tagg can_fear;
        public easy.Tagg can_random_pos;
        public bool can_special_atk;
        public bool can_pause;
        public bool can_follow_player;
        public Vector2 bot_time;
        public string[] bot_trigger;

    }

    [Serializable]
    public class Controler
    {
        public bool bta;
        public bool btb;
        public bool btx;
        public bool bty;
        public bool gravity;
        public float jump_start;

        public int combo;
    }
    [Serializable]
    public class STAT
    {
        public int Energie;
        public float life = 5;
        public float atk = 1;
        public float pow_atk = 5;

        public int max_life = 5;
    }


    [Serializable]
    public class Anim
    {
        public Imake mode = Imake.no;
        public AnimationClip animation;
        public float flichValue;
        public bool speedTuning;
        public float speedAnimation = 1f;
        public float attackTimer = 0.5f;
        public float multipleDamage = 1f;
        public GameObject attackFX;
        public AudioClip soundFX;
        public Direction_vector direct = Direction_vector.nothing;

        public float boost = 0;
        public bool ready;
        public GameObject shoot;
        public GameObject Explosion;
        public float Dmg_on_dash;
        public float Velo_on_dash;

        public bool stop_move;
        public float atk_power;
        public AnimationCurve curve;
        public int Energie_cost;
    }



    void Awake()
    {
    }

    /// <summary>
    /// Coroutine start: lookups keep an assigned reference when the component isn't found, and
    /// GetComponentInChildren also searches this object itself.
    /// </summary>
    IEnumerator Start()
    {

        Startpos = transform.position;

        if (fake_target == null)
        {
            // A new empty object at the world origin, named after this character so each fake
            // target can be told apart.
            fake_target = new GameObject().transform;
            fake_target.name = "fake_target" + gameObject.name;
        }

        check_target();

        if (skill != null)
        {
            GameObject objskill = UnityEngine.GameObject.Instantiate(skill, this.transform.position, this.transform.rotation);
            objskill.transform.localScale = this.transform.localScale;
            objskill.transform.parent = transform;
            objskill.SetActive(true);
        }

        if (gameObject.GetComponentInChildren<info>() != null) { inf = gameObject.GetComponentInChildren<info>(); }

        if (meca == null && gameObject.GetComponentInChildren<Animator>() != null) { meca = gameObject.GetComponentInChildren<Animator>(); }
        // An assigned override controller replaces whatever controller the Animator started with.
        if (meca != null && mecaOverrideController != null)
        {
            meca.runtimeAnimatorController = mecaOverrideController;
        }
        if (gameObject.GetComponent<Rigidbody>() != null) { rig = gameObject.GetComponent<Rigidbody>(); }

        if (gameObject.GetComponent<AudioSource>() != null) { odio = gameObject.GetComponent<AudioSource>(); }
        if (gameObject.GetComponentInChildren<CharacterController>() != null) { car = gameObject.GetComponentInChildren<CharacterController>(); }
        if (gameObject.GetComponentInChildren<NavMeshAgent>() != null) { nav = gameObject.GetComponentInChildren<NavMeshAgent>(); }

        if (gameObject.GetComponentInChildren<SkinnedMeshRenderer>() != null) { skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>(); }

        Vector3 vv = transform.position;

        vv += transform.forward * 10;
        vv.y = 1.5f;

        if (nav != null)
        {
            InvokeRepeating("nav_mesh_update", 0.1f, 0.1f);
        }
        // Bots get the AI timers; player characters get the Gold and Food ticks instead.
        if (bot)
        {
            InvokeRepeating("botone", 1f, 1f);
            InvokeRepeating("bottwo", 3f, 3f);
            InvokeRepeating("bottree", 5f, 5f);
            InvokeRepeating("botzero", 0.3f, 0.3f);
            // bot_meca reschedules itself, so this one Invoke starts its loop; with bot_time.x at
            // 0 the loop never starts. Example: bot_time (2, 4) gives a first call 7 to 9 seconds
            // in.
            if (bot_action.bot_time.x != 0) { Invoke("bot_meca", 5f + UnityEngine.Random.Range(bot_action.bot_time.x, bot_action.bot_time.y)); }

        }
        else
        {
            InvokeRepeating("Gold", 0.33f, 0.33f);
            InvokeRepeating("Food", 9f, 9f);

            InvokeRepeating("evry3s", 3f, 3f);

        }
        yield return new WaitForSeconds(0.5f);

    }


    public void evry3s()
    {
    }
    public void Food()
    {
        // Runs every 9 s and ends the run only when Energie is exactly 0 at that moment.
        if (stat.Energie == 0) { easy.me.finish(); }
    }

    public void Gold()
    {
        // Runs every 0.33 s: Energie grows by 1 up to 100, and the distance moved since the last
        // tick is truncated to an int. Example: 2.7 units adds 2 to the score and the 0.7 is lost.
        stat.Energie = Mathf.Clamp(stat.Energie + 1, 0, 100);
        Vector3 dis = transform.position - last_gold;
        last_gold = transform.position;

        if (add_score_by_distance) { easy.me.score_distance += (int)dis.magnitude; }


    }
    public void bot_do()
    {
    }
    public void Move()
    {
    }


    /// <summary>
    /// Probes 0.5 units ahead from 0.35 above the pivot, blending surfaceNormal toward what it
    /// hits, and returns the hit object or null.
    /// </summary>
    public GameObject hit_forward()
    {
        RaycastHit hit;

        // Excludes the character's own layer: on layer 8 the mask is ~256, every layer but 8.
        int layerMask = 1 << gameObject.layer;

        layerMask = ~layerMask;
        Vector3 origin = transform.position;
        origin.y += 0.35f;

        // The ray points straight ahead. The ray length is 0.5.
        if (Physics.Raycast(origin, transform.forward, out hit, 0.5f, layerMask))
        {
            surfaceNormal = Vector3.Lerp(surfaceNormal, hit.normal, lerpSpeed * Time.deltaTime);

            return hit.collider.gameObject;
        }
        return null;

    }
    public void Atk()
    {
    }
    public void OnDestroy()
    {
    }
    /// <summary>
    /// Applies toutletemps once, until onetime is cleared: spawns FX parented to the character for
    /// 1.5 s, plays its sound through odio, fires its shot, copies its dash values and broadcasts
    /// ready_to_fight.
    /// </summary>
    public void Every_Start()
    {


        if (!onetime)
        {
            onetime = true;
            Basic_anim.Anim action = toutletemps;
            UnityEngine.Debug.Log(name + "ATK" + action.ready);
            if (action.attackFX != null)
            {
                Vector3 pos = transform.position;

                GameObject fx = Instantiate(action.attackFX, pos, transform.rotation);
                fx.transform.parent = transform;
                Destroy(fx, 1.5f);
            }
            if (action.soundFX != null)
            {
                // odio must be set, and Start only finds it when an AudioSource is on this object.
                odio.clip = action.soundFX;
                odio.Play();

                if (odio.isPlaying == false)
                {
                    UnityEngine.Debug.Log("Play Sound");
                }

            }

            if (action.shoot != null)
            {
                Shoot(action.shoot);
            }

            Dmg_on_dash = action.Dmg_on_dash;
            Velo_on_dash = action.Velo_on_dash;

            gameObject.BroadcastMessage("ready_to_fight", action.ready, SendMessageOptions.DontRequireReceiver);
            if (action.direct != Direction_vector.nothing)
            {
                // The impulse is a unit direction times boost; LateUpdate then drains it at 1 unit
                // per second, so a boost of 3 lasts about 3 seconds.
                velocity_boost_on_impact = direction_vector(action.direct) * action.boost;
            }
            // Movement stays disabled until Every_End sets can_move back to true.
            if (action.stop_move)
            {
                can_move = false;
                if (nav != null) { nav.Stop(); }
            }
        }
    }

    public void Every_Update()
    {
    }

    /// <summary>
    /// Ends an action: re-arms the onetime latch, re-enables movement and tells listeners the
    /// fighting window is over.
    /// </summary>
    public void Every_End()
    {
        onetime = false;
        can_move = true;
        gameObject.BroadcastMessage("ready_to_fight", false, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Sweeps a radius-15 sphere 15 units upward and sends dmg_explo to each hit collider not on
    /// this exact GameObject; an object with several colliders gets one message per collider.
    /// </summary>
    public void Explosion(GameObject expl)
    {
        UnityEngine.Debug.Log("Explosion");
        GameObject effect = Instantiate(expl, transform.position, Quaternion.identity);
        RaycastHit[] hits = Physics.SphereCastAll(transform.position, 15, transform.up, 15);
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.gameObject != gameObject)
            {
                hits[i].collider.gameObject.transform.gameObject.SendMessage("dmg_explo", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// The projectile is destroyed 1 second after spawning, whatever it hits.
    /// </summary>
    public void Shoot(GameObject obj)
    {
        GameObject shot = Instantiate(obj, transform.position + shootpos, transform.rotation);
        Destroy(shot, 1);
    }
    public void begin_anim()
    {
    }
    /// <summary>
    /// Records the current height as the base that Jump adds curve values to.
    /// </summary>
    public void Jump_Start()
    {
        UnityEngine.Debug.Log("Jump_Start");
        Vector3 pos = transform.position;
        control.jump_start = pos.y;
    }
    public void setboost(float value)
    {
        boost = value;
        UnityEngine.Debug.Log("setboot");

    }
    /// <summary>
    /// Samples Jump_curve at the Animator's normalized time modulo the state length. Example:
    /// normalizedTime 0.4 with length 1.2 samples at 0.4, and the result in jump_me drives
    /// LateUpdate's vertical move.
    /// </summary>
    public void Jump()
    {

        UnityEngine.Debug.Log("Jump");

        AnimatorStateInfo currentState = meca.GetCurrentAnimatorStateInfo(0);
        float t = currentState.normalizedTime % currentState.length;

        Vector3 pos = transform.position;
        jump_me = Jump_curve.Evaluate(t);
        pos.y = control.jump_start + jump_me;

        UnityEngine.Debug.Log("currentState.length" + jump_me);

        // The non-short-circuit OR evaluates both sides; onetime is re-armed once t passes 0.05
        // while airborne, or for t between 0.05 and 0.3.
        if (!OnGroud | t < 0.3f)
        {
            if (t > 0.05f) { onetime = false; }

        }

    }
    /// <summary>
    /// Clears jump_me so LateUpdate goes back to plain gravity, and drops any jump velocity.
    /// </summary>
    public void Jump_end()
    {
        jump_me = 0;
        UnityEngine.Debug.Log("end jump");
        onetime = false;

        velocity_jump = Vector3.zero;
    }
    public void push()
    {
    }
    public void grip_update()
    {
        // LateUpdate rewrites control.gravity every frame, so this holds only until the next
        // LateUpdate.
        control.gravity = false;

    }
    /// <summary>
    /// Knockback shrinks with distance. Example: at 4 units, 10−4 = 6, giving a horizontal push of
    /// 6/2 = 3 and a vertical part multiplied by 6; at 10 or more the push is zero, yet life still
    /// drops by 1 and the score still gains 25.
    /// </summary>
    public void dmg_explo(Basic_anim source)
    {
        float Distance_now = Vector3.Distance(transform.position, source.gameObject.transform.position);

        Distance_now = Mathf.Clamp(10 - Distance_now, 0, 10);

        Vector3 knockback = (transform.position - source.gameObject.transform.position).normalized * Distance_now / 2;
        knockback.y *= Distance_now;
        velocity_boost_on_impact += knockback;

        stat.life--;
        easy.me.score += 25;

        check_if_life();


    }
    /// <summary>
    /// A negative dmg heals, but never above max_life.
    /// </summary>
    public void takedmg_direct(int dmg)
    {
        stat.life = stat.life - dmg;
        stat.life = Mathf.Clamp(stat.life, 0, stat.max_life);
        check_if_life();


    }

    /// <summary>
    /// The dead flag makes the teardown run once: navigation, controller and capsule are destroyed,
    /// the moba and easy managers are notified, and a dead bot's whole root object is destroyed 3 s
    /// later.
    /// </summary>
    public void check_if_life()
    {
        if (stat.life <= 0 && !dead)
        {
            dead = true;
            meca.SetBool("dead", true);
            if (nav != null) { Destroy(nav); }
            if (car != null) { Destroy(car); }

            if (gameObject.GetComponent<CapsuleCollider>() != null) { Destroy(gameObject.GetComponent<CapsuleCollider>()); }
            if (fake_target != null) { Destroy(fake_target.gameObject); }
            if (moba.me != null) { moba.me.dead(this); }
            if (!bot && end_if_player) { easy.me.finish(); }

            if (bot)
            {

                if (GameManager.me.perso.Count != 0)
                {
                    // Each bot kill raises the level of the currently selected perso entry, when
                    // the list has any.
                    GameManager.me.perso[GameManager.me.inperso].level++;


                }

                if (boss)
                {

                    // The int Random.Range excludes its maximum, so a boss adds 2500 to 4999
                    // points.
                    easy.me.score += UnityEngine.Random.Range(2500, 5000);
                    GameManager.me.ilvl++;
                    GameManager.me.fakeloot++;
                }
                else
                {
                    easy.me.bot_dead();
                }

                Destroy(gameObject.transform.root.gameObject, 3f);
            }

        }

    }
    /// <summary>
    /// Revives with life from 30 to 59 (int range) and replays "wakeup" from its start; components
    /// destroyed by check_if_life are not recreated here.
    /// </summary>
    public void wakeup()
    {
        stat.life = UnityEngine.Random.Range(30, 60);
        dead = false;
        meca.Play("wakeup", 0, 0);

        meca.SetBool("dead", false);
    }

    public void after_hit()
    {
        invu = false;

    }

    public void Death()
    {
    }
    public void change_action(string action)
    {

    }
    public void Move_now()
    {
    }

    /// <summary>
    /// Target and Target_now are drawn independently, so they can be different objects. With no
    /// auto_target tag only Respawn points are chosen and Target stays null, so LateUpdate repeats
    /// this search every frame.
    /// </summary>
    public void check_target()
    {
        if (bot_action.auto_target != easy.Tagg.nothing)
        {
            Player = new List<GameObject>(GameObject.FindGameObjectsWithTag(bot_action.auto_target.ToString()));
            Player = Player
                    .Where(EnemyChar => EnemyChar != this.gameObject && EnemyChar.GetComponent<Basic_anim>() != null)
                    .ToList();
            if (Player.Count != 0)
            {

                Target = Player[UnityEngine.Random.Range(0, Player.Count)];
                Target_now = Player[UnityEngine.Random.Range(0, Player.Count)];
            }
        }
        else
        {
            GameObject[] spawns = GameObject.FindGameObjectsWithTag("Respawn");
            if (spawns.Length != 0)
            {
                Target_move = spawns[UnityEngine.Random.Range(0, spawns.Length)];
            }
            if (spawns.Length != 0)
            {
                Target_now = spawns[UnityEngine.Random.Range(0, spawns.Length)];
            }
        }
    }
    /// <summary>
    /// Chooses where the bot heads, writes steering into bh/bv, clears its buttons and turns it
    /// toward Target_now.
    /// </summary>
    public void bot_now()
    {
        bool Go_fear = false;
        if (bot_action.can_fear != easy.Tagg.nothing)
        {


            // With can_fear set, a missing object with that tag leaves Go_fear false.
            Target_fear = GameObject.FindGameObjectWithTag(bot_action.can_fear.ToString());
            if (Target_fear != null && Vector3.Distance(transform.position, Target_fear.transform.position) < 300) { Go_fear = true; }

            if (Go_fear)
            {
                // Flees to the Respawn object easy.me.loin picks relative to the feared position,
                // but a non-null Target below replaces this choice.
                Target_now = easy.me.loin(GameObject.FindGameObjectsWithTag("Respawn").ToList(), Target_fear.transform.position);

            }

        }



        if (Target == null)
        {
            check_target();
        }


        if (Target != null)
        {
            Target_now = Target;
        }
        // Inside zone_aggro of the target the bot switches to Target_move; if that is null the
        // method stops here.
        if (Target_now != null && Vector3.Distance(transform.position, Target_now.transform.position) < bot_action.zone_aggro)
        {
            Target_now = Target_move;
        }

        if (Target_now == null) { return; }

        target_distance = Vector3.Distance(transform.position, Target_now.transform.position);
        Vector3 targetPoint = Target_now.transform.position;


        if (target_distance < 2.5f)
        {

            Startpos += UnityEngine.Random.onUnitSphere * 5;
        }
        else
        {
            Startpos = transform.position;

        }
        targetPoint.y = 0;

        bv = 1;
        if (target_distance < bot_action.zone_aggro) { bv = 0; }

        float steering = 5;
        Vector3 relativePoint = transform.InverseTransformPoint(targetPoint);

        float targetAngle = Mathf.Atan2(relativePoint.x, relativePoint.z) * Mathf.Rad2Deg;
        // Turn is the angle in degrees times 5, clamped to [-1, 1]. Example: a target 10° to the
        // right gives 50, clamped to 1; at 0.1° it gives 0.5.
        float turnAmount = Mathf.Clamp(targetAngle * steering, -1, 1) *
                           Mathf.Sign(1);
        bh = turnAmount;

        // target_distance here is measured to the possibly replaced Target_now, so the bot stops
        // moving and turning only when that object is within zone_aggro.
        if (target_distance < bot_action.zone_aggro) { bh = 0; }


        control.bta = false;
        control.btb = false;
        control.btx = false;
        control.bty = false;

        lookme(Target_now);

    }

    /// <summary>
    /// Derives actual speed from the position change since the previous physics step and smooths it
    /// into the Animator's "magnitude" at a rate of deltaTime × 10.
    /// </summary>
    public void FixedUpdate()
    {
        Vector3 make = new Vector3(0, 0, 0);
        if (!bot)
        {
            letmount();
        }

        calcul_velocity = (transform.position - last_pos) / Time.deltaTime;
        Magnitude = calcul_velocity.magnitude;


        last_pos = transform.position;

        if (meca != null && meca.isInitialized)
        {
            meca.SetFloat("magnitude", Mathf.Lerp(meca.GetFloat("magnitude"), Magnitude, Time.deltaTime * 10));
        }
    }
    public void player_now()
    {

        // Sums three input sources; the inpot vertical axis is negated before adding.
        bh = easy.me.inpot[iam].h + ETCInput.GetAxis("Horizontal") + Input.GetAxis("Horizontal");
        bv = -easy.me.inpot[iam].v + ETCInput.GetAxis("Vertical") + Input.GetAxis("Vertical");

        // Skipping zero input keeps the current facing, since LookRotation of a zero vector has no
        // direction.
        if (Mathf.Abs(bh) + Mathf.Abs(bv) != 0)
        {
            directionVector = new Vector3(bh, 0, bv);
            Quaternion freelook = Quaternion.LookRotation(directionVector);
            // Adds the camera's yaw to the input's yaw, so facing is camera-relative. Example:
            // input (1, 0) is 90°, and with the camera at 30° the character faces 120°.
            Vector3 velocity_rotat = freelook.eulerAngles + new Vector3(0, Camera.main.gameObject.transform.eulerAngles.y, 0);

            if (!dead) { transform.eulerAngles = (velocity_rotat); }
            UnityEngine.Debug.Log("ROTATION");
        }


    }
    /// <summary>
    /// Casts 100 units down from 5 above the pivot; ground closer than hit_ground_distance_set_bool
    /// sets OnGroud, updates last_hit and blends surfaceNormal.
    /// </summary>
    public void hit_ground()
    {
        RaycastHit hit;

        int layerMask = 1 << gameObject.layer;

        layerMask = ~layerMask;

        Debug.DrawLine(transform.position + (transform.up * 5),
                            transform.position - (transform.up * 5), Color.green, 1.0f);



        // This cast has no layer mask, so it can hit the character's own collider.
        if (Physics.Raycast(transform.position + (transform.up * 5), -transform.up, out hit, 100))
        {
            hit_ground_distance = hit.distance;


            if (hit.distance > hit_ground_distance_set_bool)
            {
                OnGroud = false;
            }
            else
            {
                surfaceNormal = Vector3.Lerp(surfaceNormal, hit.normal, lerpSpeed * Time.deltaTime);

                last_hit = Time.time;
                OnGroud = true;

            }




        }
        else
        {
            OnGroud = false;
        }

    }
    /// <summary>
    /// Teleports to the Respawn object easy.me.proche picks for easy.me.iam's position and zeroes
    /// velocity; LateUpdate calls it once the character falls below y = −150.
    /// </summary>
    public void replace()

    {

        GameObject[] spawns = GameObject.FindGameObjectsWithTag("Respawn");
        GameObject nearest = easy.me.proche(spawns.ToList(), easy.me.iam.transform.position);
        transform.position = nearest.transform.position;
        velocity = Vector3.zero;
    }
    /// <summary>
    /// Per-frame pipeline: the order matters, because can_move must zero the axes after input or
    /// steering writes them and before the Animator and move read them; meca must be assigned.
    /// </summary>
    void LateUpdate()
    {
        if (skin != null)
        {

            if (skin.isVisible)
            {
                visible = true;

            }
            else
            {
                visible = false;
            }

        }

        if (transform.position.y < -150)
        {
            replace();
        }

        if (Target == null)
        {
            check_target();

        }
        if (!dead)
        {
            push();
        }
        if (bot)
        {
            bot_now();
        }
        else
        {
            player_now();
            Distance = Vector3.Distance(this.transform.position, easy.me.hit_pos.transform.position);

        }

        if (!can_move)
        {
            bh = 0;
            bv = 0;
        }

        hit_forward_obj = hit_forward();
        hit_ground();

        int currentStateHash;

        currentStateHash = meca.GetCurrentAnimatorStateInfo(0).fullPathHash;


        meca.SetFloat("Horizontal", bh);
        meca.SetFloat("Vertical", bv);


        if (currentStateHash == Animator.StringToHash("Base Layer.jump")
                  )
        {
            control.gravity = false;
        }
        else
        {
            control.gravity = true;
        }
        if (Mathf.Abs(bh) + Mathf.Abs(bv) != 0)
        {


            // With input, speed closes 10 × deltaTime of the gap to max_speed.y each frame (20% at
            // 0.02 s); without input it drops to 0 at once.
            max_speed.x = Mathf.Lerp(max_speed.x, max_speed.y, Time.deltaTime * 10);

        }
        else
        {
            max_speed.x = 0;
        }


        // The result is a distance per frame. Example: speed 15, no boost, deltaTime 0.02 gives
        // 0.3 units along forward.
        new_velocity = transform.forward *
            (max_speed.x + boost * (Mathf.Abs(bh) + Mathf.Abs(bv))) * Time.deltaTime;


        new_velocity += velocity_boost_on_impact;
        new_velocity += velocity_jump;

        if (OnGroud)
        {

            control.gravity = false;
        }
        Vector3 gravity = Vector3.zero;
        // A constant drop of 9.6 × deltaTime each frame (0.192 at 0.02 s), not accumulated into a
        // falling speed.
        gravity.y -= 9.6f * Time.deltaTime;

        if (jump_me != 0)
        {

            gravity.y = jump_me;
        }
        float amount = 0.333f * Time.deltaTime;

        boost = Mathf.Lerp(boost, 0, amount);
        move_rotation.z = Mathf.Lerp(move_rotation.z, 0, amount);
        velocity_boost_on_impact = Vector3.MoveTowards(velocity_boost_on_impact, Vector3.zero, Time.deltaTime);
        // Smooths actual motion toward the target at 20 × deltaTime; a dead character keeps only
        // the gravity step.
        velocity = Vector3.Lerp(velocity, new_velocity, Time.deltaTime * 20);
        if (dead)
        {
            velocity = Vector3.zero;
        }
        if (!bot)
        {
            if (car != null) { car.Move(gravity + velocity); }
        }
        else
        {
            if (car != null) { car.Move(gravity + velocity); }

        }

    }


    /// <summary>
    /// Entering the move state re-arms onetime and sets "Rand" to 0, 1 or 2, since the int
    /// Random.Range excludes 3.
    /// </summary>
    public void Check_animtion()
    {
        int currentState = meca.GetCurrentAnimatorStateInfo(0).fullPathHash;
        if (currentState == Animator.StringToHash("Base Layer.move"))
        {
            onetime = false;
            meca.SetFloat("Rand", UnityEngine.Random.Range(0, 3));

        }
        if (currentState == Animator.StringToHash("Base Layer.move"))
        {
            info = "Move";
        }
        else if (currentState == Animator.StringToHash("Base Layer.bta"))
        {

        }
        else if (currentState == Animator.StringToHash("Base Layer.btb"))
        {

        }
        else if (currentState == Animator.StringToHash("Base Layer.bty"))
        {
        }
        else if (currentState == Animator.StringToHash("Base Layer.btx"))
        {
        }
        else if (currentState == Animator.StringToHash("Base Layer.jump"))
        {

            info = "Jump";
        }

    }

    public void letmount()
    {
    }





    public void calcul_move()
    {
    }

    /// <summary>
    /// Runs every 0.1 s from Start; it re-targets the NavMeshAgent only when Target is more than 1
    /// unit away.
    /// </summary>
    public void nav_mesh_update()
    {
        if (easy.me.hit_pos == null) { return; }
        if (dead) { return; }
        if (Target == null) { return; }
        last_gold.y = 0;

        float dist = Vector3.Distance(transform.position, Target.transform.position);
        if (dist > 1)
        {

            nav.SetDestination(Target.transform.position);
        }
    }


    /// <summary>
    /// Only player characters lose the shared easy.me.life; the run ends when it reaches 0.
    /// </summary>
    public void takedmgB()
    {
        UnityEngine.Debug.Log("hit");
        if (!bot)
        {
            easy.me.life--;
            easy.me.UIlife.change(easy.me.life);
            if (easy.me.life <= 0) { easy.me.finish(); }
        }
    }
    /// <summary>
    /// Forwards the call to Mount, which must be assigned; LateUpdate rebuilds max_speed.x every
    /// frame, so the mount speed set here lasts until then.
    /// </summary>
    public void Go_Mount()
    {
        UnityEngine.Debug.Log("Go_Mount");
        isMount = true;
        Mount.SendMessage("Go_Mount");
        can_move = false;
        max_speed.x = max_mount_speed;
    }
    /// <summary>
    /// Also leaves can_move false, the same as mounting.
    /// </summary>
    public void Dis_Mount()
    {
        UnityEngine.Debug.Log("Dis_Mount");
        isMount = false;
        Mount.SendMessage("Dis_Mount");
        can_move = false;
        max_speed.x = max_speed.y;
    }


    /// <summary>
    /// Turn rate is deltaTime × x + z, and Lerp clamps it at 1. Example: x 3, z 5 snaps to face the
    /// target at once, and with z decaying about 33% per second it stays above 1 for roughly 5
    /// seconds.
    /// </summary>
    public void lookme(GameObject tt)

    {
        if (!can_move) { return; }
        // inf must be set; Start assigns it only when an info component is found on this object or
        // its children.
        if (tt != null && !inf.dead)
        {
            Vector3 targetDir = tt.transform.position - transform.position;
            targetDir.y = 0;

            Quaternion targetRotation = Quaternion.LookRotation(targetDir);

            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * move_rotation.x + move_rotation.z);

            Vector3 start = transform.position;
            Vector3 pp = tt.transform.position;
            start.y = 0; pp.y = 0;
            target_distance = Vector3.Distance(start, pp);

        }
    }
    public void inpout() { }
    /// <summary>
    /// Casts 100 units along look against layer 8 only and reports whether anything was hit.
    /// </summary>
    public bool check_player(Vector3 pos, Vector3 look)
    {
        bool touched = false;
        RaycastHit hit;

        int layerMask = 1 << 8;


        if (Physics.Raycast(pos, look, out hit, 100, layerMask))
        {
            touched = true;
        }
        return touched;
    }
    public int select_action(string select)
    {
        return -1;
    }


    public void botone()
    {
    }
    /// <summary>
    /// Clears every bot trigger, sets one at random when the target is within twice zone_aggro and
    /// attacking is allowed, then schedules itself again after a random delay in bot_time.
    /// </summary>
    public void bot_meca()
    {
        foreach (string str in bot_action.bot_trigger)
        {
            meca.SetBool(str, false);
        }

        if (target_distance < bot_action.zone_aggro * 2)
        {
            if (can_atk){ meca.SetBool(bot_action.bot_trigger[UnityEngine.Random.Range(0, bot_action.bot_trigger.Length)], true);
        }
        }
        Invoke("bot_meca", UnityEngine.Random.Range(bot_action.bot_time.x, bot_action.bot_time.y));
    }

    /// <summary>
    /// Runs every 3 s and releases any pause set on the bot.
    /// </summary>
    public void bottwo()
    {
        pause = false;
    }
    public void bottree()
    {
    }
    public void botzero()
    {
    }

    public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }



    public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }



    public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }



    public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }



    public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }


    public void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {

    }



    public void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {

    }
    /// <summary>
    /// Turns an action direction into a world-space unit vector from the current transform; hit
    /// points at Target, or straight ahead without one, and nothing gives zero.
    /// </summary>
    public Vector3 direction_vector(Direction_vector direct)
    {
        Vector3 velocity = Vector3.zero;
        if (direct == Direction_vector.nothing)
        {


        }
        else if (direct == Direction_vector.backward)
        {

            velocity = -transform.forward;
        }
        else if (direct == Direction_vector.down)
        {

            velocity = -transform.up;
        }
        else if (direct == Direction_vector.forward)
        {

            velocity = transform.forward;
        }
        else if (direct == Direction_vector.hit)
        {
            if (Target != null)
            {
                velocity = (Target.transform.position - transform.position).normalized;
            }
            else
            {
                velocity = transform.forward;
            }
        }
        else if (direct == Direction_vector.up)
        {

            velocity = transform.up;
        }
        else if (direct == Direction_vector.right)
        {

            velocity = transform.right;
        }
        else if (direct == Direction_vector.left)
        {

            velocity = -transform.right;
        }
        return velocity;
    }
}
