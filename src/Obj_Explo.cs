/*
 * Tracks hit points for a destructible object and spawns the shared explosion when they run out. A
 * player object calls easy.me.crash instead of being destroyed.
 */
using UnityEngine;

public class Obj_Explo : MonoBehaviour {
    public bool player;
    public int life = 50;

    // Use this for initialization
    void Start () {
	
	}
	public void takedmg(int dmg)
    {
        life -= dmg;

        if(life<0)
        {
            GameObject explosion = Instantiate(easy.me.explosion, transform.position, Quaternion.identity);

            if (player)
            {
                easy.me.crash();
            }
            else if(!player)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.contacts.Length >0)
        {
            // Each contact costs one point, and the score bonus is 77 to 110 because the integer
            // maximum is exclusive; if takedmg has already pushed life below -1, this branch never
            // fires.
            life--;

            // Explodes once, when life first drops below zero.
            if (life == -1)
            {
                if (player)
                {
                    easy.me.crash();
                }
                GameObject explosion = Instantiate(easy.me.explosion, transform.position, Quaternion.identity);

                easy.me.score += Random.Range(77, 111);
            }
        }
    }
        // Update is called once per frame
    void Update () {
	
	}
}
