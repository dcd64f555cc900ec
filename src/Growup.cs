/*
 * Raises a level counter on each easy.OnClicked event, up to 50. It scales the player smoothly
 * toward that level and moves a camera anchor to a per-level offset.
 */
using UnityEngine;
using UnityEngine.UI;
public class Growup : MonoBehaviour {

    public float y, z, g;
    public Text txt;
    public Vector3[] camvv;
    public Transform vv;
    public int lvl = 0;
    // Use this for initialization
    void Start() {

    }
    void OnEnable()
    {
        easy.OnClicked += grow_on_click;
    }

    void OnDisable()
    {
        easy.OnClicked -= grow_on_click;
    }
    void grow_on_click()
    {
        grow();
    }
    // Update is called once per frame
    void Update () {
        txt.text = "Level " + lvl;
        if (easy.me.scriptplayer == null)
        {
            return;
        }       
        
        // Rebuilds 51 offsets, indices 0 to 50, matching the level cap; entry k is (0, y*(k+1),
        // -z*(k+1)), so camvv needs at least 51 slots.
        for (int i = 1; i < 52; i++)
        {
            camvv[i-1] = new Vector3(0, y * i, z * i * -1);
        }

        var t = easy.me.scriptplayer.gameObject.transform.localScale.x;
        if(t!= this.lvl)
        {
            // Scale moves at 15 units per second until it equals lvl.
            t = Mathf.MoveTowards(t, this.lvl, Time.deltaTime * 15);
            easy.me.scriptplayer.gameObject.transform.localScale = new Vector3(t, t, t);

        }

        vv.transform.localPosition = camvv[lvl];

    }
    public void grow()
    {
        if(lvl == 50)
        {
            return;
        }
        lvl++;
        easy.me.scriptplayer.transform.root.BroadcastMessage("use_by_name", "grow", SendMessageOptions.DontRequireReceiver);
    }
}
