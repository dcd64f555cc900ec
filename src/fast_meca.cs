/*
 * Animator state behaviour that, on entering its state, tells the character's root object what to
 * do through broadcast messages and sets flags on its Basic_anim. While the state plays, it clears
 * one named bool near the start of each loop. Every broadcast uses DontRequireReceiver, so objects
 * without a matching method are skipped.
 */
using UnityEngine;
public class fast_meca : StateMachineBehaviour
{
	/// <summary>
	/// use_action.ToString() yields the member name, which is sent as the use_by_name argument.
	/// </summary>
	public enum Action
	{
		nothing=0,
		atk,
		def,
		hit,
		shoot,
		dead,
		super,
		special,
        atka,
        atkb,
        atkc,
        atkd,
        atke,
        atkf,
        atkg,
        atkh,
		jump
    }
	public Action use_action;
	public float after;
	public bool onetime;
	public string use_at_start;
	public string use_at_end;

	public int game_life;

	public string setbool;
	public bool shoot;
	public bool action_random;
	public string[] rname;
	public bool speed;
	public bool canmove;
	public easy.Sonnore son;
	public bool atk=true;
	public Basic_anim action;
    public bool isinvu;

	public string animation_end=string.Empty;

	public int set_random;
	public void next()
	{
	}

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Only the next statement depends on use_action; use_at_start is checked separately.
		if (use_action != Action.nothing)
			animator.transform.root.BroadcastMessage ("use_by_name", use_action.ToString (), SendMessageOptions.DontRequireReceiver);
			if (use_at_start != string.Empty) {
			animator.transform.root.BroadcastMessage ("use_by_name", use_at_start, SendMessageOptions.DontRequireReceiver);
		}
			// The first entry caches Basic_anim.
			if (action == null) {
				action = animator.gameObject.transform.root.gameObject.GetComponentInChildren<Basic_anim> ();
		}
			action.can_move = canmove;
        	action.invu = isinvu;
			
			// Integer Random.Range gives 0 up to set_random - 1, which is stored as the random
			// float.
			if (set_random != 0)
				animator.SetFloat ("random", UnityEngine.Random.Range (0, set_random));
			if (action_random) {
				// The random float picks the name to use, wrapping by rname.Length: 5 with three
				// names picks rname[2].
				animator.transform.root.BroadcastMessage ("use_by_name", rname [(int)animator.GetFloat ("random") % rname.Length], SendMessageOptions.DontRequireReceiver);
			}
	
			// The root is told it is ready to fight, and the atk bool is cleared.
			if (atk)
			{
				animator.transform.root.BroadcastMessage ("ready_to_fight", true, SendMessageOptions.DontRequireReceiver);			
				animator.SetBool("atk",false);
				}

			if (shoot)
            {
                animator.transform.root.BroadcastMessage ("oneshoot", SendMessageOptions.DontRequireReceiver);
            }
			if (son != easy.Sonnore.nothing) {
				easy.me.play_sound (son,animator.transform.position);
			}
	}

	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
			// normalizedTime counts loops, so a fractional part below 0.15 means the first 15% of
			// any loop; at 2.1 the bool is cleared.
			if (stateInfo.normalizedTime % 1f < 0.15f)
			{
		
				if (setbool!=string.Empty)
				{
					animator.SetBool (	setbool,false);
				}
			}			
		}
	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}
}
