/*
 * On entering an animator state, activates every object named nam anywhere under the animator's
 * root, including inactive ones because of the true argument.
 */
using UnityEngine;

public class Mecactive : StateMachineBehaviour
{    
    public string nam;
    public override void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo, int layerIndex)
    {
       foreach(Transform t in animator.gameObject.transform.root.GetComponentsInChildren<Transform>(true))
        {
            if(t.name == nam)
            {
                t.gameObject.SetActive(true);
            }
        }
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
