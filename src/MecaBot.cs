/*
 * Drives an Animator with periodic random actions. One second after start, Act runs and
 * reschedules itself after a random delay between every.x and every.y seconds until the game is
 * finished.
 */
using UnityEngine;
using System.Collections;

public class MecaBot :MonoBehaviour {
    public Animator meca;
    public string[] strs;
    public Vector2 every = new Vector3(0.5f,1.5f);
    public string str = "atk";
    // Use this for initialization
    IEnumerator Start () {
        meca = gameObject.GetComponentInChildren<Animator>();
        yield return new WaitForSeconds(1f);
        Invoke("Act", Random.Range(every.x, every.y));
    }

   public void Act()
    {
        if(easy.me.isfinish)
        {
            CancelInvoke();
            // Removes only this component; the GameObject remains.
            Destroy(this);
            return;
        }

        if(strs.Length > 0)
        {
            // Clearing every listed bool first leaves exactly one of them set.
            for (int i = 0; i < strs.Length; i++)
            {
                meca.SetBool(strs[i], false);
            }
            meca.SetBool(strs[Random.Range(0, strs.Length)], true);
        }
        else
        {
            meca.SetBool(str, true);
        }

        Invoke("Act", Random.Range(every.x, every.y));
       
    }

    public void after()
    {
    }

	// Update is called once per frame
	void Update () {
    }
}
