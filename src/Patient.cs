/*
 * Runs a wandering NPC on the navigation mesh whose stats live in GameManager.me.perso at index
 * iam, with -1 meaning no stats. Start places it on the mesh, adds the agent, and schedules
 * wandering and stat drift. Update animates it, shows or hides the boss object, and detects death
 * when atk reaches 0. ordre and action send it toward a tagged target, OnTriggerStay hands it to a
 * Use component there, and animend restores it and resumes wandering.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Patient : MonoBehaviour {
    public int iam;
    public bool dead;
    public int type;
    public NavMeshAgent nav;
    public GameObject[] Spawnpos;
    public RuntimeAnimatorController run;
    public GameObject pub;
    public string info;
    public string consol;
    public int atk;
    public GameObject[] bonus1;
    public bool wait, order;
    Animator meca;
    public string[] ran = { "happy", "hungry", "hanted", "stress", 
        "danger", "critical", "low", "heart attack",
        "psy noob", "old teacher", "Police", "Full", "Brain", "Look cool", "Check", "Amazing", "Wonderfull",
        "revolted", "wanted", "skilled", "Super", "Tox", "Armed", "Serious"};

    Vector3 calcul_velocity, last_pos;
    float Magnitude;
    bool onetime;
    public bool buse;
    public Vector3 bpos;
    // Use this for initialization
    IEnumerator Start () {
        // Waiting until the end of the first frame lets the scene settle before the patient snaps
        // to the nearest mesh point within 500 units.
        yield return new WaitForEndOfFrame();
        NavMeshHit closestHit;

        if (NavMesh.SamplePosition(transform.position, out closestHit, 500f, 1))
            transform.position = closestHit.position;
        info = ran[UnityEngine.Random.Range(0,ran.Length)];
        Spawnpos = GameObject.FindGameObjectsWithTag("Respawn");
        meca = gameObject.GetComponent<Animator>();
        // The agent is added here at runtime, so nav is null until this point, and Update checks
        // for that.
        nav = gameObject.AddComponent<NavMeshAgent>();
        meca.runtimeAnimatorController = run;
        nav.speed = Random.Range(1.5f,4);
        // Wandering repeats every 5 seconds, the first time after 5.
        InvokeRepeating("Run", 5, 5);
        if (iam != -1)
        {
            InvokeRepeating("heal", 60,60);
            InvokeRepeating("heal", 7,7);
            // Picks 0 to 3 and fires the animator trigger of that name, such as "2".
            type = Random.Range(0, 4);
            meca.SetTrigger(type.ToString());
            // Each stat starts between 30 and 79.
            GameManager.me.perso[iam].atk = Random.Range(30,80);
            GameManager.me.perso[iam].def = Random.Range(30, 80);
            GameManager.me.perso[iam].nitro = Random.Range(30, 80);
            GameManager.me.perso[iam].speed = Random.Range(30, 80);
            GameManager.me.perso[iam].level = Random.Range(30, 80);
            GameManager.me.perso[iam].best = Random.Range(30, 80);
        }
    }

    public void heal()
    {
        // Each stat moves by -2 to 1 and is clamped to 0..100, so on average stats drift down half
        // a point per call; atk reaching 0 kills the patient in Update.
        int hea = Random.Range(-2,2);
        hea = Random.Range(-2, 2);
        GameManager.me.perso[iam].atk = Mathf.Clamp(GameManager.me.perso[iam].atk + hea, 0, 100);
        hea = Random.Range(-2, 2);
        GameManager.me.perso[iam].def = Mathf.Clamp(GameManager.me.perso[iam].def + hea, 0,100);
        hea = Random.Range(-2, 2);
        GameManager.me.perso[iam].speed = Mathf.Clamp(GameManager.me.perso[iam].speed + hea, 0, 100);
        hea = Random.Range(-2, 2);
        GameManager.me.perso[iam].nitro = Mathf.Clamp(GameManager.me.perso[iam].nitro + hea, 0, 100); ;
        hea = Random.Range(-2, 2);
        GameManager.me.perso[iam].level = Mathf.Clamp(GameManager.me.perso[iam].level + hea, 0, 100);
        hea = Random.Range(-2, 2);
        GameManager.me.perso[iam].best = Mathf.Clamp(GameManager.me.perso[iam].best + hea, 0, 100);
        hea = Random.Range(-2, 2);
    }

    public void Run()
    {
        // An active order or death suspends wandering.
        if(!order && !dead)
        nav.SetDestination(Spawnpos[Random.Range(0, Spawnpos.Length)].transform.position);
    }

    public void ordre(int doo)
    {
        // Example: doo 2 searches for tag Bonus2.
        bonus1 = GameObject.FindGameObjectsWithTag("Bonus" + doo);
        action(easy.me.proche(bonus1.ToList(), transform.position));
    }

    public void action(GameObject ici)
    {
        wait = true;
        nav.SetDestination(ici.transform.position);
        order = true;
    }
    public void hitme()
    {

            GameManager.me.inperso = iam;
            GameManager.me.info = this.info;
            GameManager.me.consol = consol;
            GameManager.me.atk = atk;
            nav.speed = Random.Range(3f, 4f);
            if (easy.me.car != null)
                Destroy(easy.me.car);
            // The clone keeps no Patient component because it is destroyed immediately, and its
            // direct children move to layer 5, Unity's built-in UI layer.
            easy.me.car = Instantiate(gameObject, easy.me.objend.transform.position, easy.me.objend.transform.rotation);
            DestroyImmediate(easy.me.car.GetComponent<Patient>());
            easy.me.car.tag = "Untagged";
            foreach (Transform t in easy.me.car.transform)
            {
                t.gameObject.layer = 5;
            }      

    }

    public IEnumerator after()
    {
        yield return new WaitForSeconds(7);
        wait = false;
        yield return new WaitForSeconds(7);        
        yield return new WaitForSeconds(7);        
        onetime = true;

    }
	
	// Update is called once per frame
	void Update () {
        if (dead)
        {
            if(easy.me.iam == gameObject)
            {
                easy.me.boss.SetActive(false);

            }
            return;
        }
        if (easy.me.iam == gameObject)
        {
            if(order)
            {
                easy.me.boss.SetActive(false);
            }
            else
            {
                easy.me.boss.SetActive(true);
            }
        }
        // PingPong over 0..50 gives d from -25 to 25, so def sweeps from 25 to 75 and back every
        // 100 seconds, overriding Start and heal; at time 60, d is 15 and def is 65.
        int d = (int)Mathf.PingPong(Time.time, 50) - 25;

        if (iam != -1 && nav != null)
        {
            GameManager.me.perso[iam].def = Mathf.Clamp(50 + d, 0, 100);

            var l = Vector3.Distance(transform.position, nav.destination);

            if (wait && l < 5)
            {
            }
        }

        calcul_velocity = (transform.position - last_pos)/Time.deltaTime;
        Magnitude = calcul_velocity.magnitude;
        last_pos = transform.position;
        // A factor of 50 times deltaTime exceeds 1 below 50 fps, where Lerp clamps and the value
        // jumps straight to the measured speed.
        if(meca != null)
        meca.SetFloat("magnitude", Mathf.Lerp(meca.GetFloat("magnitude"), Magnitude, Time.deltaTime * 50));
        if (iam != -1 && GameManager.me.perso[iam].atk == 0)
        {
            // The early return at the top of Update makes this run only once.
            nav.Stop();
            dead = true;
            meca.SetBool("dead", true);
            atk++;
        }
    }


    public void Used()
    {

    }
    public void animend()
    {

        nav.enabled = true;
        // bpos is the position saved when the Use component took over.
        transform.position = bpos;
        Run();
        Debug.Log(" ENd ");
    }


    void OnTriggerStay(Collider other)
    {
        // Clearing order below makes the handover happen once per order.
        if (iam != -1 && other.gameObject.GetComponent<Use>() != null && order)
        {
            Debug.Log(" PLAY ");
            Use use = other.gameObject.GetComponent<Use>();
            nav.enabled = false;
            bpos = transform.position;
            order = false;
            use.iam = iam;
            use.meca = meca;
            use.send_Obj = gameObject;
            use.after_hit();

        }
    }
}
