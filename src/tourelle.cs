/*
 * Drives a turret that turns toward a Player-tagged object entering its trigger and fires at it on
 * a random timer. It removes itself and calls easy.me.repop either after being killed or once
 * easy.me.player is more than 25 units away. A dead turret ignores updates, triggers and further
 * shots.
 */
using UnityEngine;

public class tourelle : MonoBehaviour
{
    public bool dead;
    public Animator meca;


    public Use action;

    public GameObject Target;
    public float target_distance;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (dead)
        { return; }
        if (Target != null)
        {
            lookme(Target);
        }
        // Distance is measured to easy.me.player, not to Target, so the turret despawns once that
        // player is over 25 units off, whether or not it is engaging.
        var dist = Vector3.Distance(transform.position, easy.me.player.transform.position);

        if (dist > 25f)
        {
            Destroy(gameObject);
            easy.me.repop();
        }
    }
    /// <summary>
    /// Takes no damage amount: the first call kills the turret, stops firing and disables its
    /// SphereCollider. The turret is removed 1.5 seconds later, after the dead animation starts.
    /// </summary>
    public void takedmg()
    {
        if (dead)
        { return; }
        CancelInvoke("aftershoot");
        dead = true;
        meca.Play("Base Layer.dead");
        gameObject.GetComponent<SphereCollider>().enabled = false;
        Invoke("repop", 1.5f);
    }
    public void repop()
    {
        Destroy(gameObject);
        easy.me.repop();
    }
    public void aftershoot()
    {
        if (dead)
        { return; }
        if (Target != null)
        {
            action.after_hit();
            Target.SendMessage("takedmg_direct", 1, SendMessageOptions.DontRequireReceiver);
            // Each shot calls action.after_hit and sends takedmg_direct with 1 to the target. The
            // method then reschedules itself with a new 0.75 to 1.5 second delay, so firing loops
            // until the target leaves or the turret dies.
            Invoke("aftershoot", UnityEngine.Random.Range(0.75f, 1.5f));
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (dead)
        { return; }
        if (other.gameObject.tag == "Player")
        {
            Target = other.gameObject;
            // The IsInvoking check stops a second entering Player from starting a second fire
            // loop; it only replaces Target.
            if (!IsInvoking("aftershoot"))
            {
                Invoke("aftershoot", UnityEngine.Random.Range(0.75f, 1.5f));
            }
        }


    }

    public void OnTriggerExit(Collider other)
    {
        if (dead)
        { return; }
        if (other.gameObject == Target)
        {
            CancelInvoke("aftershoot");
            Target = null;
        }
    }

    #region lookme
    public void lookme(GameObject tt)
    {
        if (tt != null && !dead)
        {
            Vector3 rel = tt.transform.position - transform.position;
            rel.y = 0;
            Quaternion testRot = Quaternion.LookRotation(rel);

            // Lerp with Time.deltaTime * 4 turns a share of the remaining angle each frame, about
            // 6.7% at 60 frames per second, so the turret eases toward the target.
            transform.rotation = Quaternion.Lerp(transform.rotation, testRot, Time.deltaTime * 4f);


            Vector3 posi = transform.position;
            Vector3 targetposi = tt.transform.position;
            posi.y = 0;
            targetposi.y = 0;
            // Measured on the ground plane: a target at (3, 5, 4) seen from a turret at the origin
            // is 5 away.
            target_distance = Vector3.Distance(posi, targetposi);

        }
    }
    #endregion
}
