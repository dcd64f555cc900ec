/*
 * Connects Animator states to a character's Basic_anim. Placed on a state, it finds the Basic_anim
 * under the animator's root and pushes the state's settings into it at enter, update and exit. On
 * enter it closes attacks, sets animator parameters, broadcasts messages and calls the Basic_anim
 * method named by make_start. On update it reopens attacks past 35% of the state and drives
 * movement and the jump curve, and on exit it calls the method named by make_exit. IkPass turns
 * easy.me.IkPass off on enter and back on at exit.
 */
using UnityEngine;


public class start : StateMachineBehaviour
{

    public Basic_anim action;
    public float after;
    public bool ready;
    public Basic_anim.Imake iam;
    public string choice;
    public string call_start = string.Empty;
    public string call_update = string.Empty;
    public string call_end = string.Empty;
    public int rand = 0;
    public bool canmove = true;
    public Basic_anim.EMenuMode make_start = Basic_anim.EMenuMode.no;
    public Basic_anim.EMenuMode make_update = Basic_anim.EMenuMode.no;
    public Basic_anim.EMenuMode make_exit = Basic_anim.EMenuMode.no;
    public bool resest_onetime;
    public bool canatk = false;
    public bool Atk;
    public bool magnitude;
    public bool back_in_pos;
    public Basic_anim.Anim check;
    public bool miroir;
    public string inverse;
    public bool IkPass;
    public AnimationCurve curve;
    public string BroadcastMessage;
    public float Dash;
    public void Start()
    { }

    /// <summary>
    /// Clears the eight directional bools on the given animator.
    /// </summary>
    public void resest_bool(Animator meca)
    {
        meca.SetBool("Left", false);
        meca.SetBool("Right", false);
        meca.SetBool("Up", false);
        meca.SetBool("Down", false);
        meca.SetBool("DownRight", false);
        meca.SetBool("DownLeft", false);
        meca.SetBool("UpLeft", false);
        meca.SetBool("UpRight", false);
    }
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The first callback looks up action.
        if (action == null)
        {
            // Searching from the transform root lets the Basic_anim sit on any object of the
            // character, not only the animator's. The result is cached for later callbacks.
            action = animator.gameObject.transform.root.gameObject.GetComponentInChildren<Basic_anim>();
        }
        if (back_in_pos)
        {
            easy.me.back_in_pose();
        }
        // inverse names a bool parameter to switch off on entry. When it is left empty, nothing
        // changes.
        if (inverse != string.Empty)
        {
            animator.SetBool(inverse, false);
        }
        if (rand != 0)
        {
            // Integer Random.Range excludes its upper bound, hence the +1: rand 3 sets "rand" to
            // 0, 1, 2 or 3.
            animator.SetInteger("rand", Random.Range(0, rand + 1));
        }

        // Attacks are closed on entry and reopened in OnStateUpdate once the state passes 35%.
        action.can_atk = false;
        if (Atk)
        {
            // Sent to every component under the root. sword.ready_to_fight handles it and runs its
            // hit check, and objects without a receiver are ignored.
            animator.transform.root.BroadcastMessage("ready_to_fight", true, SendMessageOptions.DontRequireReceiver);
        }
        if (BroadcastMessage != string.Empty)
        {
            animator.transform.root.BroadcastMessage("use_by_name", BroadcastMessage, SendMessageOptions.DontRequireReceiver);
        }
        if (Dash != 0)
        {
            action.velocity_boost_on_impact = action.direction_vector(Basic_anim.Direction_vector.forward) * Dash;
        }
        action.make = iam.ToString();
        // The enum member's name is called as a Basic_anim method through Invoke, so each
        // EMenuMode name used here has to match a method on Basic_anim.
        action.Invoke(make_start.ToString(), 0f);
        if (resest_onetime)
        { action.onetime = false; }
        Debug.Log("OnSTate " + make_start.ToString());
        if (IkPass)
        {
            easy.me.IkPass = false;
        }

        // A nonzero energy cost on check resets the "energie" parameter to 0 on entry.
        if (check.Energie_cost != 0)
        {
            animator.SetInteger("energie", 0);
        }

    }
    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (action == null)
        {
            action = animator.gameObject.transform.root.gameObject.GetComponentInChildren<Basic_anim>();
            // When the lookup only happens here, this frame's update work is skipped and resumes
            // on the next call.
            return;
        }
        // normalizedTime counts loops, so 0.5 is halfway through the first pass. Attacks therefore
        // open 35% into the clip and stay open on later loops.
        if (stateInfo.normalizedTime > 0.35f)
        {
            action.can_atk = true;
        }

        // Runs every frame: jump_fake samples curve at the state's progress, and can_move is
        // overwritten with this state's canmove each time.
        action.jump_fake = curve.Evaluate(stateInfo.normalizedTime);
        action.change_action(make_update.ToString());
        action.Every_Update();
        action.can_move = canmove;
        if (magnitude)
        {
            animator.SetFloat("magnitude", action.Magnitude);
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // If the Basic_anim is still unknown at exit, the exit method and Every_End are not run
        // for this state.
        if (action == null)
        {
            action = animator.gameObject.transform.root.gameObject.GetComponentInChildren<Basic_anim>();
            return;
        }
        action.Invoke(make_exit.ToString(), 0f);
        action.Every_End();
        if (IkPass)
        {
            easy.me.IkPass = true;
        }
    }

    // OnStateMove is called right after Animator.OnAnimatorMove(). Code that processes and affects root motion should implement this
    override public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (action == null)
        {
            action = animator.gameObject.transform.root.gameObject.GetComponentInChildren<Basic_anim>();
        }
    }

    // OnStateIK is called right after Animator.OnAnimatorIK(). Code that sets up animation IK (inverse kinematics) should implement this.
    override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // These callbacks search only under the animator's own object, not from the root as the
        // state callbacks above do.
        if (action == null)
        {
            action = animator.gameObject.GetComponentInChildren<Basic_anim>();
            return;
        }
    }

    // OnStateMachineEnter is called when entering a statemachine via its Entry Node
    override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        if (action == null)
        {
            action = animator.gameObject.GetComponentInChildren<Basic_anim>();
            return;
        }
    }

    // OnStateMachineExit is called when exiting a statemachine via its Exit Node
    override public void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        if (action == null)
        {
            action = animator.gameObject.GetComponentInChildren<Basic_anim>();
            return;
        }
    }

}
