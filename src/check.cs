/*
 * Logs a debug message whenever the animator enters this state.
 */
using UnityEngine;

public class check : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		Debug.Log ("REdy");
	}
}
