/*
 * Runs a timed match between two teams of Basic_anim characters and a Ballon, and exposes itself
 * to other scripts through the static me. Start sorts every Basic_anim into equip[0] or equip[1]
 * by team number, takes spawn points from tagged objects and resets positions. It then starts
 * repeating timers for target shuffling and bot decisions, and ends the match through easy.me
 * after 45 seconds. pass and shoot act on the character in controler and clear it, while pp is the
 * human-driven character that Update keeps marked and in control. Most actions return early once
 * easy.me.isfinish is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class sport : MonoBehaviour
{
    public GameObject Select;
    public GameObject SelectBall;
    public List<Team> equip;
    [System.Serializable]
    public class Team
    {
        public Text txt_score;
        public List<Basic_anim> basic; //the perso
        public GameObject[] pos;
        public Transform goal;
        public List<GameObject> obj; //equiepe
        public int score;
        public Collider zone_atk;
        public Collider zone_def;
    }
    /// <summary>
    /// Set in Awake, so it is valid only after this component has awakened, and a second instance
    /// would replace the first.
    /// </summary>
    public static sport me { get; private set; }
    void Awake()
    {
        me = this;
    }
    public Ballon ball; //ball
    public Text txt_score;
    public bool Securiter;


    IEnumerator Start()
    {
        // Every Basic_anim in the scene is pointed at the ball. The last one found with bot false
        // becomes pp, and characters with a team other than 0 or 1 join neither list.
        Basic_anim[] all_base = FindObjectsOfType<Basic_anim>();
        foreach (Basic_anim item in all_base)
        {
            item.Target = ball.gameObject;
            if (!item.bot)
            { pp = item; }
            if (item.team == 0)
            {
                equip[0].obj.Add(item.gameObject);
                equip[0].basic.Add(item);
            }
            if (item.team == 1)
            {
                equip[1].obj.Add(item.gameObject);
                equip[1].basic.Add(item);
            }


        }

        // Spawn points come from tags, in the order FindGameObjectsWithTag returns them. resest
        // and check pair them with obj and basic by index, so each team needs at least as many
        // characters as team 0 has points.
        equip[0].pos = GameObject.FindGameObjectsWithTag("Respawn");
        equip[1].pos = GameObject.FindGameObjectsWithTag("Finish");
        StartCoroutine("resest");

        // Both timers first fire 3 seconds in. Targets are reshuffled every 1.5 seconds, and the
        // bot rolls every 0.5 seconds.
        InvokeRepeating("check", 3, 1.5f);
        InvokeRepeating("bot", 3, 0.5f);

        yield return new WaitForSeconds(45);
        easy.me.finish();
    }


    public void check()
    {
        if (easy.me.isfinish)
        { return; }
        // Each character is sent toward a random spawn point of the other team. The loop is
        // bounded by equip[0].pos, so team 1 also needs at least that many basic entries.
        for (int a = 0; a < equip[0].pos.Length; a++)
        {
            equip[0].basic[a].Target = equip[1].pos[Random.Range(0, equip[1].pos.Length)];
            equip[1].basic[a].Target = equip[0].pos[Random.Range(0, equip[0].pos.Length)];
        }
    }


    public void end()
    { }
    public void bot()
    {
        if (easy.me.isfinish)
        { return; }
        if (controler == null)
        { return; }

        if (controler.team == 1)
        {
            // Random.Range with integer bounds returns 0 to 99. Values 0–24 shoot, 26–49 pass, and
            // 25 or anything from 50 up does nothing. Team 0 controllers are never driven here.
            float rand = Random.Range(0, 100);
            if (rand < 25)
            {
                shoot();
            }
            else if (rand > 25 && rand < 50)
            {
                pass();
            }
        }
    }
    public IEnumerator resest()
    {
        if (easy.me.isfinish)
        { yield break; }
        // Securiter stops a second reset from starting while one is still waiting out its 1.5
        // second freeze, for example after a goal scored during that pause.
        if (Securiter)
        { yield break; }

        Securiter = true;
        // Both teams are walked with the same index, which presumes equal counts. Characters are
        // teleported to their spawn pose and frozen until the wait ends.
        for (int i = 0; i < equip[0].pos.Length; i++)
        {
            equip[0].obj[i].transform.position = equip[0].pos[i].transform.position;
            equip[0].obj[i].transform.rotation = equip[0].pos[i].transform.rotation;
            equip[0].basic[i].Target_move = equip[0].pos[i];

            equip[1].obj[i].transform.position = equip[1].pos[i].transform.position;
            equip[1].obj[i].transform.rotation = equip[1].pos[i].transform.rotation;
            equip[1].basic[i].Target_move = equip[1].pos[i];

            equip[0].basic[i].can_move = false;
            equip[1].basic[i].can_move = false;
        }
        ball.restart();
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < equip[0].pos.Length; i++)
        {

            equip[0].basic[i].can_move = true;
            equip[1].basic[i].can_move = true;

        }
        Securiter = false;
        

    }
    public Basic_anim pp;//actuel player
    /// <summary>
    /// Hands every team 0 character back to bot control, then gives control back to pp if pp is on
    /// team 0.
    /// </summary>
    public void Change()
    {
        if (easy.me.isfinish)
        { return; }
        Debug.Log("FOUND CHANGE");
        foreach (Basic_anim a in equip[0].basic)
        {
            a.bot = true;

        }
        if (pp.team == 0)
        {
            pp.bot = false;
        }



        if (atk_team == 0)
        {
            foreach (Basic_anim a in equip[0].basic)
            {

            }
        }

        else
        {
        }
    }

    /// <summary>
    /// pass and shoot start this with the releasing character's SphereCollider. The collider is
    /// re-enabled 0.25 seconds later, after the ball has left.
    /// </summary>
    public IEnumerator after_shoot(Collider other)
    {
        yield return new WaitForSeconds(0.25f);
        other.enabled = true;
    }
    public int atk_team;

    /// <summary>
    /// The name "Team1" scores for equip[0], and any other string scores for equip[1]. Each goal
    /// then triggers a full reset.
    /// </summary>
    public void but(string n)
    {
        if (n == "Team1")
        {
            equip[0].score += 1;
        }
        else
        {
            equip[1].score += 1;
        }
        son_but.Play();
        StartCoroutine("resest");
    }

    public Basic_anim controler;
    public AudioSource son_shoot;
    public AudioSource son_but;

    public GameObject But_info;
    public void pass()
    {
        if (easy.me.isfinish)
        { return; }
        son_shoot.Play();
        Debug.Log("pass");
        var team_obj = equip[controler.team].obj;
        // The controller is filtered out so it cannot choose itself. easy.me.proche then picks
        // from the remaining teammates using the controller's position.
        team_obj = team_obj.Where(mate => mate != controler.gameObject).ToList();
        var go = easy.me.proche(team_obj, controler.gameObject.transform.position);
        Debug.Log(go.name + "PASSSSSS" + controler.gameObject.name);
        Vector3 rel = go.transform.position - controler.transform.position;
        // Zeroing y keeps the turn to a yaw, so the character does not tilt toward a teammate
        // standing higher or lower.
        rel.y = 0;
        controler.transform.rotation = Quaternion.LookRotation(rel);


        // The ball leaves along the controller's new forward at speed 1.5, while shoot uses 3,
        // twice as fast.
        ball.rig.velocity = controler.transform.forward * 1.5f;
        ball.Pass();

        controler.GetComponent<SphereCollider>().enabled = false;
        StartCoroutine("after_shoot", controler.GetComponent<SphereCollider>());
        // Clearing follow and controler releases the ball, so Update's button checks are skipped
        // until controler is set again.
        ball.follow = null;
        controler = null;
    }
    public void shoot()
    {
        if (easy.me.isfinish)
        { return; }
        Debug.Log("shoot");
        son_shoot.Play();

        Transform goal = null;
        // Each team aims at the goal stored in its own equip entry: team 1 at equip[1].goal and
        // any other team at equip[0].goal. lookme turns the controller first, because its forward
        // sets the ball's direction.
        if (controler.team == 1)
        {
            goal = equip[1].goal;
        }
        else
        {
            goal = equip[0].goal;
        }
        controler.lookme(goal.gameObject);
        ball.rig.velocity = controler.transform.forward * 3f;
        ball.Shoot();
        controler.GetComponent<SphereCollider>().enabled = false;
        StartCoroutine("after_shoot", controler.GetComponent<SphereCollider>());
        ball.follow = null;
        controler = null;
    }

    /// <summary>
    /// Moves human control to a team 0 character that easy.me.proche picks using the ball's
    /// position.
    /// </summary>
    public void change_player()
    {
        var go = easy.me.proche(equip[0].obj, ball.transform.position);
        pp = go.GetComponent<Basic_anim>();
    }
    void Update()
    {
        equip[0].txt_score.text = equip[0].score.ToString();
        equip[1].txt_score.text = equip[1].score.ToString();
        Select.transform.position = pp.transform.position;
        SelectBall.transform.position = ball.transform.position;
        // Pass and shoot fire only when the human-driven pp has control. When another character
        // has it, either button switches pp instead. A pass clears controler, so the shoot check
        // below is skipped in that frame.
        if (controler != null)
        {
            if (ETCInput.GetButton("pass"))
            {
                if (controler == pp)
                {
                    pass();

                }
                else
                {
                    change_player();
                }
            }
        }
        if (controler != null)
        {
            if (ETCInput.GetButton("shoot"))
            {
                if (controler == pp)
                {
                    shoot();

                }
                else
                {
                    change_player();
                }
            }
        }

        // While a non-null controller is not pp and pp is on team 0, Change runs every frame.
        if (controler != pp)
        {
            if (controler != null)
            {
                Debug.Log("FOUND CHANGE");
                if (pp.team == 0)
                {
                    Change();
                }
            }
        }
        // Re-asserted every frame, so pp stays human-driven even if Change or other code marks it
        // as a bot.
        if (pp != null)
        { pp.bot = false; }

    }
}
