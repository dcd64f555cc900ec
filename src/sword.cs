/*
 * Deals melee hits on behalf of a character's info. When ready_to_fight(true) arrives, every other
 * info is damaged once by this character's info if its object lies within size of this transform
 * or its root is tracked in lobj. Trigger enter and exit keep lobj as the roots carrying an info
 * that touch the trigger, each listed once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sword : MonoBehaviour
{
    public bool ready;
    public float size = 1.5f;
    public info action;
    public bool d;
    public bool security;
    public bool check;
    public bool check_team;
    public List<Transform> lobj;
    public List<Basic_anim> basic;
    
        // Use this for initialization
        void Start()
    {
        // The owning character's info, found from the root. It is both the damage source passed to
        // takedmg and the one excluded from hits.
        action = gameObject.transform.root.GetComponentInChildren<info>();
        // Sets d every 0.1 seconds, starting at 0.1 seconds; d is never cleared here.
        InvokeRepeating("systemd", 0.1f, 0.1f);
      
        
    }

    public void systemd()
    {
        d = true;
    }
        // Update is called once per frame
        void Update()
    {


    }

    void ready_to_fight(bool read)
    {
        ready = read;

        if (read)
        {
            Collider[] col = Physics.OverlapSphere(transform.position, size);
            // Each info takes one hit a swing, however many of its colliders are in range or in lobj.
            List<info> touched = new List<info>();
            for (int i = 0; i < col.Length; i++)
            {
                Debug.Log(string.Empty + col[i].transform.root.name);
                if (col[i].gameObject.transform.root.GetComponentInChildren<info>() != null)
                    if (col[i].gameObject.transform.root.GetComponentInChildren<info>() != action && !touched.Contains(col[i].gameObject.transform.root.GetComponentInChildren<info>()))
                    {
                        touched.Add(col[i].gameObject.transform.root.GetComponentInChildren<info>());
                        col[i].gameObject.transform.root.GetComponentInChildren<info>().takedmg(action);

                    }
            }
            // lobj is checked after the sphere, and touched is shared, so a root already hit
            // through the overlap is not hit again through the trigger list.
            if (lobj.Count != 0)
            {
                
                for (int i = 0; i < lobj.Count; i++)
                {
                    // A Unity object destroyed after entering the trigger compares equal to null
                    // and is skipped.
                    if (lobj[i] != null)
                        if (lobj[i].root.GetComponentInChildren<info>() != action && !touched.Contains(lobj[i].root.GetComponentInChildren<info>()))
                        {
                            touched.Add(lobj[i].root.GetComponentInChildren<info>());
                            lobj[i].root.GetComponentInChildren<info>().takedmg(action);

                        }

                }
            }

        }
    }

    /// <summary>
    /// Sets ready and empties lobj 0.15 seconds after it starts.
    /// </summary>
    IEnumerator after(bool read)
    {
        yield return new WaitForSeconds(0.15f);
        ready = read;
        lobj.Clear();
    }
    public void OnTriggerEnter(Collider other)
    {
        
           
                // Only roots carrying an info are tracked, and each root only once, even when
                // several of its colliders enter.
                if (other.transform.root.GetComponentInChildren<info>() != null)
                {
                if(!lobj.Contains(other.transform.root))
                lobj.Add(other.transform.root);
                }
            
        
    }
    public void OnTriggerExit(Collider other)
    {
        
            if (other.transform.root.GetComponentInChildren<info>() != null)
            {
                // Any exiting collider drops its whole root, even if another collider of that root
                // is still inside.
                if (lobj.Contains(other.transform.root))
                    lobj.Remove(other.transform.root);
            }
        

    }
}
