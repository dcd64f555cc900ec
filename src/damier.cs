/*
 * Builds a checkerboard of Block tiles, spawns five units per team on it, and runs a fight between
 * two teams. Taps on the ground select a unit of the team who_play and send it to a tile, while ia
 * drives team 1 on a repeating random timer. Each tile has the id i*10+a and is stored in allbock
 * at that index and also in onlyblock. Action must fill onlyblock before Start, since Create_Unit
 * picks spawn tiles from it. Check_end stops the ia loop and ends the round once a team has no
 * units left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;

public class damier : MonoBehaviour {
    [System.Serializable]
    public class Team {
        /// <summary>
        /// Spawn tiles still free for this team; Create_Unit fills this list and removes each tile
        /// it uses.
        /// </summary>
        public List<Block> create;
        public GameObject king;

        public GameObject[] unit;
        /// <summary>
        /// Living units of the team; up_score, ia and Check_end read it, and Check_end ends the
        /// round when it is empty.
        /// </summary>
        public List<rpg> inplay;

        public Color color;



        public Text txt;
    }

    /// <summary>
    /// Id of the last tapped tile, which Update shows in console.
    /// </summary>
    public int select;
    public int state;
    /// <summary>
    /// Index of the team whose units a tap may select; On_TouchDown compares it with the tapped
    /// unit's team.
    /// </summary>
    public int who_play;

    public rpg select_unit;

    public GameObject block;
    public Transform parent;

    public List<Block> allbock;
    public List<Block> onlyblock;
    public List<rpg> onlyunit;

    public int x;
    public int y;
    public Text console;
    public GameObject obj_action;
    public GameObject text_dmg;
    public GameObject obj_select;
    public List<Team> team;
    public Material[] mat;
    public Button myButton;

    public delegate void Resest();

    public static event Resest OnResest;

    public GameObject bot_Ia;
    public LayerMask layer_ground;
    public Block hitblock;
    public rpg hitunit;

    public bool down;

    /// <summary>
    /// Units are spawned first, so ia finds both teams filled when it first runs 1.5 to 3 seconds
    /// later; the score labels refresh every 0.15 seconds.
    /// </summary>
    void Start() {
        print(Random.Range(30, 155));
        Create_Unit();
        Invoke("ia", Random.Range(1.5f, 3f));
        InvokeRepeating("up_score", 0.15f, 0.15f);
    }

    /// <summary>
    /// Shows the summed life of each team's living units, e.g. lives 30, 20 and 10 show 60.
    /// </summary>
    public void up_score() {
        int total = 0;
        foreach (rpg o in team[0].inplay) {
            total += o.life;
        }
        team[0].txt.text = total.ToString();
        total = 0;
        foreach (rpg o in team[1].inplay) {
            total += o.life;
        }
        team[1].txt.text = total.ToString();
    }

    public void ia() {


        rpg mover = null;
        rpg ally = null;
        // The mover is the last team-1 unit in list order whose target_all is empty and whose
        // iplay is false; if none qualifies, a random team-1 unit is used.
        foreach (rpg o in team[1].inplay) {
            if (o.target_all.Count == 0 && !o.iplay) {
                mover = o;
            }
        }
        if (mover == null) {
            mover = team[1].inplay[Random.Range(0, team[1].inplay.Count)].GetComponent<rpg>();
        }


        rpg[] array0 = team[1].inplay.ToArray();
        GameObject proche_ally = null;
        if (array0.Length > 1) {
            proche_ally = proche(array0.Select(o => o.gameObject).ToList(), mover.transform.position);
        }



        if (proche_ally != null) {
            ally = proche_ally.GetComponent<rpg>();
        }
        rpg[] array1 = team[0].inplay.ToArray();

        // The team-0 unit with the lowest life; ties keep list order because OrderBy is stable.
        rpg finish_me = array1.OrderBy(b => b.life).FirstOrDefault();

        rpg finish_all = array0.OrderBy(b => b.life).FirstOrDefault();



        GameObject proche_enemy = proche(array1.Select(o => o.gameObject).ToList(), mover.transform.position);




        // The mover goes to a random free tile from the weakest enemy's tile; only when that tile
        // offers none does it fall back to the tile of the enemy nearest the mover.
        Block target_block = close(finish_me.pos);
        if (target_block == null) {
            target_block = close(proche_enemy.GetComponent<rpg>().pos);
        }

        mover.move(target_block);

        // The AI re-arms itself, so it acts every 1.5 to 3 seconds until Check_end cancels it.
        Invoke("ia", Random.Range(1.5f, 3f));
    }
    public void fast() {
        OnResest();
    }

    /// <summary>
    /// Rebuilds the board: old tiles and units are destroyed at once and all three lists are
    /// cleared before new tiles are added.
    /// </summary>
    public void Action() {
        foreach (Block b in onlyblock) {
            DestroyImmediate(b.gameObject);
        }
        foreach (rpg b in onlyunit) {
            DestroyImmediate(b.gameObject);
        }
        allbock.Clear();
        onlyblock.Clear();
        onlyunit.Clear();
        // allbock is pre-filled with nulls so tiles can be stored at their id instead of appended.
        for (int i = 0; i < (x * 10) * y; i++) {
            allbock.Add(null);
        }
        for (int i = 0; i < x; i++) {
            for (int a = 0; a < y; a++) {
                GameObject pp = Instantiate(block, new Vector3(i, -1, a), Quaternion.identity);
                pp.transform.parent = parent;
                pp.GetComponent<Block>().dam = this;
                // A tile's id is i*10+a, so column 3, row 4 gets id 34; the same id names the
                // GameObject and sets Block.iam.
                allbock[i * 10 + a] = pp.GetComponent<Block>();
                onlyblock.Add(pp.GetComponent<Block>());
                pp.name = (i * 10 + a).ToString();
                pp.GetComponent<Block>().iam = i * 10 + a;
                // (i+a)%2 alternates the two materials, giving a checkerboard.
                pp.GetComponentInChildren<Renderer>().material = mat[(i + a) % 2];
                pp.SetActive(true);

            }
        }

    }

    public void Create_Unit() {
        // Team 0 spawns on tiles with id above 50 and team 1 on ids below 20, e.g. tile 12 (column
        // 1, row 2) belongs to team 1.
        team[0].create = onlyblock.Where(b => b.iam > 50).ToList();
        team[1].create = onlyblock.Where(b => b.iam < 20).ToList();
        team[0].inplay.Clear();
        team[1].inplay.Clear();
        for (int t = 0; t < 2; t++) {
            for (int i = 0; i < 5; i++) {
                // Each unit takes a random spawn tile, which is then removed from create so no two
                // units share one; a team needs at least five spawn tiles.
                int o = Random.Range(0, team[t].create.Count);

                // Player unit i comes from GameManager.me.perso[i]; the AI team always spawns the
                // bot_Ia prefab.
                GameObject sp = GameManager.me.perso[i].iam;
                if (t == 1)
                    sp = bot_Ia;
                GameObject pp = Instantiate(sp, new Vector3(team[t].create[o].transform.position.x, 0, team[t].create[o].transform.position.z), Quaternion.identity);
                pp.GetComponent<rpg>().team = t;
                pp.GetComponent<rpg>().dam = this;
                pp.GetComponent<rpg>().pos = team[t].create[o];
                // Tile and unit point at each other, and the tile's team is no longer -1, so close
                // will not offer it as free.
                team[t].create[o].unit = pp.GetComponent<rpg>();
                team[t].create[o].team = t;
                team[t].inplay.Add(pp.GetComponent<rpg>());
                team[t].create.RemoveAt(o);
                onlyunit.Add(pp.GetComponent<rpg>());

                // Each unit receives its slot index i through set_iam before its rpg component is
                // enabled.
                pp.BroadcastMessage("set_iam", i, SendMessageOptions.DontRequireReceiver);
                pp.GetComponent<rpg>().enabled = true;
            }
        }
        // The first player unit starts selected.
        select_unit = team[0].inplay[0];

    }

    /// <summary>
    /// A win is flagged only when team 1 is the empty one. Each surviving team-0 unit raises the
    /// level of its GameManager.me.perso entry, indexed by the unit's iam, before easy.me.finish
    /// runs.
    /// </summary>
    public void Check_end() {
        if (team[0].inplay.Count == 0 || team[1].inplay.Count == 0) {
            if (team[1].inplay.Count == 0) {
                easy.me.youwin = true;
            }
            CancelInvoke("ia");
            for (int i = 0; i < team[0].inplay.Count; i++) {
                GameManager.me.perso[team[0].inplay[i].iam].level++;
            }
            easy.me.finish();
        }
    }


    void Update() {
        if (console != null)
            console.text = select.ToString();
        // The selection marker follows the selected unit, or is moved to y -100 when nothing is
        // selected.
        if (select_unit != null) {
            obj_select.transform.position = select_unit.transform.position;
        } else
            obj_select.transform.position = new Vector3(0, -100, 0);
    }


    /// <summary>
    /// Returns a random entry of block.block_hit whose team is -1, or null when there is none.
    /// </summary>
    public Block close(Block block) {
        Debug.Log("Close");
        List<Block> arr = block.block_hit.Where(b => b.team == -1).ToList();
        if (arr.Count != 0) {
            return arr[Random.Range(0, arr.Count)];
        } else
            return null;
    }

    public virtual void On_TouchDown(Gesture gesture) {
        Ray ray = Camera.main.ScreenPointToRay(gesture.position);
        RaycastHit hit;
        // Only colliders on layer_ground within 5000 units count; a miss clears down and leaves
        // the selection unchanged.
        if (Physics.Raycast(ray, out hit, 5000, layer_ground.value)) {
            down = true;
            hitblock = hit.collider.gameObject.GetComponent<Block>();
            hitunit = hitblock.unit;
            select = hitblock.iam;
            // Tapping a unit of team who_play selects it; tapping any other unit keeps the current
            // selection.
            if (hitunit != null)
                if (who_play == hitunit.team)
                    select_unit = hitunit;
            if (select_unit != null) {
                // A tap on an empty tile moves the selected unit there, and a tap on another unit
                // moves it to a free tile from that tile's block_hit list. Tapping the selected
                // unit itself moves nothing.
                if (hitblock.unit == null)
                    select_unit.move(hitblock);
                else if (select_unit != hitblock.unit) {
                    select_unit.move(close(hitblock));
                }
            }
        } else
            down = false;

    }
    /// <summary>
    /// The handler is added on enable and removed on both disable and destroy; removing a handler
    /// that is not attached to a C# event does nothing.
    /// </summary>
    void OnEnable() {
        EasyTouch.On_TouchDown += On_TouchDown;

    }
    void OnDisable() {
        UnsubscribeEvent();
    }
    void OnDestroy() {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent() {
        EasyTouch.On_TouchDown -= On_TouchDown;



    }



    /// <summary>
    /// Returns the object closest to pos by Vector3.Distance, counting only objects nearer than
    /// 1000 units; an empty list, or objects that are all farther away, gives null.
    /// </summary>
    public GameObject proche(List<GameObject> arrayPlayers, Vector3 pos) {
        GameObject bestTarget = null;
        float closestDistanceSqr = 1000;
        foreach (GameObject potentialTarget in arrayPlayers) {
            float dSqrToTarget = Vector3.Distance(potentialTarget.transform.position, pos);
            if (dSqrToTarget < closestDistanceSqr) {
                closestDistanceSqr = dSqrToTarget;
                bestTarget = potentialTarget;
            }
        }
        return bestTarget;
    }



}
