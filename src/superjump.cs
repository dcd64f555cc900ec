/*
 * Gives a Basic_anim character a forward jump. A DOTween jump moves an empty helper object along
 * an arc, and while injump is set, Update steers the character's controller toward that helper and
 * blocks normal movement.
 */
using UnityEngine;
using DG.Tweening;
public class superjump : MonoBehaviour
{
    public Basic_anim action;

    public Use start_jump;
    public Use end_jump;

    public Sequence my;

    public GameObject[] target;
    public GameObject Help;
    public float speed = 15;
    public bool injump;
    void Start()
    {
        DOTween.Init();
        action = gameObject.GetComponent<Basic_anim>();
        Help = new GameObject();
    }

    public void JJ()
    {
        Debug.Log("Jumps");

        Help.transform.position = transform.position;
        Help.transform.rotation = transform.rotation;
        // The helper starts at the character's pose and jumps to 25 units ahead along its forward,
        // rising 7.5 units, in one hop over 0.75 seconds.
        my = DOTween.Sequence()
  .Append(Help.transform.DOJump(transform.position + transform.forward * 25f, 7.5f, 1, 0.75f))
  .SetLoops(0);
        my.Play();


        injump = true;
        // injump lasts as long as the tween. Cancelling first makes a repeated jump restart the
        // 0.75 second timer.
        CancelInvoke("after");
        Invoke("after", 0.75f);

    }

    void after()
    { injump = false; }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
    }

    void Update()
    {

        if (ETCInput.GetButtonDown("jump") && action.OnGroud )
        {
            JJ();
        }

        if (injump)
        {
            Vector3 del = Help.transform.position - transform.position;
            transform.LookAt(Help.transform.position);
            // Each frame the character closes a fraction of the gap: with speed 15 at 60 frames
            // per second it covers a quarter of the remaining distance, so it trails the helper.
            // Outside a jump, can_move is set back to true every frame.
            action.car.Move(del * speed * Time.deltaTime);
            action.can_move = false;
            
        }
        else { action.can_move = true; }
    }

}
